/*
 * Drives the journal report dialog end to end: each test sets the dialog's range and kind options,
 * accepts it and checks what reaches the saved file, the device output or the message list. Report
 * wraps the common path. It makes a fresh temp file name with the requested extension, sets up and
 * accepts the dialog, then reads the saved file back in code page 1251 and deletes it. Numbers
 * chooses a by-number range and fills its start and end. Expected numbers, kinds and days follow
 * the seeded journal in the class comment, with days counted back from today.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using FPUser;
using Xunit;

namespace FPUser.Tests
{
    /// <summary>
    /// The journal report as the main window sends what FormGetEJ builds. The device's seeded
    /// journal: 1 fiscal, 2 invoice, 3 storno, 4 service in, 5 X, 6 Z 1 (three days ago);
    /// 7 fiscal, 8 credit note, 9 service out, 10 duplicate, 11 other report, 12 fiscal memory
    /// report, 13 Z 2; 14 and 15 fiscal, 16 invoice, 17 Z 3 (yesterday); 18 fiscal (today).
    /// </summary>
    public class JournalTests
    {
        static readonly Encoding cp1251 = Encoding.GetEncoding(1251);

        /// <summary>
        /// Sets up the report form, saves to a new file and returns its lines.
        /// </summary>
        static string[] Report(UI ui, Action<FormGetEJ> setup, string ext = ".txt")
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ext);
            ui.OnMessage().OnFile(file).On<FormGetEJ>(f =>
            {
                setup(f);
                f.AcceptButton.PerformClick();
            }).Click("Отчет на КЛЕН");
            string[] lines = File.ReadAllLines(file, cp1251);
            // The file is deleted before returning, so a test can call Report several times and
            // each call gets its own new name.
            File.Delete(file);
            return lines;
        }

        static void Numbers(FormGetEJ f, RadioButton by, int from, int to)
        {
            by.Checked = true;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and Maximum,
            // so from and to must fit the dialog's limits.
            f.numericUpDownStart.Value = from;
            f.numericUpDownEnd.Value = to;
        }

        [Fact]
        public void Report_by_receipt_numbers_writes_the_ticked_kinds_as_text()
        {
            using (UI ui = new UI())
            {
                string[] lines = Report(ui, f =>
                {
                    Numbers(f, f.radioButtonReceipt, 1, 10);
                    UI.Check(f, "checkBoxRcptInvoice");
                    UI.Check(f, "checkBoxRepDupl");
                    UI.Check(f, "checkBoxRepZ", false);
                });
                // Fiscal receipts 1 and 7 appear without being ticked, and Z report 6 is left out.
                // With invoices and duplicates added, numbers 1 to 10 therefore give only 1, 2, 7
                // and 10; storno 3, service 4 and 9, X 5 and credit note 8 are dropped.
                Assert.Equal(new[] { "ФИСКАЛЕН БОН № 000001", "ФАКТУРА № 000002", "ФИСКАЛЕН БОН № 000007", "ДУБЛИКАТ № 000010" },
                             lines.Where(l => l.Contains("№")));
                // The third line is the total of receipt 1, which comes first.
                Assert.Equal("ОБЩА СУМА 1.25", lines[2]);
            }
        }

        [Fact]
        public void Report_by_Z_numbers_in_CSV_writes_a_line_a_receipt()
        {
            using (UI ui = new UI())
            {
                string[] lines = Report(ui, f =>
                {
                    Numbers(f, f.radioButtonReport, 2, 2);
                    f.checkBoxCSV.Checked = true;
                }, ".csv");
                string day = DateTime.Today.AddDays(-2).ToString("dd.MM.yyyy");
                // Z 2 closes the documents after Z 1 (6), that is 7 to 13, on the day between
                // three days ago and yesterday. The CSV has a line only for fiscal receipt 7 and
                // credit note 8, at 09:00 and 09:30.
                Assert.Equal(new[] { "7," + day + " 09:00:00,ФИСКАЛЕН БОН,8.75", "8," + day + " 09:30:00,КРЕДИТНО ИЗВЕСТИЕ,10.00" }, lines);
            }
        }

        [Fact]
        public void Report_by_dates_and_for_the_whole_period()
        {
            using (UI ui = new UI())
            {
                string[] lines = Report(ui, f =>
                {
                    f.radioButtonDate.Checked = true;
                    f.dateTimePickerStart.Value = f.dateTimePickerEnd.Value = DateTime.Today.AddDays(-3);
                    UI.Check(f, "checkBoxRcptFiscal", false);
                    UI.Check(f, "checkBoxRepX");
                });
                // Three days ago holds documents 1 to 6. With fiscal receipts unticked and X
                // ticked, only X 5 and Z 6 remain, so Z reports are included by default.
                Assert.Equal(new[] { "X ОТЧЕТ № 000005", "Z ОТЧЕТ № 000006" }, lines.Where(l => l.Contains("№")));
                lines = Report(ui, f =>
                {
                    f.radioButtonAll.Checked = true;
                    UI.Check(f, "checkBoxAnyReceipt");
                });
                // The whole period with every receipt kind gives one numbered line for each of the
                // 18 seeded documents.
                Assert.Equal(18, lines.Count(l => l.Contains("№")));
            }
        }

        [Fact]
        public void Brief_report_is_saved_as_it_comes_or_converted_to_text_or_XML()
        {
            using (UI ui = new UI())
            {
                Action<FormGetEJ, int> brief = (f, convert) =>
                {
                    Numbers(f, f.radioButtonReceipt, 14, 15);
                    UI.Check(f, "checkBoxBriefEJ");
                    f.convertComboBox.SelectedIndex = convert;
                };
                DateTime day = DateTime.Today.AddDays(-1).AddHours(9);
                // Index 0 keeps the brief reply as it comes, one number;ddMMyyHHmmss;kind;total
                // line per receipt, for 14 and 15 yesterday at 09:00 and 09:30.
                Assert.Equal(new[] { "14;" + day.ToString("ddMMyyHHmmss") + ";0;17.50", "15;" + day.AddMinutes(30).ToString("ddMMyyHHmmss") + ";0;18.75" },
                             Report(ui, f => brief(f, 0)));
                // Index 1 gives fixed-width text. Number 14 is right-aligned in 6 places ("
                // 14"), kind 0 in 2 (" 0"), and total 17.50 in 12, which with the separating space
                // gives 8 spaces before it.
                Assert.Equal("    14 " + day.ToString("dd.MM.yyyy HH:mm:ss") + "  0        17.50", Report(ui, f => brief(f, 1))[0]);
                // Index 2 gives XML with one doc element per receipt under the root, carrying
                // number and total as attributes.
                XElement xml = XElement.Parse(string.Join("\n", Report(ui, f => brief(f, 2), ".xml")));
                Assert.Equal(new[] { "14", "15" }, xml.Elements("doc").Select(d => (string)d.Attribute("number")));
                Assert.Equal("18.75", (string)xml.Elements("doc").Last().Attribute("total"));
            }
        }

        [Fact]
        public void Print_USB_and_SD_outputs_reach_the_device()
        {
            foreach (string kind in new[] { "fp", "ecr" })
                using (UI ui = new UI(kind))
                    foreach (string output in new[] { "radioButtonPrint", "radioButtonUSB", "radioButtonSD" })
                    {
                        string[] lines = PageTests.Output(() => ui.OnMessage().On<FormGetEJ>(f =>
                        {
                            Numbers(f, f.radioButtonReceipt, 1, 1);
                            UI.Check(f, output);
                            f.AcceptButton.PerformClick();
                        }).Click("Отчет на КЛЕН"));
                        Assert.Equal("Готово.", ui.Messages.Last());
                        // All three outputs send receipt 1 for both device kinds; the first
                        // captured line says where it went: printer, usb or sd.
                        Assert.Equal(output == "radioButtonPrint" ? "printer: ФИСКАЛЕН БОН № 000001" : output == "radioButtonUSB" ? "usb: ФИСКАЛЕН БОН № 000001" : "sd: ФИСКАЛЕН БОН № 000001",
                                     lines[0]);
                    }
        }

        [Fact]
        public void Old_journal_hides_the_brief_format_and_a_cancelled_save_sends_nothing()
        {
            using (UI ui = new UI("old"))
            {
                string[] lines = PageTests.Output(() => ui.OnFile(null).On<FormGetEJ>(f =>
                {
                    // The "old" kind hides the brief format option.
                    Assert.False(f.Controls.Find("checkBoxBriefEJ", true).Single().Visible);
                    f.AcceptButton.PerformClick();
                    // A save dialog given no file leaves DialogResult at None, so the form stays
                    // open, and nothing is sent or reported, as the two asserts below confirm.
                    Assert.Equal(DialogResult.None, f.DialogResult);
                }).Click("Отчет на КЛЕН"));
                Assert.Empty(lines);
                Assert.Empty(ui.Messages);
            }
        }
    }
}
