/*
 * Main window: a port box with a connect button, a status grid, and a panel with one button per
 * task. Connecting opens fp on the typed port and sends the status command "I". From the reply it
 * fills the status grid and the Program fields, and bus_ecr then picks between the two variants of
 * the payment, article and department pages. Each page button builds a new page object, hands it
 * the one shared fp and shows it modally in FormPG or FormGrid. The journal and daily report
 * buttons gather options in a dialog, then send one command built from them.
 */
using System;
using System.Windows.Forms;
using Tremol;

namespace FPUser
{
    /// <summary>
    /// Connects to the device on a port, shows its status and opens each page.
    /// </summary>
    public class FormMain : Form
    {
        /// <summary>
        /// The one connection every page uses; show_page and show_grid assign it to each page, so
        /// all reads and writes go through the port last opened here.
        /// </summary>
        public FP fp = new FP();
        public TextBox textBoxPort;
        public Button buttonConnect;
        public PropertyGrid propertyGridStatus;
        public FlowLayoutPanel panelButtons;

        public FormMain()
        {
            Label label = new Label();
            label.Text = "Порт:";
            label.SetBounds(12, 15, 40, 20);
            textBoxPort = new TextBox();
            textBoxPort.Text = "COM1";
            textBoxPort.SetBounds(55, 12, 100, 20);
            buttonConnect = new Button();
            buttonConnect.Text = "Свързване";
            buttonConnect.SetBounds(165, 10, 100, 25);
            buttonConnect.Click += buttonConnect_Click;
            propertyGridStatus = new PropertyGrid();
            propertyGridStatus.ToolbarVisible = false;
            propertyGridStatus.PropertySort = PropertySort.Categorized;
            propertyGridStatus.HelpVisible = false;
            propertyGridStatus.SetBounds(12, 45, 420, 140);
            panelButtons = new FlowLayoutPanel();
            panelButtons.SetBounds(12, 195, 420, 320);

            // Buttons appear in the flow panel in the order they are added. Each click creates a
            // new page object, so values typed into a page are not kept once its window is closed
            // and reopened.
            add_button("Настройки на ФУ", delegate { show_page(new pg_param()); });
            add_button("Дата и час", delegate { show_page(new pg_time()); });
            add_button("Данъчни групи", delegate { show_page(new pg_vat_rate()); });
            add_button("Оператори", delegate { show_page(new pg_oper()); });
            add_button("Външен дисплей", delegate { show_page(new pg_ext_display()); });
            add_button("Клиенти", delegate { show_page(new pg_client()); });
            add_button("Директна команда", delegate { show_page(new pg_direct()); });
            add_button("Номера на фактури", delegate { show_page(new pg_invoice()); });
            add_button("Връзка с НАП", delegate { show_page(new pg_nap()); });
            // Program.bus_ecr stays false until a connect succeeds with "1" in the reply's fifth
            // field, so before connecting the _2 pages are never chosen.
            add_button("Видове плащания", delegate { show_page(Program.bus_ecr ? (pg_base)new pg_payment_2() : new pg_payment()); });
            add_button("Артикули", delegate { show_page(Program.bus_ecr ? (pg_base)new pg_item_2() : new pg_item()); });
            add_button("Департаменти", delegate { show_page(Program.bus_ecr ? (pg_base)new pg_subgroup_2() : new pg_subgroup()); });
            // The table buttons use the same page classes as the single-record buttons above, but
            // show them in FormGrid.
            add_button("Таблица артикули", delegate { show_grid(Program.bus_ecr ? (pg_base)new pg_item_2() : new pg_item()); });
            add_button("Таблица департаменти", delegate { show_grid(Program.bus_ecr ? (pg_base)new pg_subgroup_2() : new pg_subgroup()); });
            add_button("Отчет на КЛЕН", delegate { get_ej(); });
            add_button("X отчет", delegate { daily_report('X'); });
            add_button("Z отчет", delegate { daily_report('Z'); });

            Controls.Add(label);
            Controls.Add(textBoxPort);
            Controls.Add(buttonConnect);
            Controls.Add(propertyGridStatus);
            Controls.Add(panelButtons);
            ClientSize = new System.Drawing.Size(444, 527);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Фискално устройство";
        }

