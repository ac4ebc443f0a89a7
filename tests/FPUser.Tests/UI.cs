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
        readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> handlers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        readonly List<string> messages = new List<string>();
        readonly HashSet<Form> handling = new HashSet<Form>();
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
        /// The first dialog of type T gets act; it is closed after unless act gave it a result.
        /// </summary>
        public UI On<T>(Action<T> act) where T : Form
        {
            return When(f => f is T, f => act((T)f));
        }

        public UI When(Func<Form, bool> match, Action<Form> act)
        {
            handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
            return this;
        }

        /// <summary>
        /// A file dialog: saves or opens the path, or is cancelled when it is null.
        /// </summary>
        public UI OnFile(string path)
        {
            return When(f => f.GetType().Name == "DialogForm", f =>
            {
                if (path != null)
                    f.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
                f.Controls.OfType<Button>().Single(b => path == null ? b.Text == "Cancel" : b.Text == "Save" || b.Text == "Open").PerformClick();
            });
        }

        /// <summary>
        /// Sets a check box or radio button of a form, found by its name.
        /// </summary>
        public static void Check(Control form, string name, bool on = true)
        {
            Control c = form.Controls.Find(name, true).Single();
            if (c is CheckBox)
                ((CheckBox)c).Checked = on;
            else
                ((RadioButton)c).Checked = on;
        }

        /// <summary>
        /// A message box: its text is kept, and it is answered OK.
        /// </summary>
        public UI OnMessage()
        {
            return When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                messages.Add(text(f));
                f.DialogResult = DialogResult.OK;
            });
        }

        public List<string> Messages { get { return messages; } }

        /// <summary>
        /// Clicks a button of the main window and answers the dialogs that follow.
        /// </summary>
        public UI Click(string text)
        {
            return Run(Button(main, text).PerformClick);
        }

        public static Button Button(Control form, string text)
        {
            return form.Controls.OfType<Control>().SelectMany(c => c.Controls.OfType<Button>()).Concat(form.Controls.OfType<Button>()).Single(x => x.Text == text);
        }

        public UI Run(Action action)
        {
            pump(action);
            if (failure != null)
                throw new Exception("A dialog failed", failure);
            Assert.Empty(handlers);
            return this;
        }

        /// <summary>
        /// Runs the action with a timer that answers its modal dialogs; a dialog opened inside a
        /// handler gets its own timer. A dialog that no handler expects fails the test.
        /// </summary>
        void pump(Action action)
        {
            Timer t = new Timer { Interval = 20 };
            t.Tick += delegate
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal);
                if (f == null || f.DialogResult != DialogResult.None || handling.Contains(f))
                    return;
                int i = handlers.FindIndex(h => h.Key(f));
                Action<Form> act = x => { throw new Exception("Unexpected dialog: " + (x.GetType().Name == "MessageBoxForm" ? text(x) : x.Text)); };
                if (i >= 0)
                {
                    act = handlers[i].Value;
                    handlers.RemoveAt(i);
                }
                t.Stop();
                handling.Add(f);
                try { pump(() => act(f)); }
                catch (Exception e) { failure = failure ?? e; }
                handling.Remove(f);
                if (f.DialogResult == DialogResult.None)
                    f.Close();
                t.Start();
            };
            t.Start();
            try { action(); }
            finally { t.Stop(); t.Dispose(); }
        }

        static string text(Form messageBox)
        {
            return (string)messageBox.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(messageBox);
        }

        /// <summary>
        /// Opens a page as its button does, and runs act on its form: read and write with the
        /// form's buttons.
        /// </summary>
        public UI Page<P>(string text, Action<P, FormPG> act) where P : pg_base
        {
            return On<FormPG>(f => act((P)f.page, f)).Click(text);
        }

        public void Dispose()
        {
            main.Dispose();
        }
    }
}
