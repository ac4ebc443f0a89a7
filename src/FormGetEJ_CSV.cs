/*
 * A modal dialog that collects options for an electronic-journal CSV export and turns them into
 * public fields for the code that opened it. The constructor sets defaults, and update_controls
 * keeps the number and date inputs enabled to match the chosen range. When the user confirms,
 * buttonPrint_Click fills flags_rcpt, flags_rep, j_param, csv_param, range_param and cmd_fmt. For
 * file output it also shows saveFileDialog1. The caller should read these fields only after
 * ShowDialog returns OK.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace FPUser
{
public class FormGetEJ_CSV : System.Windows.Forms.Form {
    public System.Windows.Forms.RadioButton radioButtonReport;
    public System.Windows.Forms.SaveFileDialog saveFileDialog1;
    public System.Windows.Forms.RadioButton radioButtonReceipt;
    private System.Windows.Forms.Button buttonCancel;
    private System.Windows.Forms.Button buttonPrint;
    public System.Windows.Forms.RadioButton radioButtonDate;
    public System.Windows.Forms.RadioButton radioButtonAll;
    private System.Windows.Forms.Label labelToNum;
    public System.Windows.Forms.NumericUpDown numericUpDownEnd;
    private System.Windows.Forms.Label labelFromNum;
    public System.Windows.Forms.NumericUpDown numericUpDownStart;
    public System.Windows.Forms.DateTimePicker dateTimePickerEnd;
    public System.Windows.Forms.DateTimePicker dateTimePickerStart;
    private System.Windows.Forms.Label labelToDate;
    private System.Windows.Forms.Label labelFromDate;
    private System.Windows.Forms.GroupBox groupBoxRange;
    private System.Windows.Forms.GroupBox groupBoxOutput;
    public System.Windows.Forms.RadioButton radioButtonUSB;
    public System.Windows.Forms.RadioButton radioButtonSD;
    public System.Windows.Forms.RadioButton radioButtonFile;
    private System.Windows.Forms.GroupBox groupBoxRcpt;
    private System.Windows.Forms.CheckBox checkBoxRcptCreditNote;
    private System.Windows.Forms.CheckBox checkBoxRcptStorno;
    private System.Windows.Forms.CheckBox checkBoxRcptInvoice;
    private System.Windows.Forms.CheckBox checkBoxRcptFiscal;

    /// <summary>
    /// Results the caller reads after an OK close. Only buttonPrint_Click assigns them, so they are
    /// unset until the user confirms.
    /// </summary>
    public int flags_rcpt;
    public int flags_rep;
    public int j_param;
    public char csv_param;
    public string range_param;
    public string cmd_fmt;

    /// <summary>
    /// The order of this array sets each checkbox's bit in flags_rcpt: Fiscal 1, Invoice 2, Storno
    /// 4, CreditNote 8.
    /// </summary>
    Control[] rcpt;
    private System.ComponentModel.IContainer components = null;

    public FormGetEJ_CSV() {
	InitializeComponent();
	rcpt = new Control[] { checkBoxRcptFiscal, checkBoxRcptInvoice,
	    checkBoxRcptStorno, checkBoxRcptCreditNote };
	radioButtonFile.Checked = true;
	radioButtonReceipt.Checked = true;
	checkBoxRcptFiscal.Checked = true;
	checkBoxRcptInvoice.Checked = true;
	checkBoxRcptStorno.Checked = true;
	checkBoxRcptCreditNote.Checked = true;
	update_controls();
    }

    /// <summary>
    /// Receipt and report ranges share the two number boxes, and the date range uses the pickers.
    /// "All" disables both sets, because range_param then ignores them.
    /// </summary>
    void update_controls() {
	bool enabled = radioButtonReceipt.Checked || radioButtonReport.Checked;
	bool enabledD = radioButtonDate.Checked;
	labelFromNum.Enabled = enabled;
	labelToNum.Enabled = enabled;
	numericUpDownStart.Enabled = enabled;
	numericUpDownEnd.Enabled = enabled;
	labelFromDate.Enabled = enabledD;
	labelToDate.Enabled = enabledD;
	dateTimePickerStart.Enabled = enabledD;
	dateTimePickerEnd.Enabled = enabledD;
    }

    private void buttonCancel_Click(object sender, System.EventArgs e) {
	this.Close();
    }

    private void checkBoxCSV_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    private void radioButtonReceipt_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    private void radioButtonReport_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    private void radioButtonDate_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    private void radioButtonAll_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    private void buttonPrint_Click(object sender, System.EventArgs e) {
	csv_param = 'C';
	// The caller fills these placeholders. {2} comes last in the text, so argument order differs
	// from output position.
	cmd_fmt = "|j{0};{1};{3};{4};{2}";
	// 0x40 is always set. With all four boxes ticked, flags_rcpt becomes 0x40|1|2|4|8 = 0x4F.
	flags_rcpt = flags_rep = 0x40;
	for (int i = 0; i < rcpt.Length; i++) {
	    if (((CheckBox)rcpt[i]).Checked) flags_rcpt |= 1 << i;
	}
	j_param = 0;
	// "*" remains only when "All" is chosen, since each branch below replaces it.
	range_param = "*";
	// 0 means file output; the SD and USB buttons change it.
	if (radioButtonSD.Checked) j_param = 0x4;
	if (radioButtonUSB.Checked) j_param = 0x2;
	if (radioButtonReceipt.Checked) {
	    // With start 5 and end 12 this gives "N;000005;000012".
	    range_param = String.Format("N;{0:000000};{1:000000}",
		numericUpDownStart.Value, numericUpDownEnd.Value);
	}
	if (radioButtonReport.Checked) {
	    // Four-digit padding gives "Z;0003;0007" for 3 and 7. A value above 9999 is not cut and
	    // prints with more digits.
	    range_param = String.Format("Z;{0:0000};{1:0000}",
		numericUpDownStart.Value, numericUpDownEnd.Value);
	}
	if (radioButtonDate.Checked) {
	    // Each date is written as six digits: day, month and two-digit year.
	    range_param = String.Format("D;{0:ddMMyy};{1:ddMMyy}",
		dateTimePickerStart.Value, dateTimePickerEnd.Value);
	}
	if (radioButtonFile.Checked) {
	    // The default name joins the serial and fm values from Program.
	    saveFileDialog1.FileName = Program.device_serial + "_" + Program.device_fm + ".csv";
	    if (saveFileDialog1.ShowDialog() != DialogResult.OK) {
		// buttonPrint has DialogResult OK, so the form would close. Setting None on cancel keeps
		// the dialog open and stops the caller from seeing OK without a chosen file.
		DialogResult = DialogResult.None;
	    }
	}
    }

    private void radioButtonPrint_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    private void radioButtonFile_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    private void checkBoxBriefEJ_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    private void radioButtonSD_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    private void radioButtonUSB_CheckedChanged(object sender, System.EventArgs e) {
	update_controls();
    }

    protected override void Dispose(bool disposing) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The AcceptButton and CancelButton settings make Enter and Esc act like the two buttons.
    /// </summary>
    private void InitializeComponent()
    {
        this.buttonCancel = new System.Windows.Forms.Button();
        this.buttonPrint = new System.Windows.Forms.Button();
        this.radioButtonReport = new System.Windows.Forms.RadioButton();
        this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
        this.radioButtonReceipt = new System.Windows.Forms.RadioButton();
        this.radioButtonDate = new System.Windows.Forms.RadioButton();
        this.radioButtonAll = new System.Windows.Forms.RadioButton();
        this.labelToNum = new System.Windows.Forms.Label();
        this.numericUpDownEnd = new System.Windows.Forms.NumericUpDown();
        this.labelFromNum = new System.Windows.Forms.Label();
        this.numericUpDownStart = new System.Windows.Forms.NumericUpDown();
        this.dateTimePickerEnd = new System.Windows.Forms.DateTimePicker();
        this.dateTimePickerStart = new System.Windows.Forms.DateTimePicker();
        this.labelToDate = new System.Windows.Forms.Label();
        this.labelFromDate = new System.Windows.Forms.Label();
        this.groupBoxRange = new System.Windows.Forms.GroupBox();
        this.groupBoxOutput = new System.Windows.Forms.GroupBox();
        this.radioButtonUSB = new System.Windows.Forms.RadioButton();
        this.radioButtonSD = new System.Windows.Forms.RadioButton();
        this.radioButtonFile = new System.Windows.Forms.RadioButton();
        this.groupBoxRcpt = new System.Windows.Forms.GroupBox();
        this.checkBoxRcptCreditNote = new System.Windows.Forms.CheckBox();
        this.checkBoxRcptStorno = new System.Windows.Forms.CheckBox();
        this.checkBoxRcptInvoice = new System.Windows.Forms.CheckBox();
        this.checkBoxRcptFiscal = new System.Windows.Forms.CheckBox();
        ((System.ComponentModel.ISupportInitialize) (this.numericUpDownEnd)).BeginInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericUpDownStart)).BeginInit();
        this.groupBoxRange.SuspendLayout();
        this.groupBoxOutput.SuspendLayout();
        this.groupBoxRcpt.SuspendLayout();
        this.SuspendLayout();
        // 
        // buttonCancel
        // 
        this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        this.buttonCancel.Location = new System.Drawing.Point(332, 364);
        this.buttonCancel.Name = "buttonCancel";
        this.buttonCancel.Size = new System.Drawing.Size(100, 29);
        this.buttonCancel.TabIndex = 5;
        this.buttonCancel.Text = "Изход";
        this.buttonCancel.UseVisualStyleBackColor = true;
        this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
        // 
        // buttonPrint
        // 
        this.buttonPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.buttonPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
        this.buttonPrint.Location = new System.Drawing.Point(226, 364);
        this.buttonPrint.Name = "buttonPrint";
        this.buttonPrint.Size = new System.Drawing.Size(100, 29);
        this.buttonPrint.TabIndex = 4;
        this.buttonPrint.Text = "ОТЧЕТ";
        this.buttonPrint.UseVisualStyleBackColor = true;
        this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
        // 
        // radioButtonReport
        // 
        this.radioButtonReport.AutoSize = true;
        this.radioButtonReport.Location = new System.Drawing.Point(6, 46);
        this.radioButtonReport.Name = "radioButtonReport";
        this.radioButtonReport.Size = new System.Drawing.Size(114, 17);
        this.radioButtonReport.TabIndex = 1;
        this.radioButtonReport.TabStop = true;
        this.radioButtonReport.Text = "Номер на Z отчет";
        this.radioButtonReport.UseVisualStyleBackColor = true;
        this.radioButtonReport.CheckedChanged += new System.EventHandler(this.radioButtonReport_CheckedChanged);
        // 
        // saveFileDialog1
        // 
        this.saveFileDialog1.DefaultExt = "csv";
        this.saveFileDialog1.Filter = "CSV файлове|*.csv|Текстови файлове|*.txt|Всички файлове|*.*";
        this.saveFileDialog1.Title = "Запис на отчета на КЛЕН";
        // 
        // radioButtonReceipt
        // 
        this.radioButtonReceipt.AutoSize = true;
        this.radioButtonReceipt.Location = new System.Drawing.Point(6, 23);
        this.radioButtonReceipt.Name = "radioButtonReceipt";
        this.radioButtonReceipt.Size = new System.Drawing.Size(95, 17);
        this.radioButtonReceipt.TabIndex = 0;
        this.radioButtonReceipt.TabStop = true;
        this.radioButtonReceipt.Text = "Номер на бон";
        this.radioButtonReceipt.UseVisualStyleBackColor = true;
        this.radioButtonReceipt.CheckedChanged += new System.EventHandler(this.radioButtonReceipt_CheckedChanged);
        // 
        // radioButtonDate
        // 
        this.radioButtonDate.AutoSize = true;
        this.radioButtonDate.Location = new System.Drawing.Point(6, 69);
        this.radioButtonDate.Name = "radioButtonDate";
        this.radioButtonDate.Size = new System.Drawing.Size(65, 17);
        this.radioButtonDate.TabIndex = 2;
        this.radioButtonDate.TabStop = true;
        this.radioButtonDate.Text = "По дати";
        this.radioButtonDate.UseVisualStyleBackColor = true;
        this.radioButtonDate.CheckedChanged += new System.EventHandler(this.radioButtonDate_CheckedChanged);
        // 
        // radioButtonAll
        // 
        this.radioButtonAll.AutoSize = true;
        this.radioButtonAll.Location = new System.Drawing.Point(6, 92);
        this.radioButtonAll.Name = "radioButtonAll";
        this.radioButtonAll.Size = new System.Drawing.Size(96, 17);
        this.radioButtonAll.TabIndex = 3;
        this.radioButtonAll.TabStop = true;
        this.radioButtonAll.Text = "Целия период";
        this.radioButtonAll.UseVisualStyleBackColor = true;
        this.radioButtonAll.CheckedChanged += new System.EventHandler(this.radioButtonAll_CheckedChanged);
        // 
        // labelToNum
        // 
        this.labelToNum.AutoSize = true;
        this.labelToNum.Location = new System.Drawing.Point(128, 120);
        this.labelToNum.Name = "labelToNum";
        this.labelToNum.Size = new System.Drawing.Size(73, 13);
        this.labelToNum.TabIndex = 6;
        this.labelToNum.Text = "Краен номер";
        // 
        // numericUpDownEnd
        // 
        this.numericUpDownEnd.Location = new System.Drawing.Point(131, 136);
        this.numericUpDownEnd.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
        this.numericUpDownEnd.Name = "numericUpDownEnd";
        this.numericUpDownEnd.Size = new System.Drawing.Size(100, 20);
        this.numericUpDownEnd.TabIndex = 7;
        this.numericUpDownEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.numericUpDownEnd.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
        // 
        // labelFromNum
        // 
        this.labelFromNum.AutoSize = true;
        this.labelFromNum.Location = new System.Drawing.Point(22, 120);
        this.labelFromNum.Name = "labelFromNum";
        this.labelFromNum.Size = new System.Drawing.Size(85, 13);
        this.labelFromNum.TabIndex = 4;
        this.labelFromNum.Text = "Начален номер";
        // 
        // numericUpDownStart
        // 
        this.numericUpDownStart.Location = new System.Drawing.Point(25, 136);
        this.numericUpDownStart.Maximum = new decimal(new int[] {
            999999,
            0,
            0,
            0});
        this.numericUpDownStart.Name = "numericUpDownStart";
        this.numericUpDownStart.Size = new System.Drawing.Size(100, 20);
        this.numericUpDownStart.TabIndex = 5;
        this.numericUpDownStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
        this.numericUpDownStart.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
        // 
        // dateTimePickerEnd
        // 
        this.dateTimePickerEnd.CustomFormat = "dd.MM.yyyy";
        this.dateTimePickerEnd.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dateTimePickerEnd.Location = new System.Drawing.Point(131, 183);
        this.dateTimePickerEnd.Name = "dateTimePickerEnd";
        this.dateTimePickerEnd.Size = new System.Drawing.Size(100, 20);
        this.dateTimePickerEnd.TabIndex = 0;
        // 
        // dateTimePickerStart
        // 
        this.dateTimePickerStart.CustomFormat = "dd.MM.yyyy";
        this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
        this.dateTimePickerStart.Location = new System.Drawing.Point(25, 183);
        this.dateTimePickerStart.Name = "dateTimePickerStart";
        this.dateTimePickerStart.Size = new System.Drawing.Size(100, 20);
        this.dateTimePickerStart.TabIndex = 10;
        // 
        // labelToDate
        // 
        this.labelToDate.AutoSize = true;
        this.labelToDate.Location = new System.Drawing.Point(128, 167);
        this.labelToDate.Name = "labelToDate";
        this.labelToDate.Size = new System.Drawing.Size(70, 13);
        this.labelToDate.TabIndex = 11;
        this.labelToDate.Text = "Крайна дата";
        // 
        // labelFromDate
        // 
        this.labelFromDate.AutoSize = true;
        this.labelFromDate.Location = new System.Drawing.Point(22, 167);
        this.labelFromDate.Name = "labelFromDate";
        this.labelFromDate.Size = new System.Drawing.Size(76, 13);
        this.labelFromDate.TabIndex = 9;
        this.labelFromDate.Text = "Начална дата";
        // 
        // groupBoxRange
        // 
        this.groupBoxRange.Controls.Add(this.radioButtonReceipt);
        this.groupBoxRange.Controls.Add(this.labelFromDate);
        this.groupBoxRange.Controls.Add(this.labelToDate);
        this.groupBoxRange.Controls.Add(this.dateTimePickerStart);
        this.groupBoxRange.Controls.Add(this.radioButtonReport);
        this.groupBoxRange.Controls.Add(this.dateTimePickerEnd);
        this.groupBoxRange.Controls.Add(this.numericUpDownStart);
        this.groupBoxRange.Controls.Add(this.radioButtonDate);
        this.groupBoxRange.Controls.Add(this.labelFromNum);
        this.groupBoxRange.Controls.Add(this.radioButtonAll);
        this.groupBoxRange.Controls.Add(this.numericUpDownEnd);
        this.groupBoxRange.Controls.Add(this.labelToNum);
        this.groupBoxRange.Location = new System.Drawing.Point(6, 7);
        this.groupBoxRange.Name = "groupBoxRange";
        this.groupBoxRange.Size = new System.Drawing.Size(246, 244);
        this.groupBoxRange.TabIndex = 0;
        this.groupBoxRange.TabStop = false;
        this.groupBoxRange.Text = "Диапазон";
        // 
        // groupBoxOutput
        // 
        this.groupBoxOutput.Controls.Add(this.radioButtonUSB);
        this.groupBoxOutput.Controls.Add(this.radioButtonSD);
        this.groupBoxOutput.Controls.Add(this.radioButtonFile);
        this.groupBoxOutput.Location = new System.Drawing.Point(6, 257);
        this.groupBoxOutput.Name = "groupBoxOutput";
        this.groupBoxOutput.Size = new System.Drawing.Size(246, 94);
        this.groupBoxOutput.TabIndex = 1;
        this.groupBoxOutput.TabStop = false;
        this.groupBoxOutput.Text = "Извеждане на резултата";
        // 
        // radioButtonUSB
        // 
        this.radioButtonUSB.AutoSize = true;
        this.radioButtonUSB.Location = new System.Drawing.Point(6, 68);
        this.radioButtonUSB.Name = "radioButtonUSB";
        this.radioButtonUSB.Size = new System.Drawing.Size(111, 17);
        this.radioButtonUSB.TabIndex = 3;
        this.radioButtonUSB.TabStop = true;
        this.radioButtonUSB.Text = "USB диск на ФУ";
        this.radioButtonUSB.UseVisualStyleBackColor = true;
        this.radioButtonUSB.CheckedChanged += new System.EventHandler(this.radioButtonUSB_CheckedChanged);
        // 
        // radioButtonSD
        // 
        this.radioButtonSD.AutoSize = true;
        this.radioButtonSD.Location = new System.Drawing.Point(6, 45);
        this.radioButtonSD.Name = "radioButtonSD";
        this.radioButtonSD.Size = new System.Drawing.Size(109, 17);
        this.radioButtonSD.TabIndex = 2;
        this.radioButtonSD.TabStop = true;
        this.radioButtonSD.Text = "SD карта на ФУ";
        this.radioButtonSD.UseVisualStyleBackColor = true;
        this.radioButtonSD.CheckedChanged += new System.EventHandler(this.radioButtonSD_CheckedChanged);
        // 
        // radioButtonFile
        // 
        this.radioButtonFile.AutoSize = true;
        this.radioButtonFile.Location = new System.Drawing.Point(6, 22);
        this.radioButtonFile.Name = "radioButtonFile";
        this.radioButtonFile.Size = new System.Drawing.Size(107, 17);
        this.radioButtonFile.TabIndex = 1;
        this.radioButtonFile.TabStop = true;
        this.radioButtonFile.Text = "Запис във файл";
        this.radioButtonFile.UseVisualStyleBackColor = true;
        this.radioButtonFile.CheckedChanged += new System.EventHandler(this.radioButtonFile_CheckedChanged);
        // 
        // groupBoxRcpt
        // 
        this.groupBoxRcpt.Controls.Add(this.checkBoxRcptCreditNote);
        this.groupBoxRcpt.Controls.Add(this.checkBoxRcptStorno);
        this.groupBoxRcpt.Controls.Add(this.checkBoxRcptInvoice);
        this.groupBoxRcpt.Controls.Add(this.checkBoxRcptFiscal);
        this.groupBoxRcpt.Location = new System.Drawing.Point(258, 7);
        this.groupBoxRcpt.Name = "groupBoxRcpt";
        this.groupBoxRcpt.Size = new System.Drawing.Size(174, 344);
        this.groupBoxRcpt.TabIndex = 6;
        this.groupBoxRcpt.TabStop = false;
        this.groupBoxRcpt.Text = "Включени видове &бележки";
        // 
        // checkBoxRcptCreditNote
        // 
        this.checkBoxRcptCreditNote.AutoSize = true;
        this.checkBoxRcptCreditNote.Location = new System.Drawing.Point(14, 94);
        this.checkBoxRcptCreditNote.Name = "checkBoxRcptCreditNote";
        this.checkBoxRcptCreditNote.Size = new System.Drawing.Size(124, 17);
        this.checkBoxRcptCreditNote.TabIndex = 3;
        this.checkBoxRcptCreditNote.Text = "Кредитни известия";
        this.checkBoxRcptCreditNote.UseVisualStyleBackColor = true;
        // 
        // checkBoxRcptStorno
        // 
        this.checkBoxRcptStorno.AutoSize = true;
        this.checkBoxRcptStorno.Location = new System.Drawing.Point(14, 71);
        this.checkBoxRcptStorno.Name = "checkBoxRcptStorno";
        this.checkBoxRcptStorno.Size = new System.Drawing.Size(101, 17);
        this.checkBoxRcptStorno.TabIndex = 2;
        this.checkBoxRcptStorno.Text = "Сторно бонове";
        this.checkBoxRcptStorno.UseVisualStyleBackColor = true;
        // 
        // checkBoxRcptInvoice
        // 
        this.checkBoxRcptInvoice.AutoSize = true;
        this.checkBoxRcptInvoice.Location = new System.Drawing.Point(14, 48);
        this.checkBoxRcptInvoice.Name = "checkBoxRcptInvoice";
        this.checkBoxRcptInvoice.Size = new System.Drawing.Size(71, 17);
        this.checkBoxRcptInvoice.TabIndex = 1;
        this.checkBoxRcptInvoice.Text = "Фактури";
        this.checkBoxRcptInvoice.UseVisualStyleBackColor = true;
        // 
        // checkBoxRcptFiscal
        // 
        this.checkBoxRcptFiscal.AutoSize = true;
        this.checkBoxRcptFiscal.Location = new System.Drawing.Point(14, 25);
        this.checkBoxRcptFiscal.Name = "checkBoxRcptFiscal";
        this.checkBoxRcptFiscal.Size = new System.Drawing.Size(118, 17);
        this.checkBoxRcptFiscal.TabIndex = 0;
        this.checkBoxRcptFiscal.Text = "Фискални бонове";
        this.checkBoxRcptFiscal.UseVisualStyleBackColor = true;
        // 
        // FormGetEJ_CSV
        // 
        this.AcceptButton = this.buttonPrint;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.CancelButton = this.buttonCancel;
        this.ClientSize = new System.Drawing.Size(443, 408);
        this.Controls.Add(this.groupBoxRcpt);
        this.Controls.Add(this.groupBoxOutput);
        this.Controls.Add(this.groupBoxRange);
        this.Controls.Add(this.buttonCancel);
        this.Controls.Add(this.buttonPrint);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
        this.Name = "FormGetEJ_CSV";
        this.ShowInTaskbar = false;
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        this.Text = "Отчет на КЛЕН в CSV формат (за НАП)";
        ((System.ComponentModel.ISupportInitialize) (this.numericUpDownEnd)).EndInit();
        ((System.ComponentModel.ISupportInitialize) (this.numericUpDownStart)).EndInit();
        this.groupBoxRange.ResumeLayout(false);
        this.groupBoxRange.PerformLayout();
        this.groupBoxOutput.ResumeLayout(false);
        this.groupBoxOutput.PerformLayout();
        this.groupBoxRcpt.ResumeLayout(false);
        this.groupBoxRcpt.PerformLayout();
        this.ResumeLayout(false);
    }
}
}
