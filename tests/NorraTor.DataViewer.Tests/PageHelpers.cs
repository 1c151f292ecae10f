using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace NorraTor.DataViewer.Tests
{
    /// <summary>What the page tests share to drive a page: its fields and handlers, waiting while the
    /// page's own message loop runs, and answering the next modal form.</summary>
    static class Page
    {
        // A field of the object's type or of a base type.
        internal static T Field<T>(object o, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
            Type t = o.GetType();
            while (t.GetField(name, flags) == null) t = t.BaseType;
            return (T)t.GetField(name, flags).GetValue(o);
        }

        internal static void Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);

        internal static void WaitFor(Func<bool> done, int seconds = 60)
        {
            DateTime deadline = DateTime.UtcNow.AddSeconds(seconds);
            while (!done())
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
                Assert.True(DateTime.UtcNow < deadline, "timed out");
            }
        }

        // Runs answer on the next modal form of type F once it is open (and ready).
        internal static void Answer<F>(Action<F> answer, Func<F, bool> ready = null) where F : Form
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                F f = Application.OpenForms.OfType<F>().FirstOrDefault(x => x.Modal && x.Visible && (ready == null || ready(x)));
                if (f == null) return;
                timer.Stop();
                answer(f);
            };
            timer.Start();
        }

        // Names the file in the next save dialog (Mono's FileDialog).
        internal static void SaveAs(string file) => Answer<Form>(dlg =>
        {
            FileDialog owner = Field<FileDialog>(dlg, "owner");
            Field<ComboBox>(owner, "fileNameComboBox").Text = file;
            Field<Button>(owner, "openSaveButton").PerformClick();
        });
    }
}
