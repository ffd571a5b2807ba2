using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Mivolin.Integ.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs a call that shows the transaction dialog on a thread of its own, and acts on the dialog
    /// from the test as a user would.
    /// </summary>
    static class Dialogs
    {
        private static readonly Form Host = StartHost();

        /// <summary>
        /// One long-lived UI thread, as a POS has: under Mono every WinForms thread posts its
        /// worker completions to the first UI thread, so that thread must outlive the dialogs.
        /// </summary>
        private static Form StartHost()
        {
            Form host = null;
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                host = new Form { ShowInTaskbar = false, Opacity = 0 };
                host.Load += (sender, e) => ready.Set();
                Application.Run(host);
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            Assert.True(ready.WaitOne(30000), "the UI thread did not start");
            return host;
        }

        /// <summary>
        /// Runs the call on the UI thread as a POS would; onDialog acts on the dialog it shows.
        /// </summary>
        public static T Run<T>(Func<T> call, Action<Form> onDialog)
        {
            T result = default(T);
            Exception failure = null;
            var done = new ManualResetEvent(false);
            Host.BeginInvoke(new Action(() =>
            {
                try { result = call(); }
                catch (Exception e) { failure = e; }
                done.Set();
            }));
            onDialog(WaitForDialog());
            Assert.True(done.WaitOne(30000), "the call did not return after its dialog");
            if (failure != null)
                throw failure;
            return result;
        }

        public static T OnUIThread<T>(Func<T> call)
        {
            return (T)OnThread(Host, call);
        }

        private static readonly HashSet<Form> Seen = new HashSet<Form>();

        /// <summary>
        /// The next dialog shown; closed dialogs stay among the open forms under Mono.
        /// </summary>
        public static Form WaitForDialog()
        {
            Form form = null;
            Func<Form> shown = () => Application.OpenForms.OfType<TerminalAdapterMainForm>().FirstOrDefault(f => f.IsHandleCreated && !Seen.Contains(f));
            WaitUntil(() => (form = (Form)OnThread(Host, shown)) != null);
            Seen.Add(form);
            return form;
        }

        /// <summary>
        /// Waits until the condition holds on the dialog's own thread, then does the action there.
        /// </summary>
        public static void WaitFor(Form form, Func<Form, bool> condition, Action<Form> action)
        {
            WaitUntil(() => (bool)OnThread(form, condition, form));
            OnThread(form, action, form);
        }

        /// <summary>
        /// Control.Invoke that fails the test instead of waiting for ever.
        /// </summary>
        private static object OnThread(Control control, Delegate call, params object[] arguments)
        {
            IAsyncResult invoked = control.BeginInvoke(call, arguments);
            Assert.True(invoked.AsyncWaitHandle.WaitOne(30000), "the UI thread did not answer");
            return control.EndInvoke(invoked);
        }

        public static void Click(Form form, string buttonName)
        {
            ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
        }

        public static string Text(Form form, string controlName)
        {
            return form.Controls.Find(controlName, true)[0].Text;
        }

        public static void WaitUntil(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed < TimeSpan.FromSeconds(30), "timed out waiting");
                Thread.Sleep(50);
            }
        }
    }
}
