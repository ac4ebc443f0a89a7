using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FPUser;
using Tremol;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FPUser.Tests
{
    /// <summary>
    /// Drives the program as a user does: the main window on a new device stand-in, its buttons,
    /// and the modal dialogs they open, each answered by the next handler in the queue.
    /// </summary>
    public class UI : IDisposable
    {
        static int ports;
        public readonly FormMain main;
        readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> handlers = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        readonly List<string> messages = new List<string>();
        Exception failure;

        public UI(string kind = "fp")
        {
            Environment.SetEnvironmentVariable("TREMOL_DEVICE", kind);
            main = new FormMain();
            main.Show();
            main.textBoxPort.Text = "TEST" + (++ports);
            main.buttonConnect.PerformClick();
        }

        public FP fp { get { return main.fp; } }

        /// <summary>
        /// The next dialog of type T gets act; it is closed after unless act gave it a result.
        /// </summary>
        public UI On<T>(Action<T> act) where T : Form
        {
            handlers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T, f => act((T)f)));
            return this;
        }

        /// <summary>
        /// The next message box: its text is kept, and it is answered OK.
        /// </summary>
        public UI OnMessage()
        {
            handlers.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                messages.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = DialogResult.OK;
            }));
            return this;
        }

        public List<string> Messages { get { return messages; } }

        /// <summary>
        /// Clicks a job button of the main window and answers the dialogs that follow.
        /// </summary>
        public UI Click(string job)
        {
            Button b = main.panelJobs.Controls.OfType<Button>().Single(x => x.Text == job);
            return Run(b.PerformClick);
        }

        public UI Run(Action action)
        {
            Timer t = new Timer { Interval = 20 };
            t.Tick += delegate
            {
                if (handlers.Count == 0)
                    return;
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                if (f == null || !handlers.Peek().Key(f))
                    return;
                Action<Form> act = handlers.Dequeue().Value;
                try { act(f); }
                catch (Exception e) { failure = failure ?? e; }
                if (f.DialogResult == DialogResult.None)
                    f.Close();
            };
            t.Start();
            try { action(); }
            finally { t.Stop(); t.Dispose(); }
            if (failure != null)
                throw new Exception("A dialog handler failed", failure);
            Assert.Empty(handlers);
            return this;
        }

        /// <summary>
        /// Opens a page as its job button does, and runs act on its form: read and write with the
        /// form's buttons.
        /// </summary>
        public UI Page<P>(string job, Action<P, FormPG> act) where P : pg_base
        {
            return On<FormPG>(f => act((P)f.page, f)).Click(job);
        }

        public void Dispose()
        {
            main.Dispose();
        }
    }
}