        private void add_button(string text, EventHandler click)
        {
            Button b = new Button();
            b.Text = text;
            b.Size = new System.Drawing.Size(200, 28);
            b.Click += click;
            panelButtons.Controls.Add(b);
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            try
            {
                fp.Open(textBoxPort.Text);
                // The reply's fields are read by position: serial, fiscal memory number, eik and
                // version, then two flags.
                string[] s = fp.SendCommandGetArray("I");
                fp_status status = new fp_status();
                // A reply with too few fields throws IndexOutOfRangeException at the first missing
                // index. The values stored before it stay, the catch shows the message, and the
                // status grid keeps its earlier object.
                status.serial = s[0];
                status.fiscal = s[1];
                status.eik = s[2];
                status.version = s[3];
                Program.device_serial = status.serial;
                Program.device_fm = status.fiscal;
                Program.bus_ecr = s[4] == "1";
                Program.old_KL = s[5] == "1";
                propertyGridStatus.SelectedObject = status;
            }
            catch (Exception exc)
            {
                FormPG.show_error(this, exc);
            }
        }

        private void show_page(pg_base page)
        {
            page.fp = fp;
            // The using block disposes the form once the modal dialog returns.
            using (FormPG f = new FormPG(page))
                f.ShowDialog(this);
        }

        private void show_grid(pg_base page)
        {
            page.fp = fp;
            using (FormGrid f = new FormGrid(page))
                f.ShowDialog(this);
        }

        private void done(string title)
        {
            MessageBox.Show(this, "Готово.", title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void get_ej()
        {
            using (FormGetEJ f = new FormGetEJ())
            {
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;
                // Placeholders 0 to 4 of cmd_fmt take the journal, csv and range parameters and
                // then the two flag values. Each flag value is cast to char, so it goes into the
                // command as one character whose code is that value.
                string command = string.Format(f.cmd_fmt, f.j_param, f.csv_param, f.range_param, (char)f.flags_rcpt, (char)f.flags_rep);
                try
                {
                    // When the file option is chosen, ReadEJ gets the file name from the dialog's
                    // save dialog; otherwise the command is only sent.
                    if (f.radioButtonFile.Checked)
                        fp.ReadEJ(command, f.saveFileDialog1.FileName);
                    else
                        fp.SendCommand(true, command);
                    // The "Готово." box, titled with the dialog's caption, appears only when the
                    // call returned without throwing.
                    done(f.Text);
                }
                catch (Exception exc)
                {
                    FormPG.show_error(this, exc);
                }
            }
        }

        /// <summary>
        /// The options of a daily X or Z report in a small OK/Cancel dialog, then the report.
        /// </summary>
        private void daily_report(char kind)
        {
            // o is created outside the using block, so its edited values are still read after the
            // dialog is disposed.
            rapo_options o = new rapo_options();
            using (Form f = new Form())
            {
                FlowLayoutPanel buttons = FormPG.button_bar();
                // Setting DialogResult on a modal form closes it and becomes what ShowDialog
                // returns; AcceptButton and CancelButton tie Enter and Esc to these two buttons.
                f.AcceptButton = FormPG.add_button(buttons, "OK", delegate { f.DialogResult = DialogResult.OK; });
                f.CancelButton = FormPG.add_button(buttons, "Отказ", delegate { f.DialogResult = DialogResult.Cancel; });
                f.Controls.Add(FormPG.property_grid(o));
                f.Controls.Add(buttons);
                f.ClientSize = new System.Drawing.Size(360, 260);
                f.StartPosition = FormStartPosition.CenterParent;
                f.Text = kind + " отчет";
                // OK is the only way on: Cancel, Esc or closing the window returns before anything
                // is sent.
                if (f.ShowDialog(this) != DialogResult.OK)
                    return;
            }
            try
            {
                // Enum options go as their numbers. Example: kind 'Z', op 1, pwd "0", currency 0,
                // print cash 0 and an empty note give "Z1;0;0;0;".
                fp.SendCommand(true, "{0}{1};{2};{3};{4};{5}", kind, o.op, o.pwd, (int)o.currency, (int)o.print_cash_availability, o.note);
                done(kind + " отчет");
            }
            catch (Exception exc)
            {
                FormPG.show_error(this, exc);
            }
        }
    }
}
