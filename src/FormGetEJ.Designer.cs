namespace FPUser
{
    partial class FormGetEJ
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.checkBoxCSV = new System.Windows.Forms.CheckBox();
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
            this.checkBoxBriefEJ = new System.Windows.Forms.CheckBox();
            this.radioButtonUSB = new System.Windows.Forms.RadioButton();
            this.radioButtonSD = new System.Windows.Forms.RadioButton();
            this.radioButtonFile = new System.Windows.Forms.RadioButton();
            this.radioButtonPrint = new System.Windows.Forms.RadioButton();
            this.groupBoxRcpt = new System.Windows.Forms.GroupBox();
            this.checkBoxRcptPO = new System.Windows.Forms.CheckBox();
            this.checkBoxRcptRA = new System.Windows.Forms.CheckBox();
            this.checkBoxRcptCreditNote = new System.Windows.Forms.CheckBox();
            this.checkBoxRcptStorno = new System.Windows.Forms.CheckBox();
            this.checkBoxRepDupl = new System.Windows.Forms.CheckBox();
            this.checkBoxRcptInvoice = new System.Windows.Forms.CheckBox();
            this.checkBoxRcptFiscal = new System.Windows.Forms.CheckBox();
            this.groupBoxRep = new System.Windows.Forms.GroupBox();
            this.checkBoxAnyReceipt = new System.Windows.Forms.CheckBox();
            this.checkBoxRepFM = new System.Windows.Forms.CheckBox();
            this.checkBoxRepOther = new System.Windows.Forms.CheckBox();
            this.checkBoxRepX = new System.Windows.Forms.CheckBox();
            this.checkBoxRepZ = new System.Windows.Forms.CheckBox();
            this.convertComboBox = new System.Windows.Forms.ComboBox();
            this.convertLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).BeginInit();
            this.groupBoxRange.SuspendLayout();
            this.groupBoxOutput.SuspendLayout();
            this.groupBoxRcpt.SuspendLayout();
            this.groupBoxRep.SuspendLayout();
            this.SuspendLayout();
            // 
            // checkBoxCSV
            // 
            this.checkBoxCSV.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBoxCSV.AutoSize = true;
            this.checkBoxCSV.Location = new System.Drawing.Point(28, 137);
            this.checkBoxCSV.Name = "checkBoxCSV";
            this.checkBoxCSV.Size = new System.Drawing.Size(136, 17);
            this.checkBoxCSV.TabIndex = 4;
            this.checkBoxCSV.Text = "CSV формат (за НАП)";
            this.checkBoxCSV.UseVisualStyleBackColor = true;
            this.checkBoxCSV.CheckedChanged += new System.EventHandler(this.checkBoxCSV_CheckedChanged);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(646, 405);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 5;
            this.buttonCancel.Text = "Изход";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonPrint
            // 
            this.buttonPrint.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonPrint.Location = new System.Drawing.Point(540, 405);
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.Size = new System.Drawing.Size(100, 30);
            this.buttonPrint.TabIndex = 4;
            this.buttonPrint.Text = "ОТЧЕТ";
            this.buttonPrint.UseVisualStyleBackColor = true;
            this.buttonPrint.Click += new System.EventHandler(this.buttonPrint_Click);
            // 
            // radioButtonReport
            // 
            this.radioButtonReport.AutoSize = true;
            this.radioButtonReport.Location = new System.Drawing.Point(28, 53);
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
            this.saveFileDialog1.Filter = "CSV файлове|*.csv|Текстови файлове|*.txt|XML файлове|*.xml|Всички файлове|*.*";
            this.saveFileDialog1.Title = "Запис на отчета на КЛЕН";
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // radioButtonReceipt
            // 
            this.radioButtonReceipt.AutoSize = true;
            this.radioButtonReceipt.Location = new System.Drawing.Point(28, 30);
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
            this.radioButtonDate.Location = new System.Drawing.Point(28, 76);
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
            this.radioButtonAll.Location = new System.Drawing.Point(28, 99);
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
            this.labelToNum.Location = new System.Drawing.Point(150, 130);
            this.labelToNum.Name = "labelToNum";
            this.labelToNum.Size = new System.Drawing.Size(73, 13);
            this.labelToNum.TabIndex = 6;
            this.labelToNum.Text = "Краен номер";
            // 
            // numericUpDownEnd
            // 
            this.numericUpDownEnd.Location = new System.Drawing.Point(153, 146);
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
            this.labelFromNum.Location = new System.Drawing.Point(44, 130);
            this.labelFromNum.Name = "labelFromNum";
            this.labelFromNum.Size = new System.Drawing.Size(85, 13);
            this.labelFromNum.TabIndex = 4;
            this.labelFromNum.Text = "&Начален номер";
            // 
            // numericUpDownStart
            // 
            this.numericUpDownStart.Location = new System.Drawing.Point(47, 146);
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
            this.dateTimePickerEnd.Location = new System.Drawing.Point(153, 196);
            this.dateTimePickerEnd.Name = "dateTimePickerEnd";
            this.dateTimePickerEnd.Size = new System.Drawing.Size(100, 20);
            this.dateTimePickerEnd.TabIndex = 0;
            // 
            // dateTimePickerStart
            // 
            this.dateTimePickerStart.CustomFormat = "dd.MM.yyyy";
            this.dateTimePickerStart.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateTimePickerStart.Location = new System.Drawing.Point(47, 196);
            this.dateTimePickerStart.Name = "dateTimePickerStart";
            this.dateTimePickerStart.Size = new System.Drawing.Size(100, 20);
            this.dateTimePickerStart.TabIndex = 10;
            // 
            // labelToDate
            // 
            this.labelToDate.AutoSize = true;
            this.labelToDate.Location = new System.Drawing.Point(150, 180);
            this.labelToDate.Name = "labelToDate";
            this.labelToDate.Size = new System.Drawing.Size(70, 13);
            this.labelToDate.TabIndex = 11;
            this.labelToDate.Text = "Крайна дата";
            // 
            // labelFromDate
            // 
            this.labelFromDate.AutoSize = true;
            this.labelFromDate.Location = new System.Drawing.Point(44, 180);
            this.labelFromDate.Name = "labelFromDate";
            this.labelFromDate.Size = new System.Drawing.Size(76, 13);
            this.labelFromDate.TabIndex = 9;
            this.labelFromDate.Text = "Н&ачална дата";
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
            this.groupBoxRange.Location = new System.Drawing.Point(12, 12);
            this.groupBoxRange.Name = "groupBoxRange";
            this.groupBoxRange.Size = new System.Drawing.Size(295, 244);
            this.groupBoxRange.TabIndex = 0;
            this.groupBoxRange.TabStop = false;
            this.groupBoxRange.Text = "&Диапазон";
            // 
            // groupBoxOutput
            // 
            this.groupBoxOutput.Controls.Add(this.checkBoxBriefEJ);
            this.groupBoxOutput.Controls.Add(this.radioButtonUSB);
            this.groupBoxOutput.Controls.Add(this.radioButtonSD);
            this.groupBoxOutput.Controls.Add(this.checkBoxCSV);
            this.groupBoxOutput.Controls.Add(this.radioButtonFile);
            this.groupBoxOutput.Controls.Add(this.radioButtonPrint);
            this.groupBoxOutput.Location = new System.Drawing.Point(12, 262);
            this.groupBoxOutput.Name = "groupBoxOutput";
            this.groupBoxOutput.Size = new System.Drawing.Size(295, 173);
            this.groupBoxOutput.TabIndex = 1;
            this.groupBoxOutput.TabStop = false;
            this.groupBoxOutput.Text = "&Извеждане на резултата";
            // 
            // checkBoxBriefEJ
            // 
            this.checkBoxBriefEJ.AutoSize = true;
            this.checkBoxBriefEJ.Location = new System.Drawing.Point(152, 55);
            this.checkBoxBriefEJ.Name = "checkBoxBriefEJ";
            this.checkBoxBriefEJ.Size = new System.Drawing.Size(137, 17);
            this.checkBoxBriefEJ.TabIndex = 5;
            this.checkBoxBriefEJ.Text = "Оптимизиран формат";
            this.checkBoxBriefEJ.UseVisualStyleBackColor = true;
            this.checkBoxBriefEJ.CheckedChanged += new System.EventHandler(this.checkBoxBriefEJ_CheckedChanged);
            // 
            // radioButtonUSB
            // 
            this.radioButtonUSB.AutoSize = true;
            this.radioButtonUSB.Location = new System.Drawing.Point(28, 101);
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
            this.radioButtonSD.Location = new System.Drawing.Point(28, 78);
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
            this.radioButtonFile.Location = new System.Drawing.Point(28, 55);
            this.radioButtonFile.Name = "radioButtonFile";
            this.radioButtonFile.Size = new System.Drawing.Size(107, 17);
            this.radioButtonFile.TabIndex = 1;
            this.radioButtonFile.TabStop = true;
            this.radioButtonFile.Text = "Запис във файл";
            this.radioButtonFile.UseVisualStyleBackColor = true;
            this.radioButtonFile.CheckedChanged += new System.EventHandler(this.radioButtonFile_CheckedChanged);
            // 
            // radioButtonPrint
            // 
            this.radioButtonPrint.AutoSize = true;
            this.radioButtonPrint.Location = new System.Drawing.Point(28, 32);
            this.radioButtonPrint.Name = "radioButtonPrint";
            this.radioButtonPrint.Size = new System.Drawing.Size(90, 17);
            this.radioButtonPrint.TabIndex = 0;
            this.radioButtonPrint.TabStop = true;
            this.radioButtonPrint.Text = "Отпечатване";
            this.radioButtonPrint.UseVisualStyleBackColor = true;
            this.radioButtonPrint.CheckedChanged += new System.EventHandler(this.radioButtonPrint_CheckedChanged);
            // 
            // groupBoxRcpt
            // 
            this.groupBoxRcpt.Controls.Add(this.checkBoxRcptPO);
            this.groupBoxRcpt.Controls.Add(this.checkBoxRcptRA);
            this.groupBoxRcpt.Controls.Add(this.checkBoxRcptCreditNote);
            this.groupBoxRcpt.Controls.Add(this.checkBoxRcptStorno);
            this.groupBoxRcpt.Controls.Add(this.checkBoxRepDupl);
            this.groupBoxRcpt.Controls.Add(this.checkBoxRcptInvoice);
            this.groupBoxRcpt.Controls.Add(this.checkBoxRcptFiscal);
            this.groupBoxRcpt.Location = new System.Drawing.Point(313, 12);
            this.groupBoxRcpt.Name = "groupBoxRcpt";
            this.groupBoxRcpt.Size = new System.Drawing.Size(214, 244);
            this.groupBoxRcpt.TabIndex = 2;
            this.groupBoxRcpt.TabStop = false;
            this.groupBoxRcpt.Text = "Включени видове &бележки";
            // 
            // checkBoxRcptPO
            // 
            this.checkBoxRcptPO.AutoSize = true;
            this.checkBoxRcptPO.Location = new System.Drawing.Point(28, 146);
            this.checkBoxRcptPO.Name = "checkBoxRcptPO";
            this.checkBoxRcptPO.Size = new System.Drawing.Size(155, 17);
            this.checkBoxRcptPO.TabIndex = 5;
            this.checkBoxRcptPO.Text = "Служебно изведени суми";
            this.checkBoxRcptPO.UseVisualStyleBackColor = true;
            // 
            // checkBoxRcptRA
            // 
            this.checkBoxRcptRA.AutoSize = true;
            this.checkBoxRcptRA.Location = new System.Drawing.Point(28, 123);
            this.checkBoxRcptRA.Name = "checkBoxRcptRA";
            this.checkBoxRcptRA.Size = new System.Drawing.Size(156, 17);
            this.checkBoxRcptRA.TabIndex = 4;
            this.checkBoxRcptRA.Text = "Служебно въведени суми";
            this.checkBoxRcptRA.UseVisualStyleBackColor = true;
            // 
            // checkBoxRcptCreditNote
            // 
            this.checkBoxRcptCreditNote.AutoSize = true;
            this.checkBoxRcptCreditNote.Location = new System.Drawing.Point(28, 100);
            this.checkBoxRcptCreditNote.Name = "checkBoxRcptCreditNote";
            this.checkBoxRcptCreditNote.Size = new System.Drawing.Size(124, 17);
            this.checkBoxRcptCreditNote.TabIndex = 3;
            this.checkBoxRcptCreditNote.Text = "Кредитни известия";
            this.checkBoxRcptCreditNote.UseVisualStyleBackColor = true;
            // 
            // checkBoxRcptStorno
            // 
            this.checkBoxRcptStorno.AutoSize = true;
            this.checkBoxRcptStorno.Location = new System.Drawing.Point(28, 77);
            this.checkBoxRcptStorno.Name = "checkBoxRcptStorno";
            this.checkBoxRcptStorno.Size = new System.Drawing.Size(101, 17);
            this.checkBoxRcptStorno.TabIndex = 2;
            this.checkBoxRcptStorno.Text = "Сторно бонове";
            this.checkBoxRcptStorno.UseVisualStyleBackColor = true;
            // 
            // checkBoxRepDupl
            // 
            this.checkBoxRepDupl.AutoSize = true;
            this.checkBoxRepDupl.Location = new System.Drawing.Point(28, 169);
            this.checkBoxRepDupl.Name = "checkBoxRepDupl";
            this.checkBoxRepDupl.Size = new System.Drawing.Size(81, 17);
            this.checkBoxRepDupl.TabIndex = 0;
            this.checkBoxRepDupl.Text = "Дубликати";
            this.checkBoxRepDupl.UseVisualStyleBackColor = true;
            // 
            // checkBoxRcptInvoice
            // 
            this.checkBoxRcptInvoice.AutoSize = true;
            this.checkBoxRcptInvoice.Location = new System.Drawing.Point(28, 54);
            this.checkBoxRcptInvoice.Name = "checkBoxRcptInvoice";
            this.checkBoxRcptInvoice.Size = new System.Drawing.Size(71, 17);
            this.checkBoxRcptInvoice.TabIndex = 1;
            this.checkBoxRcptInvoice.Text = "Фактури";
            this.checkBoxRcptInvoice.UseVisualStyleBackColor = true;
            // 
            // checkBoxRcptFiscal
            // 
            this.checkBoxRcptFiscal.AutoSize = true;
            this.checkBoxRcptFiscal.Location = new System.Drawing.Point(28, 31);
            this.checkBoxRcptFiscal.Name = "checkBoxRcptFiscal";
            this.checkBoxRcptFiscal.Size = new System.Drawing.Size(118, 17);
            this.checkBoxRcptFiscal.TabIndex = 0;
            this.checkBoxRcptFiscal.Text = "Фискални бонове";
            this.checkBoxRcptFiscal.UseVisualStyleBackColor = true;
            // 
            // groupBoxRep
            // 
            this.groupBoxRep.Controls.Add(this.checkBoxAnyReceipt);
            this.groupBoxRep.Controls.Add(this.checkBoxRepFM);
            this.groupBoxRep.Controls.Add(this.checkBoxRepOther);
            this.groupBoxRep.Controls.Add(this.checkBoxRepX);
            this.groupBoxRep.Controls.Add(this.checkBoxRepZ);
            this.groupBoxRep.Location = new System.Drawing.Point(533, 12);
            this.groupBoxRep.Name = "groupBoxRep";
            this.groupBoxRep.Size = new System.Drawing.Size(214, 244);
            this.groupBoxRep.TabIndex = 3;
            this.groupBoxRep.TabStop = false;
            this.groupBoxRep.Text = "Включени видове &отчети";
            // 
            // checkBoxAnyReceipt
            // 
            this.checkBoxAnyReceipt.AutoSize = true;
            this.checkBoxAnyReceipt.Location = new System.Drawing.Point(28, 169);
            this.checkBoxAnyReceipt.Name = "checkBoxAnyReceipt";
            this.checkBoxAnyReceipt.Size = new System.Drawing.Size(146, 17);
            this.checkBoxAnyReceipt.TabIndex = 5;
            this.checkBoxAnyReceipt.Text = "&Всички бонове и отчети";
            this.checkBoxAnyReceipt.UseVisualStyleBackColor = true;
            // 
            // checkBoxRepFM
            // 
            this.checkBoxRepFM.AutoSize = true;
            this.checkBoxRepFM.Location = new System.Drawing.Point(28, 100);
            this.checkBoxRepFM.Name = "checkBoxRepFM";
            this.checkBoxRepFM.Size = new System.Drawing.Size(98, 17);
            this.checkBoxRepFM.TabIndex = 4;
            this.checkBoxRepFM.Text = "Отчети на ФП";
            this.checkBoxRepFM.UseVisualStyleBackColor = true;
            // 
            // checkBoxRepOther
            // 
            this.checkBoxRepOther.AutoSize = true;
            this.checkBoxRepOther.Location = new System.Drawing.Point(28, 77);
            this.checkBoxRepOther.Name = "checkBoxRepOther";
            this.checkBoxRepOther.Size = new System.Drawing.Size(93, 17);
            this.checkBoxRepOther.TabIndex = 3;
            this.checkBoxRepOther.Text = "Други отчети";
            this.checkBoxRepOther.UseVisualStyleBackColor = true;
            // 
            // checkBoxRepX
            // 
            this.checkBoxRepX.AutoSize = true;
            this.checkBoxRepX.Location = new System.Drawing.Point(28, 54);
            this.checkBoxRepX.Name = "checkBoxRepX";
            this.checkBoxRepX.Size = new System.Drawing.Size(146, 17);
            this.checkBoxRepX.TabIndex = 2;
            this.checkBoxRepX.Text = "X отчети (без нулиране)";
            this.checkBoxRepX.UseVisualStyleBackColor = true;
            // 
            // checkBoxRepZ
            // 
            this.checkBoxRepZ.AutoSize = true;
            this.checkBoxRepZ.Location = new System.Drawing.Point(28, 31);
            this.checkBoxRepZ.Name = "checkBoxRepZ";
            this.checkBoxRepZ.Size = new System.Drawing.Size(134, 17);
            this.checkBoxRepZ.TabIndex = 1;
            this.checkBoxRepZ.Text = "Z отчети (с нулиране)";
            this.checkBoxRepZ.UseVisualStyleBackColor = true;
            // 
            // convertComboBox
            // 
            this.convertComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.convertComboBox.FormattingEnabled = true;
            this.convertComboBox.Items.AddRange(new object[] {
            "Без изменение",
            "Текстов файл",
            "XML файл"});
            this.convertComboBox.Location = new System.Drawing.Point(315, 411);
            this.convertComboBox.Name = "convertComboBox";
            this.convertComboBox.Size = new System.Drawing.Size(153, 21);
            this.convertComboBox.TabIndex = 6;
            // 
            // convertLabel
            // 
            this.convertLabel.AutoSize = true;
            this.convertLabel.Location = new System.Drawing.Point(313, 395);
            this.convertLabel.Name = "convertLabel";
            this.convertLabel.Size = new System.Drawing.Size(86, 13);
            this.convertLabel.TabIndex = 7;
            this.convertLabel.Text = "&Преобразуване";
            // 
            // FormGetEJ
            // 
            this.AcceptButton = this.buttonPrint;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(758, 448);
            this.Controls.Add(this.convertLabel);
            this.Controls.Add(this.convertComboBox);
            this.Controls.Add(this.groupBoxRep);
            this.Controls.Add(this.groupBoxRcpt);
            this.Controls.Add(this.groupBoxOutput);
            this.Controls.Add(this.groupBoxRange);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonPrint);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FormGetEJ";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Отчет на КЛЕН";
            this.Shown += new System.EventHandler(this.FormGetEJ_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownStart)).EndInit();
            this.groupBoxRange.ResumeLayout(false);
            this.groupBoxRange.PerformLayout();
            this.groupBoxOutput.ResumeLayout(false);
            this.groupBoxOutput.PerformLayout();
            this.groupBoxRcpt.ResumeLayout(false);
            this.groupBoxRcpt.PerformLayout();
            this.groupBoxRep.ResumeLayout(false);
            this.groupBoxRep.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.CheckBox checkBoxCSV;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.Button buttonPrint;
        public System.Windows.Forms.RadioButton radioButtonReport;
        public System.Windows.Forms.SaveFileDialog saveFileDialog1;
        public System.Windows.Forms.RadioButton radioButtonReceipt;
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
        public System.Windows.Forms.RadioButton radioButtonPrint;
        private System.Windows.Forms.GroupBox groupBoxRcpt;
        private System.Windows.Forms.CheckBox checkBoxRcptPO;
        private System.Windows.Forms.CheckBox checkBoxRcptRA;
        private System.Windows.Forms.CheckBox checkBoxRcptCreditNote;
        private System.Windows.Forms.CheckBox checkBoxRcptStorno;
        private System.Windows.Forms.CheckBox checkBoxRcptInvoice;
        private System.Windows.Forms.CheckBox checkBoxRcptFiscal;
        private System.Windows.Forms.GroupBox groupBoxRep;
        private System.Windows.Forms.CheckBox checkBoxRepFM;
        private System.Windows.Forms.CheckBox checkBoxRepOther;
        private System.Windows.Forms.CheckBox checkBoxRepX;
        private System.Windows.Forms.CheckBox checkBoxRepZ;
        private System.Windows.Forms.CheckBox checkBoxRepDupl;
        private System.Windows.Forms.CheckBox checkBoxBriefEJ;
        private System.Windows.Forms.CheckBox checkBoxAnyReceipt;
        private System.Windows.Forms.Label convertLabel;
        public System.Windows.Forms.ComboBox convertComboBox;
    }
}
