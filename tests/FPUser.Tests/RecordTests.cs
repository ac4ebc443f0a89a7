/*
 * Writes and reads back payments, articles and departments on both device kinds, "fp" and "ecr",
 * each through its own page class. The tests open a page through the main window, choose the
 * record with _number, write with the form's set button, and confirm by reading, reopening or
 * querying ui.fp. Device errors reach ui.Messages through OnMessage, and a test that queues no
 * such handler fails on any message box. Two tests also build a page object without a form and
 * call program() to write directly.
 */
using System;
using System.Linq;
using FPUser;
using Tremol;
using Xunit;

namespace FPUser.Tests
{
    /// <summary>
    /// Payments, articles and departments, each in the page for the connected device's kind.
    /// </summary>
    public class RecordTests
    {
        [Fact]
        public void Printer_payment_page_writes_name_rate_and_code()
        {
            using (UI ui = new UI("fp"))
            {
                ui.OnMessage().Page<pg_payment>("Видове плащания", (p, f) =>
                {
                    // On open the page shows the first payment: name "Чек", no rate, and code Чек.
                    Assert.Equal(new object[] { "Чек", null, _pay_code.Чек }, new object[] { p.name, p.rate, p.code });
                    p._number = "4";
                    f.buttonRead.PerformClick();
                    Assert.Equal(new object[] { "Валута", 1.95583m, null }, new object[] { p.name, p.rate, p.code });
                    // Writing payment 4 back unchanged keeps its code null after the next read.
                    f.buttonSet.PerformClick();
                    f.buttonRead.PerformClick();
                    Assert.Null(p.code);
                    p.name = "Евро";
                    p.rate = 2.5m;
                    p.code = _pay_code.Банка;
                    f.buttonSet.PerformClick();
                    // Writing payment 5 fails with device error 2, the only message in this test.
                    p._number = "5";
                    f.buttonSet.PerformClick();
                });
                Assert.Equal(new FPException(2).Message, ui.Messages.Single());
                ui.Page<pg_payment>("Видове плащания", (p, f) =>
                {
                    p._number = "4";
                    f.buttonRead.PerformClick();
                    Assert.Equal(new object[] { "Евро", 2.5m, _pay_code.Банка }, new object[] { p.name, p.rate, p.code });
                });
            }
        }

        [Fact]
        public void Register_payment_page_writes_name_and_the_rate_of_payment_11()
        {
            using (UI ui = new UI("ecr"))
            {
                ui.Page<pg_payment_2>("Видове плащания", (p, f) =>
                {
                    Assert.Equal("Чек", p.name);
                    // On this device kind, payment 11 holds the rate 1.95583, which is read back
                    // as a decimal.
                    p._number = "11";
                    f.buttonRead.PerformClick();
                    Assert.Equal(1.95583m, p.rate);
                    p.name = "Евро";
                    p.rate = 2.5m;
                    f.buttonSet.PerformClick();
                });
                ui.Page<pg_payment_2>("Видове плащания", (p, f) =>
                {
                    p._number = "11";
                    f.buttonRead.PerformClick();
                    Assert.Equal(new object[] { "Евро", 2.5m }, new object[] { p.name, p.rate });
                });
            }
        }

        /// <summary>
        /// A barcode that article 2 holds is refused with error 4, which the page passes over.
        /// </summary>
        [Fact]
        public void Printer_article_page_writes_the_article_and_passes_over_a_taken_barcode()
        {
            using (UI ui = new UI("fp"))
            {
                ui.OnMessage().Page<pg_item>("Артикули", (p, f) =>
                {
                    // The page opens on article 1 and reads its turnover of 12 and sales of 10
                    // along with the other fields.
                    Assert.Equal(new object[] { "Хляб", "", 1.2m, 'Б', 1, 12m, 10m }, new object[] { p.name, p.barcode, p.price, p.tax_group, p.subgroup, p.turnover, p.sales });
                    p.name = "Бял хляб";
                    p.barcode = "123";
                    p.price = 1234.5m;
                    p.tax_group = 'А';
                    p.subgroup = 7;
                    f.buttonSet.PerformClick();
                    f.buttonRead.PerformClick();
                    // The barcode "123" reads back left-padded with zeros to 13 digits.
                    Assert.Equal(new object[] { "Бял хляб", "0000000000123", 1234.5m, 'А', 7 }, new object[] { p.name, p.barcode, p.price, p.tax_group, p.subgroup });
                    p.name = "Хляб";
                    p.barcode = "3800123456789";
                    // Article 2 holds this barcode, so the name is written while the barcode stays
                    // "0000000000123", and no message appears.
                    f.buttonSet.PerformClick();
                    f.buttonRead.PerformClick();
                    Assert.Equal(new object[] { "Хляб", "0000000000123" }, new object[] { p.name, p.barcode });
                    p._number = "5000";
                    // Reading article 5000 fails with device error 2, the single message checked
                    // below.
                    f.buttonRead.PerformClick();
                });
                Assert.Equal(new FPException(2).Message, ui.Messages.Single());
                // program() writes article 7 with no form, using only the fp, _number and name
                // properties set here.
                new pg_item { fp = ui.fp, _number = "7", name = "Мляко" }.program();
                Assert.Equal("Мляко", ui.fp.GetArticleInfo(7).Name);
            }
        }

