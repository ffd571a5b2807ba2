using System;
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
        public static T Run<T>(Func<T> call, Action<Form> onDialog)
        {
            T result = default(T);
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { result = call(); }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            onDialog(WaitForDialog());
            Assert.True(thread.Join(30000), "the call did not return after its dialog");
            if (failure != null)
                throw failure;
            return result;
        }

        public static Form WaitForDialog()
        {
            Form form = null;
            WaitUntil(() => (form = Application.OpenForms.OfType<TerminalAdapterMainForm>().FirstOrDefault(f => f.IsHandleCreated)) != null);
            return form;
        }

        /// <summary>
        /// Waits until the condition holds on the dialog's own thread, then does the action there.
        /// </summary>
        public static void WaitFor(Form form, Func<Form, bool> condition, Action<Form> action)
        {
            WaitUntil(() => (bool)form.Invoke(condition, form));
            form.Invoke(action, form);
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
