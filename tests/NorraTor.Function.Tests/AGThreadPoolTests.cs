/*
 * Exercises AGThreadPool with small pools and integer work items. The items add into a shared
 * counter through Interlocked, because they run on pool threads. Where a test has to interrupt or
 * cancel a blocking queue call, that call runs on a separate thread while the test thread acts.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using NorraTor.Function;
using Xunit;

namespace NorraTor.Function.Tests
{
    public class AGThreadPoolTests
    {
        [Fact]
        public void QueueUserWorkItem_RunsEveryItemSpacedByFrequency()
        {
            AGThreadPool pool = new AGThreadPool(2, 4);
            pool.Frequency = 300; // 60000 / 300 = 200 ms between two queued items
            List<object> args = new List<object> { 1, 2, 3, 4 };
            int sum = 0;
            Stopwatch watch = Stopwatch.StartNew();

            pool.QueueUserWorkItem(o => Interlocked.Add(ref sum, (int)o), args);

            // QueueUserWorkItem blocks until every item has run, so 1+2+3+4 = 10 is already in sum
            // when it returns.
            Assert.Equal(10, sum);
            Assert.True(pool.IsCompleted);
            // Four items spaced 200 ms apart take at least 800 ms; the 50 ms of slack allows for
            // timer granularity.
            Assert.True(watch.ElapsedMilliseconds >= 4 * 200 - 50, "elapsed " + watch.ElapsedMilliseconds);
        }

        [Fact]
        public void InterruptQueue_StopsQueuingAndRaisesInterrupted()
        {
            AGThreadPool pool = new AGThreadPool(2, 4);
            List<object> args = new List<object>();
            for (int i = 0; i < 20; i++) args.Add(i);
            int ran = 0;
            bool interrupted = false;
            pool.Interrupted += () => interrupted = true;
            Thread runner = new Thread(() => pool.EnQueueUserWorkItem(o => { Interlocked.Increment(ref ran); Thread.Sleep(300); }, args, 2));

            runner.Start();
            // After 100 ms only the first items have started. Interrupting then must leave most of
            // the 20 items unrun, so between 1 and 4 of them ran.
            Thread.Sleep(100);
            pool.InterruptQueue();
            Assert.True(runner.Join(10000));

            Assert.True(interrupted);
            Assert.InRange(ran, 1, 4);
        }

        [Fact]
        public void EnQueueUserWorkItem_ClosesThePoolWhenAllItemsAreDone()
        {
            AGThreadPool pool = new AGThreadPool(2, 4);
            List<object> args = new List<object> { 1, 2, 3, 4, 5 };
            int sum = 0;

            bool closed = pool.EnQueueUserWorkItem(o => Interlocked.Add(ref sum, (int)o), args, 2);

            Assert.True(closed);
            Assert.Equal(15, sum);
        }

        [Fact]
        public void CancelExcution_AbortsRunningWork()
        {
            AGThreadPool pool = new AGThreadPool(1, 2);
            List<object> args = new List<object> { 1, 2 };
            int finished = 0;
            Thread runner = new Thread(() => pool.QueueUserWorkItem(o => { Thread.Sleep(5000); Interlocked.Increment(ref finished); }, args));
            runner.Start();
            Thread.Sleep(500);

            pool.CancelExcution();

            Assert.True(runner.Join(4000));
            // Each item sleeps 5 s. A join within 4 s with no finished item therefore shows the
            // running work was aborted, not waited for.
            Assert.Equal(0, finished);
        }
    }
}
