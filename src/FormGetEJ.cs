/*
 * Gathers the options for an electronic journal report request and leaves them in public fields
 * once the report button is pressed. The constructor builds two ordered checkbox arrays whose
 * positions become bit numbers, then sets the defaults. Every CheckedChanged handler calls
 * update_controls, which enables or disables controls. In the brief and CSV modes, update_controls
 * also saves each checkbox's state in its Tag and restores it when the mode is left. A non-null
 * groupBoxRcpt.Tag marks that such a saved state is being held. buttonPrint_Click builds the flag
 * masks and the parameter strings, and for file output it asks for a file name; if that dialog is
 * cancelled, the form stays open.
 */
using System;
using System.Windows.Forms;

namespace FPUser
{
    public partial class FormGetEJ : Form
    {
        /// <summary>
        /// Set in buttonPrint_Click: it starts at 0x40 and gains 1 &lt;&lt; i for each checked
        /// rcpt[i]; for example, fiscal plus invoice gives 0x40|0x1|0x2 = 0x43.
        /// </summary>
        public int flags_rcpt;
        /// <summary>
        /// Starts at 0x40 and gains 1 &lt;&lt; (i + 1) for each checked rep[i], while bit 0 comes
        /// from the duplicates box; for example, Z plus X plus duplicates gives 0x40|0x2|0x4|0x1 =
        /// 0x47.
        /// </summary>
        public int flags_rep;
        /// <summary>
        /// '0' for file output, '1' for printing, '2' for USB, and 'S' or '4' for SD depending on
        /// Program.bus_ecr.
        /// </summary>
        public char j_param;

        public char csv_param;
        /// <summary>
        /// "*" for the whole period; otherwise a letter N, Z or D followed by the start and end
        /// values, separated by semicolons.
        /// </summary>
        public string range_param;
        /// <summary>
        /// A composite format string whose placeholders this form never fills; the default orders
        /// them {0};{1};{3};{4};{2}.
        /// </summary>
        public string cmd_fmt;

        /// <summary>
        /// The array index is the bit number in flags_rcpt, so the order of the elements is part of
        /// the output.
        /// </summary>
        private Control[] rcpt;
        /// <summary>
        /// Index i maps to bit i + 1 in flags_rep, because bit 0 is kept for duplicates.
        /// </summary>
        private Control[] rep;

