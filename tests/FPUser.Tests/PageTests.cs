/*
 * Opens one page at a time through the main window's buttons, changes its properties, and presses
 * the page form's read and write buttons. The results are checked by opening the page again, by
 * raw commands through ui.fp, or through the messages shown. Output captures console text during
 * an action, where printed lines appear with a "printer: " prefix.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FPUser;
using Tremol;
using Xunit;

namespace FPUser.Tests
{
    /// <summary>
    /// The single pages as the main window opens them in FormPG, on the device stand-in.
    /// </summary>
    public class PageTests
    {
        /// <summary>
        /// What the device printed or wrote to its disks while the action ran.
        /// </summary>
        public static string[] Output(Action action)
        {
            // The old writer is put back in the finally block, so a failing action cannot leave
            // the console redirected for later tests.
            TextWriter old = Console.Out;
            StringWriter w = new StringWriter();
            Console.SetOut(w);
            try { action(); }
            finally { Console.SetOut(old); }
            // Blank lines are dropped. On Windows, "a\r\n\r\nb\r\n" gives two entries, "a" and
            // "b".
            return w.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
        }

        [Fact]
        public void Clock_page_sets_the_typed_date_and_time()
        {
            using (UI ui = new UI())
            {
                DateTime t = new DateTime(2025, 3, 4, 10, 20, 30);
                ui.Page<pg_time>("Дата и час", (p, f) =>
                {
                    // The page opens on the current clock, so the test checks only that the date
                    // is close to now.
                    Assert.True(Math.Abs((p.date - DateTime.Now).TotalMinutes) < 1);
                    Assert.Equal(_bool_bg.ДА, p.auto_time);
                    p.date = t;
                    p.time = "10:20:30";
                    f.buttonSet.PerformClick();
                });
                // Five seconds of tolerance allow for the device clock running on between the
                // write and the second read.
                ui.Page<pg_time>("Дата и час", (p, f) => Assert.True(Math.Abs((p.date - t).TotalSeconds) < 5));
            }
        }

        [Fact]
        public void Vat_page_writes_rates_after_the_confirmation_and_refuses_a_wrong_one()
        {
            using (UI ui = new UI())
            {
                // OnMessage is queued because the write shows a message box that must be answered
                // OK before the rates are sent. Run fails if that box never opens.
                ui.OnMessage().Page<pg_vat_rate>("Данъчни групи", (p, f) =>
                {
                    Assert.Equal(new[] { "20", "9", "0", "" }, new[] { p.rate_1, p.rate_2, p.rate_3, p.rate_4 });
                    // A comma is accepted as the decimal separator; the value comes back as "9.50"
                    // below.
                    p.rate_2 = "9,5";
                    p.rate_3 = "";
                    p.rate_4 = "7";
                    f.buttonSet.PerformClick();
                });
                // The device reports an emptied group as "-1.00%", and the page shows it as an
                // empty string when it is read again.
                Assert.Equal("-1.00%", ui.fp.SendCommandGetArray("b")[2]);
                ui.OnMessage().Page<pg_vat_rate>("Данъчни групи", (p, f) =>
                {
                    Assert.Equal(new[] { "20", "9.50", "", "7" }, new[] { p.rate_1, p.rate_2, p.rate_3, p.rate_4 });
                    // A value that does not parse shows a message naming it, and rate 1 stays
                    // "20.00%" on the device.
                    p.rate_1 = "abc";
                    f.buttonSet.PerformClick();
                });
                Assert.Equal("Невалидна стойност: abc", ui.Messages.Last());
                Assert.Equal("20.00%", ui.fp.SendCommandGetArray("b")[0]);
            }
        }

        [Fact]
        public void Operator_page_writes_name_and_password()
        {
            using (UI ui = new UI())
            {
                // The page opens on operator 1; setting _number to 3 sends the write to operator
                // 3.
                ui.Page<pg_oper>("Оператори", (p, f) =>
                {
                    Assert.Equal("Оператор 1", p.name);
                    p._number = "3";
                    p.name = "Иван";
                    p.password = "1234";
                    f.buttonSet.PerformClick();
                });
                ui.Page<pg_oper>("Оператори", (p, f) =>
                {
                    // The page is switched to operator 3 and read with the read button before its
                    // fields are checked.
                    p._number = "3";
                    f.buttonRead.PerformClick();
                    Assert.Equal("Иван", p.name);
                    Assert.Equal("1234", p.password);
                });
            }
        }

        [Fact]
        public void Display_page_sends_both_lines_without_reading()
        {
            using (UI ui = new UI())
                ui.Page<pg_ext_display>("Външен дисплей", (p, f) =>
                {
                    // line1 is null on open because this page is not filled from the device.
                    Assert.Null(p.line1);
                    p.line1 = "Добре дошли";
                    p.line2 = "";
                    f.buttonSet.PerformClick();
                });
        }

        /// <summary>
        /// The reply is split on fixed widths, so a ';' inside a name stays in it.
        /// </summary>
        [Fact]
        public void Client_page_writes_a_record_and_reads_it_back()
        {
            using (UI ui = new UI())
            {
                ui.Page<pg_client>("Клиенти", (p, f) =>
                {
                    Assert.Equal("", p.name);
                    p._number = "12";
                    p.name = "Фирма; ООД";
                    p.person = "Петров";
                    p.vat = "BG201234567";
                    // The identifier type is the third value in UIC_Converter's list, and it is
                    // compared last in the read-back order below.
                    p.uic_type = UIC_Converter.Values[2];
                    p.uic = "1234567890";
                    p.address = "София";
                    f.buttonSet.PerformClick();
                });
                ui.Page<pg_client>("Клиенти", (p, f) =>
                {
                    p._number = "12";
                    f.buttonRead.PerformClick();
                    Assert.Equal(new[] { "Фирма; ООД", "Петров", "BG201234567", "1234567890", "София", UIC_Converter.Values[2] },
                                 new[] { p.name, p.person, p.vat, p.uic, p.address, p.uic_type });
                });
            }
        }

        [Fact]
        public void Direct_command_shows_the_reply_or_the_device_error_and_write_prints_the_diagnostic()
        {
            using (UI ui = new UI())
            {
                // No OnMessage handler is queued, so a device error must appear in the output
                // field and not in a message box. pump fails the test on any unexpected dialog.
                string[] printed = Output(() => ui.Page<pg_direct>("Директна команда", (p, f) =>
                {
                    p.input = "u01";
                    f.buttonRead.PerformClick();
                    Assert.Equal("01;Оператор 1;0", p.output);
                    p.input = "W";
                    f.buttonRead.PerformClick();
                    Assert.Equal(new FPException(1).Message, p.output);
                    // The write button sends the diagnostic print, whose first captured line is
                    // checked after the page closes.
                    f.buttonSet.PerformClick();
                }));
                Assert.Equal("printer: ДИАГНОСТИКА", printed[0]);
            }
        }

        [Fact]
        public void Invoice_page_writes_a_range_and_leaves_the_device_on_a_blank_or_reversed_one()
        {
            using (UI ui = new UI())
            {
                // Three writes run in one page visit, and only the first range is valid.
                ui.OnMessage().Page<pg_invoice>("Номера на фактури", (p, f) =>
                {
                    Assert.Equal("0000000001", p.inv_start);
                    p.inv_start = "100";
                    p.inv_end = "200";
                    f.buttonSet.PerformClick();
                    p.inv_start = "300";
                    p.inv_end = "";
                    f.buttonSet.PerformClick();
                    p.inv_end = "250";
                    f.buttonSet.PerformClick();
                });
                // The blank end and the reversed range together produce exactly one message, the
                // text of device error 2.
                Assert.Equal(new FPException(2).Message, ui.Messages.Single());
                // The device still holds the 100–200 range, with each number padded to ten digits.
                Assert.Equal(new[] { "0000000100", "0000000200" }, ui.fp.SendCommandGetArray("p"));
            }
        }

        [Fact]
        public void Tax_authority_page_shows_the_last_sent_and_first_unsent_receipt_with_no_write()
        {
            using (UI ui = new UI())
                ui.Page<pg_nap>("Връзка с НАП", (p, f) =>
                {
                    Assert.False(f.buttonSet.Visible);
                    Assert.Equal("16", p.no1);
                    Assert.Equal("18", p.no2);
                    // The expected time is today at 08:00, in the page's dd-MM-yyyy HH:mm format.
                    Assert.Equal(DateTime.Today.AddHours(8).ToString("dd-MM-yyyy HH:mm"), p.text2);
                    Assert.Equal("Няма връзка със сървъра", p.note2);
                });
        }
    }
}