        [Fact]
        public void Register_article_page_writes_every_field_and_packs_the_option_and_department_bytes()
        {
            using (UI ui = new UI("ecr"))
            {
                ui.Page<pg_item_2>("Артикули", (p, f) =>
                {
                    // The page opens on article 1 with department 1, the first quantity mode and
                    // single transaction off.
                    Assert.Equal(new object[] { "Хляб", 1, QtyModeConverter.Values[0], false }, new object[] { p.name, p.department, p.qty_mode, p.single_trans });
                    p.name = "Бял хляб";
                    p.barcode = "";
                    p.price = 1234.5m;
                    p.user_price = UserPriceConverter.Values[2];
                    p.tax_group = 'В';
                    p.single_trans = true;
                    p.department = 45;
                    p.in_stock = 1250.5m;
                    p.qty_mode = QtyModeConverter.Values[1];
                    f.buttonSet.PerformClick();
                    // Article 3 is read and written back with an empty barcode. No OnMessage is
                    // queued, so any message box here would fail the test; two articles may
                    // therefore both have an empty barcode.
                    p._number = "3";
                    f.buttonRead.PerformClick();
                    p.barcode = "";
                    f.buttonSet.PerformClick();
                    p._number = "1";
                    f.buttonRead.PerformClick();
                    Assert.Equal(new object[] { "Бял хляб", "", 1234.5m, UserPriceConverter.Values[2], 'В', true, 45, 1250.5m, QtyModeConverter.Values[1] },
                                 new object[] { p.name, p.barcode, p.price, p.user_price, p.tax_group, p.single_trans, p.department, p.in_stock, p.qty_mode });
                });
                // Reads article 1 raw with one width per field, so that each field's position in
                // last_response_raw is kept in last_response_array_offset.
                ui.fp.SendCommandGetArray(new int[] { -1, 1, 34, -1, 1, 1, 1 }, "k00001;\"");
                // The option byte is 0x80 | 2 | 4 | 16 = 150: the high bit plus three flag bits
                // from the options written above.
                Assert.Equal(0x80 | 2 | 1 << 2 | 1 << 4, ui.fp.last_response_raw[ui.fp.last_response_array_offset[4]]);
                // The department byte holds 45 in its low bits with the high bit set: 0x80 | 45 =
                // 173.
                Assert.Equal(0x80 | 45, ui.fp.last_response_raw[ui.fp.last_response_array_offset[6]]);
                new pg_item_2 { fp = ui.fp, _number = "7", name = "Мляко" }.program();
                Assert.Equal("Мляко", ui.fp.GetArticleInfo(7).Name);
            }
        }

        [Fact]
        public void Printer_department_page_writes_name_and_tax_group()
        {
            using (UI ui = new UI("fp"))
            {
                ui.Page<pg_subgroup>("Департаменти", (p, f) =>
                {
                    // Department 1 opens with the name "Храни", group 'Б', turnover 36 and sales
                    // 20.
                    Assert.Equal(new object[] { "Храни", 'Б', 36m, 20m }, new object[] { p.name, p.tax_group, p.turnover, p.sales });
                    p._number = "9";
                    p.name = "Цигари";
                    p.tax_group = 'Г';
                    f.buttonSet.PerformClick();
                });
                ui.Page<pg_subgroup>("Департаменти", (p, f) =>
                {
                    p._number = "9";
                    f.buttonRead.PerformClick();
                    Assert.Equal(new object[] { "Цигари", 'Г' }, new object[] { p.name, p.tax_group });
                });
            }
        }

        [Fact]
        public void Register_department_page_writes_a_long_name_price_and_flags()
        {
            using (UI ui = new UI("ecr"))
            {
                // The name has 29 characters and is expected to read back whole.
                string name = "Безалкохолни напитки и сокове";
                ui.Page<pg_subgroup_2>("Департаменти", (p, f) =>
                {
                    Assert.Equal("Храни", p.name);
                    p.name = name;
                    p.tax_group = 'Д';
                    p.price = 2.35m;
                    p.user_price = UserPriceConverter.Values[1];
                    p.single_trans = true;
                    f.buttonSet.PerformClick();
                });
                // The reopened page shows department 1 without a read, and the write above also
                // went to department 1.
                ui.Page<pg_subgroup_2>("Департаменти", (p, f) =>
                    Assert.Equal(new object[] { name, 'Д', 2.35m, UserPriceConverter.Values[1], true }, new object[] { p.name, p.tax_group, p.price, p.user_price, p.single_trans }));
            }
        }
    }
}