        public FormGetEJ()
        {
            InitializeComponent();
            rcpt = new Control[] { checkBoxRcptFiscal, checkBoxRcptInvoice,
                                   checkBoxRcptStorno, checkBoxRcptCreditNote,
                                   checkBoxRcptRA, checkBoxRcptPO, checkBoxRepDupl };
            rep = new Control[] { checkBoxRepZ, checkBoxRepX, checkBoxRepOther,
                                  checkBoxRepFM, checkBoxAnyReceipt };
            // The handlers are already wired in InitializeComponent, so these assignments raise
            // CheckedChanged and run update_controls; that is why rcpt and rep must exist before
            // this point.
            checkBoxRcptFiscal.Checked = true;
            checkBoxRepZ.Checked = true;
            radioButtonFile.Checked = true;
            radioButtonReceipt.Checked = true;
            convertComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Rebuilds the enabled and checked state from the current selections; since every handler
        /// calls it, it must give the same result when run twice.
        /// </summary>
        private void update_controls()
        {
            bool rr = radioButtonReceipt.Checked || radioButtonReport.Checked;
            bool rd = radioButtonDate.Checked;

            labelFromNum.Enabled = rr;
            labelToNum.Enabled = rr;
            numericUpDownStart.Enabled = rr;
            numericUpDownEnd.Enabled = rr;

            labelFromDate.Enabled = rd;
            labelToDate.Enabled = rd;
            dateTimePickerStart.Enabled = rd;
            dateTimePickerEnd.Enabled = rd;

            // This is true only when brief mode has changed since the last pass, because the line
            // that sets checkBoxCSV.Enabled below always disables CSV while brief is checked; for
            // example, brief was just ticked, CSV is still enabled, and !brief is false.
            if (checkBoxCSV.Enabled != !checkBoxBriefEJ.Checked)
            {
                bool briefEJ = checkBoxBriefEJ.Checked;

                radioButtonPrint.Enabled = !briefEJ;
                radioButtonSD.Enabled = !briefEJ;
                radioButtonUSB.Enabled = !briefEJ;

                if (briefEJ)
                {
                    // The guard stops a second snapshot from overwriting the saved states with the
                    // cleared ones; brief and CSV modes share this one marker.
                    if (groupBoxRcpt.Tag == null)
                    {
                        foreach (CheckBox cb in rcpt)
                        {
                            cb.Tag = cb.Checked;
                            cb.Checked = false;
                        }
                        foreach (CheckBox cb in rep)
                        {
                            cb.Tag = cb.Checked;
                            cb.Checked = false;
                        }

                        // Brief mode keeps only fiscal receipts selected and locks both groups.
                        checkBoxRcptFiscal.Checked = true;
                        groupBoxRcpt.Enabled = groupBoxRep.Enabled = false;
                        groupBoxRcpt.Tag = true;
                    }
                }
                else
                {
                    if (groupBoxRcpt.Tag != null)
                    {
                        foreach (CheckBox cb in rcpt)
                        {
                            // The cast needs a bool in every Tag; the snapshot loops always fill
                            // both arrays together.
                            cb.Checked = (bool)cb.Tag;
                            cb.Tag = null;
                        }
                        foreach (CheckBox cb in rep)
                        {
                            cb.Checked = (bool)cb.Tag;
                            cb.Tag = null;
                        }
                        groupBoxRcpt.Enabled = groupBoxRep.Enabled = true;
                        groupBoxRcpt.Tag = null;
                    }
                }
            }

            // The brief format is offered only for file output without CSV.
            checkBoxBriefEJ.Enabled = !checkBoxCSV.Checked && radioButtonFile.Checked;
            checkBoxAnyReceipt.Enabled = !checkBoxCSV.Checked;
            // The box is unchecked as well as disabled, so buttonPrint_Click cannot pick its
            // command while CSV is on.
            if (!checkBoxAnyReceipt.Enabled)
                checkBoxAnyReceipt.Checked = false;

            // CSV is unavailable for printing and in brief mode.
            checkBoxCSV.Enabled = !radioButtonPrint.Checked && !checkBoxBriefEJ.Checked;

            if (checkBoxCSV.Enabled)
            {
                bool csv = checkBoxCSV.Checked;

                radioButtonPrint.Enabled = !csv;

                if (csv)
                {
                    // CSV mode forces the four sale and refund receipt kinds on, disables the
                    // other receipt boxes and the whole report group.
                    if (groupBoxRcpt.Tag == null)
                    {
                        foreach (CheckBox cb in rcpt)
                        {
                            cb.Tag = cb.Checked;
                            cb.Checked = false;
                        }
                        foreach (CheckBox cb in rep)
                        {
                            cb.Tag = cb.Checked;
                            cb.Checked = false;
                        }

                        groupBoxRcpt.Enabled = true;
                        checkBoxRcptFiscal.Enabled = true;
                        checkBoxRcptFiscal.Checked = true;
                        checkBoxRcptInvoice.Enabled = true;
                        checkBoxRcptInvoice.Checked = true;
                        checkBoxRcptStorno.Enabled = true;
                        checkBoxRcptStorno.Checked = true;
                        checkBoxRcptCreditNote.Enabled = true;
                        checkBoxRcptCreditNote.Checked = true;
                        checkBoxRcptRA.Enabled = false;
                        checkBoxRcptPO.Enabled = false;
                        checkBoxRepDupl.Enabled = false;
                        groupBoxRep.Enabled = false;

                        groupBoxRcpt.Tag = true;
                    }
                }
                else
                {
                    if (groupBoxRcpt.Tag != null)
                    {
                        foreach (CheckBox cb in rcpt)
                        {
                            cb.Checked = (bool)cb.Tag;
                            cb.Tag = null;
                        }
                        foreach (CheckBox cb in rep)
                        {
                            cb.Checked = (bool)cb.Tag;
                            cb.Tag = null;
                        }
                        groupBoxRcpt.Enabled = true;
                        checkBoxRcptRA.Enabled = true;
                        checkBoxRcptPO.Enabled = true;
                        checkBoxRepDupl.Enabled = true;
                        groupBoxRep.Enabled = true;

                        groupBoxRcpt.Tag = null;
                    }
                }
            }

            // buttonPrint_Click checks Visible before it reads the conversion choice, so hiding
            // the box also turns the conversion off.
            convertComboBox.Visible = checkBoxBriefEJ.Checked;
            convertLabel.Visible = checkBoxBriefEJ.Checked;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // buttonCancel also carries DialogResult.Cancel, so the caller sees Cancel.
            Close();
        }

        private void checkBoxCSV_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        private void radioButtonReceipt_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        private void radioButtonReport_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        private void radioButtonDate_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        private void radioButtonAll_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            int i;

            csv_param = checkBoxCSV.Checked ? 'C' : 'X';

            cmd_fmt = "|j{0};{1};{3};{4};{2}";

            // The loop below runs over all seven rcpt boxes, so checkBoxRepDupl (index 6) adds 1
            // << 6, the same bit as this 0x40 starting value.
            flags_rcpt = flags_rep = 0x40;
            for (i = 0; i < rcpt.Length; i++)
                if (((CheckBox)rcpt[i]).Checked)
                    flags_rcpt |= 1 << i;
            for (i = 0; i < rep.Length; i++)
                if (((CheckBox)rep[i]).Checked)
                    flags_rep |= 1 << (i + 1);
            // Duplicates therefore affect both masks: bit 6 of flags_rcpt through the loop, and
            // bit 0 here.
            if (checkBoxRepDupl.Checked)
                flags_rep |= 1;

            j_param = '0';
            range_param = "*";

            // The radios are mutually exclusive, so at most one of these applies; file output
            // keeps '0'.
            if (radioButtonPrint.Checked)
                j_param = '1';
            if (radioButtonSD.Checked)
                j_param = Program.bus_ecr ? 'S' : '4';
            if (radioButtonUSB.Checked)
                j_param = '2';

            // The all-receipts format is assigned last, so it wins if both boxes are checked.
            if (checkBoxBriefEJ.Checked)
                cmd_fmt = "|J8;{2}";
            if (checkBoxAnyReceipt.Checked)
                cmd_fmt = "|J{0};{2}";

            // For example, start 5 and end 120 give "N;000005;000120" here and "Z;0005;0120" for
            // reports; dates use the ddMMyy form.
            if (radioButtonReceipt.Checked)
                range_param = string.Format("N;{0:000000};{1:000000}", numericUpDownStart.Value, numericUpDownEnd.Value);
            if (radioButtonReport.Checked)
                range_param = string.Format("Z;{0:0000};{1:0000}", numericUpDownStart.Value, numericUpDownEnd.Value);
            if (radioButtonDate.Checked)
                range_param = string.Format("D;{0:ddMMyy};{1:ddMMyy}", dateTimePickerStart.Value, dateTimePickerEnd.Value);

            if (radioButtonFile.Checked)
            {
                if (checkBoxCSV.Checked)
                {
                    // FilterIndex is 1-based and follows the Filter order: 1 is CSV, 2 is text, 3
                    // is XML.
                    saveFileDialog1.FilterIndex = 1;
                    saveFileDialog1.DefaultExt = "csv";
                }
                else
                {
                    saveFileDialog1.FilterIndex = 2;
                    saveFileDialog1.DefaultExt = "txt";

                    if (convertComboBox.Visible && convertComboBox.SelectedIndex == 2)
                    {
                        saveFileDialog1.FilterIndex = 3;
                        saveFileDialog1.DefaultExt = "xml";
                    }
                }

                // The default name joins Program.device_serial and Program.device_fm, then adds
                // the chosen extension.
                saveFileDialog1.FileName = $"{Program.device_serial}_{Program.device_fm}.{saveFileDialog1.DefaultExt}";
                
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // A trailing "*" on FileName marks that a conversion option other than the
                    // first was chosen.
                    if (convertComboBox.Visible && convertComboBox.SelectedIndex > 0)
                        saveFileDialog1.FileName += "*";
                    // Returning leaves the button's DialogResult.OK in place, so the form closes.
                    return;
                }

                // This clears the OK that buttonPrint would otherwise apply, so cancelling the
                // file dialog keeps the form open.
                DialogResult = DialogResult.None;
            }
        }

        private void radioButtonPrint_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        private void radioButtonFile_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        private void checkBoxBriefEJ_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        private void radioButtonSD_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        private void radioButtonUSB_CheckedChanged(object sender, EventArgs e)
        {
            update_controls();
        }

        /// <summary>
        /// Hides the brief option when Program.old_KL is set, then syncs the controls once the form
        /// is visible.
        /// </summary>
        private void FormGetEJ_Shown(object sender, EventArgs e)
        {
            if (Program.old_KL)
                checkBoxBriefEJ.Visible = false;
            update_controls();
        }

        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }
    }
}
