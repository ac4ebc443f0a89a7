/*
 * Runs the X and Z report buttons of the main window, fills the options dialog, and checks the
 * printed lines, the messages and the totals left on the device. Report answers the options
 * dialog, then a message box, and returns the console lines captured meanwhile.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FPUser;
using Tremol;
using Xunit;

namespace FPUser.Tests
{
    /// <summary>
    /// Daily X and Z reports with their options dialog.
    /// </summary>
    public class ReportTests
    {
        /// <summary>
        /// Answers the options dialog with OK and returns what was printed.
        /// </summary>
        static string[] Report(UI ui, string text, Action<rapo_options> options)
        {
            // Handlers are queued in order: first the options dialog, matched by a property grid
            // showing rapo_options, then OnMessage for the result message. Run fails if either
            // dialog never opens.
            return PageTests.Output(() => ui.When(f => f.Controls.OfType<PropertyGrid>().Any(g => g.SelectedObject is rapo_options), f =>
            {
                options((rapo_options)f.Controls.OfType<PropertyGrid>().Single().SelectedObject);
                f.AcceptButton.PerformClick();
            }).OnMessage().Click(text));
        }

        [Fact]
        public void X_report_prints_and_changes_no_total()
        {
            using (UI ui = new UI())
            {
                string[] printed = Report(ui, "X отчет", o => { o.print_cash_availability = _bool_bg.ДА; o.note = "Смяна 1"; });
                Assert.Equal("printer: X ОТЧЕТ", printed[0]);
                Assert.Contains("printer: ОБЩО 72.00", printed);
                Assert.Contains("printer: КАСОВА НАЛИЧНОСТ 72.00", printed);
                Assert.Equal("printer: Смяна 1", printed.Last());
                Assert.Equal("Готово.", ui.Messages.Single());
                // Article 1's turnover stays 12, so an X report leaves the totals as they were.
                Assert.Equal(12m, ui.fp.GetArticleInfo(1).Turnover);
            }
        }

        [Fact]
        public void Z_report_zeroes_the_totals_and_stamps_its_number_that_the_journal_finds()
        {
            using (UI ui = new UI("ecr"))
            {
                Assert.Equal("printer: Z ОТЧЕТ № 0004", Report(ui, "Z отчет", o => { })[0]);
                // After the Z report, article 1 shows zero turnover and sales, report number 4 and
                // today's date.
                ui.Page<pg_item_2>("Артикули", (p, f) => Assert.Equal(new object[] { 0m, 0m, 4, DateTime.Today }, new object[] { p.turnover, p.sales, p.z_num, p.z_date.Date }));
                ui.Page<pg_subgroup_2>("Департаменти", (p, f) => Assert.Equal(new object[] { 0m, 4 }, new object[] { p.turnover, p.z_num }));
                string[] journal = PageTests.Output(() => ui.fp.SendCommand(true, "|j1;X;@;B;Z;0004;0004"));
                Assert.Equal("printer: Z ОТЧЕТ № 0004", journal[0]);
            }
        }

        [Fact]
        public void Wrong_password_shows_the_device_error_and_cancel_sends_nothing()
        {
            using (UI ui = new UI())
            {
                // A wrong password prints nothing, and the message handler receives device error 3
                // instead of "Готово.".
                Assert.Empty(Report(ui, "Z отчет", o => o.pwd = "9"));
                Assert.Equal(new FPException(3).Message, ui.Messages.Single());
                Assert.Equal(12m, ui.fp.GetArticleInfo(1).Turnover);
                // The cancel handler matches any dialog with a property grid. No message handler
                // is queued, so a message box would fail the test.
                ui.When(f => f.Controls.OfType<PropertyGrid>().Any(), f => f.CancelButton.PerformClick()).Click("Z отчет");
                Assert.Equal(12m, ui.fp.GetArticleInfo(1).Turnover);
                Assert.Single(ui.Messages);
            }
        }
    }
}
