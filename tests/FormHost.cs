/*
 * Runs each test script on one shared background STA thread that owns a WinForms synchronization
 * context and works through a queue of actions. Run queues a script, blocks the test thread until
 * it ends, and rethrows any exception there. Inside a script, a 50 ms timer closes each message
 * box and records its text, while WaitFor pumps messages until a condition holds. Test
 * parallelization is off, so only one form runs at a time.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PhotosTool.Tests
{
    /// <summary>
    /// Shows frmPtool on a UI thread, as Main does, and closes every MessageBox it
    /// opens, keeping the box's text in Messages.
    /// </summary>
    internal class FormHost
    {
        public frmPtool Form;
        public readonly List<string> Messages = new List<string>();

        // Mono's WindowsFormsSynchronizationContext posts to the thread that first made one,
        // so every form of the tests lives on this one UI thread.
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static FormHost()
        {
            // This thread is started once per test process; as a background thread it does not
            // keep the process alive.
            Thread ui = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
        }

        public static void Run(Action<FormHost> script)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                // The whole script runs on the UI thread, including the form's creation and
                // disposal; the test thread only waits on done.
                work.Add(() =>
                {
                    try
                    {
                        FormHost host = new FormHost();
                        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
                        using (host.Form = new frmPtool())
                        {
                            // The timer only ticks while the UI thread pumps messages: inside
                            // WaitFor, in Application.DoEvents, or in a message box's own modal
                            // loop.
                            timer.Tick += (s, e) => host.CloseMessageBoxes();
                            timer.Start();
                            host.Form.Show();
                            script(host);
                        }
                    }
                    catch (Exception ex) { error = ex; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            // Rethrowing through the captured dispatch info keeps the UI-thread stack trace in the
            // failing test's report.
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public T Find<T>(string name) where T : Control
        {
            return (T)Form.Controls.Find(name, true)[0];
        }

        public void WaitFor(Func<bool> condition)
        {
            Stopwatch clock = Stopwatch.StartNew();
            while (!condition())
            {
                if (clock.Elapsed > TimeSpan.FromSeconds(30))
                    throw new TimeoutException("the form did not get there in time");
                // Pumping lets clicks, timer ticks and posted callbacks run on this same thread
                // while the condition is polled every 20 ms, for at most 30 s.
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        private void CloseMessageBoxes()
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().ToList())
            {
                // Only message box forms carry the private msgbox_text field; other open forms,
                // frmPtool among them, have none and are left open.
                FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text == null)
                    continue;
                Messages.Add((string)text.GetValue(box));
                box.Close();
            }
        }
    }
}
