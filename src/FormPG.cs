/*
 * Shows one page object in a property grid with Read, Write and Exit buttons. Read calls page.read
 * and Write calls page.program, both through run. When the form first appears it calls
 * page.form_shown, then reads at once if the page's auto_read is set. Its static helpers build the
 * property grid, the bottom button bar, the buttons and the error box, and FormGrid and FormMain
 * reuse them.
 */
using System;
using System.Windows.Forms;

namespace FPUser
{
    /// <summary>
    /// One page in a property grid, with buttons to read it from the device and to write it.
    /// </summary>
    public class FormPG : Form
    {
        public pg_base page;
        public PropertyGrid propertyGrid1;
        public Button buttonRead;
        public Button buttonSet;
        private Button buttonClose;

        public FormPG(pg_base page)
        {
            this.page = page;
            // The grid edits the page object itself, so Write sends whatever values the grid last
            // left in it.
            propertyGrid1 = property_grid(page);
            FlowLayoutPanel buttons = button_bar();
            buttonRead = add_button(buttons, "Прочитане", delegate { run(page.read); });
            buttonSet = add_button(buttons, "Запис", delegate { run(page.program); });
            buttonClose = add_button(buttons, "Изход", delegate { Close(); });
            CancelButton = buttonClose;
            // The filled grid is added before the bottom bar; WinForms docks in reverse z-order,
            // so the bar keeps its strip and the grid fills the rest.
            Controls.Add(propertyGrid1);
            Controls.Add(buttons);
            ClientSize = new System.Drawing.Size(440, 460);
            StartPosition = FormStartPosition.CenterParent;
            Text = page.title();
            // Shown fires once, after the window first becomes visible, so form_shown always runs
            // before the automatic read.
            Shown += delegate
            {
                page.form_shown(this);
                if (page.auto_read)
                    run(page.read);
            };
        }

        internal static PropertyGrid property_grid(object selected)
        {
            PropertyGrid grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            grid.ToolbarVisible = false;
            grid.PropertySort = PropertySort.Categorized;
            grid.SelectedObject = selected;
            return grid;
        }

        internal static FlowLayoutPanel button_bar()
        {
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 40;
            return buttons;
        }

        internal static void show_error(Form form, Exception exc)
        {
            // Only the exception's Message is shown, under the form's caption; no inner exception
            // or stack trace.
            MessageBox.Show(form, exc.Message, form.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The button is returned so callers can make it the form's AcceptButton or CancelButton;
        /// AutoSize sizes it to its text.
        /// </summary>
        internal static Button add_button(Control parent, string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.AutoSize = true;
            b.Click += click;
            parent.Controls.Add(b);
            return b;
        }

        /// <summary>
        /// A failing call shows its message and the form stays open; the grid shows the page after.
        /// </summary>
        private void run(Action call)
        {
            try
            {
                call();
            }
            catch (Exception exc)
            {
                show_error(this, exc);
            }
            propertyGrid1.Refresh();
        }
    }
}
