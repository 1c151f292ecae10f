using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraWizard;

namespace WordGroup.Tests
{
    /// <summary>
    /// Drives the forms as a user would: runs a test on its own STA thread, clicks buttons, and
    /// answers the dialogs that pop up (message boxes, file dialogs, other forms) from a timer
    /// that ticks inside their modal loops.
    /// </summary>
    public sealed class Ui : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        public readonly Queue<string> Files = new Queue<string>();
        /// <summary>How to answer a message box by its text; OK unless told.</summary>
        public Func<string, DialogResult> Answer = text => DialogResult.OK;
        /// <summary>
        /// What to do with an open form other than a message box or file dialog, or null to leave
        /// it. It runs posted to the form, so that dialogs it opens are answered in turn.
        /// </summary>
        public Func<Form, Action> OnForm = f => null;

        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly HashSet<Form> done = new HashSet<Form>();

        public Ui()
        {
            timer.Tick += (s, e) => Tick();
            timer.Start();
        }

        private void Tick()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (done.Contains(f) || !f.Visible) continue;
                Action work;
                if (f.GetType().Name == "MessageBoxForm")
                {
                    done.Add(f);
                    string text = Get<string>(f, "msgbox_text");
                    Messages.Add(text);
                    f.DialogResult = Answer(text);
                }
                else if (f.GetType().Name == "DialogForm" && Files.Count > 0)
                {
                    done.Add(f);
                    FileDialog owner = Get<FileDialog>(f, "owner");
                    Get<ComboBox>(owner, "fileNameComboBox").Text = Files.Dequeue();
                    Get<Button>(owner, "openSaveButton").PerformClick();
                }
                else if ((work = OnForm(f)) != null)
                {
                    done.Add(f);
                    f.BeginInvoke(work);
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }

        private static readonly System.Collections.Concurrent.BlockingCollection<Action> work = new System.Collections.Concurrent.BlockingCollection<Action>();

        // One UI thread for every test: under Mono, a message loop on a new thread after an
        // earlier UI thread has ended gets no timer or paint messages.
        static Ui()
        {
            Thread t = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            t.SetApartmentState(ApartmentState.STA);
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>Runs body on the UI thread and rethrows what it threw.</summary>
        public static void Sta(Action body)
        {
            Exception error = null;
            ManualResetEvent finished = new ManualResetEvent(false);
            work.Add(() =>
            {
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally { finished.Set(); }
            });
            if (!finished.WaitOne(TimeSpan.FromMinutes(3))) throw new TimeoutException("the UI did not finish");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Get<T>(object o, string field)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo fi = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (fi != null) return (T)fi.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, field);
        }

        public static void Click(object form, string button)
        {
            ((IButtonControl)OnTop(Get<Control>(form, button))).PerformClick();
        }

        /// <summary>The wizard's Next (or Finish) button.</summary>
        public static void Next(FormMain f)
        {
            ((Button)OnTop(Get<Button>(Get<WizardControl>(f, "wizardControlWordGroup"), "_next"))).PerformClick();
            Application.DoEvents();
        }

        /// <summary>The control, if a click on the screen at its centre reaches it: no other control covers it there.</summary>
        private static Control OnTop(Control c)
        {
            System.Drawing.Point p = c.PointToScreen(new System.Drawing.Point(c.Width / 2, c.Height / 2));
            Control hit = c.TopLevelControl, next;
            while ((next = hit.GetChildAtPoint(hit.PointToClient(p), GetChildAtPointSkip.Invisible)) != null) hit = next;
            if (hit != c) throw new InvalidOperationException(c.Name + " is covered by " + (hit.Name == "" ? hit.GetType().Name : hit.Name));
            return c;
        }

        public static string Page(FormMain f)
        {
            return Get<WizardControl>(f, "wizardControlWordGroup").SelectedPage.Name;
        }

        /// <summary>
        /// Closes FormMain without its FormClosed handler, which kills the process (the program's
        /// way to end; here the test process must live on).
        /// </summary>
        public static void CloseMain(FormMain f)
        {
            f.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), f, "FormMain_FormClosed");
            f.Close();
        }
    }
}
