/*
 * Exercises the bulk article and department tables: reading every record from the device into the
 * grid, editing cells, writing them back, and saving to and loading from a text file. Results are
 * checked through the grid's tab-separated line form (lines, row_to_line). Edits are confirmed by
 * reading the same record afterwards on the single-record page. Two tests pin formatting and
 * failure behaviour: numbers in lines use the invariant culture, and a price cell emptied by a
 * rejected edit stops program_all with the decimal parse message. The last test calls
 * pg_subgroup.read_all directly with a FormProgress, to check that its stop button ends later
 * reads.
 */
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using FPUser;
using Tremol;
using Xunit;

namespace FPUser.Tests
{
    /// <summary>
    /// Articles and departments in bulk, in the table form the main window opens.
    /// </summary>
    public class GridTests
    {
        [Fact]
        public void Article_table_reads_all_and_writes_edits_that_the_article_page_then_shows()
        {
            using (UI ui = new UI("fp"))
            {
                ui.On<FormGrid>(g =>
                {
                    g.read_all();
                    // The article table has one line per number up to NumberConverter.limit,
                    // starting at 1.
                    Assert.Equal(NumberConverter.limit, g.lines().Length);
                    Assert.Equal("1\tХляб\t\t1.20\t1\tБ\t1\t0\t0", g.lines()[0]);
                    // Row 4 holds article 5 because article rows start at number 1, which is why
                    // the page check below reads number 5.
                    DataGridViewRow row = g.grid.Rows[4];
                    row.Cells["item_name"].Value = "Сирене";
                    row.Cells["item_price"].Value = 8.9m;
                    row.Cells["item_tax_group"].Value = "Г";
                    // The department cell gets a decimal, and the page reads it back as the int 3.
                    row.Cells["item_dept"].Value = 3m;
                    g.program_all();
                }).Click("Таблица артикули");
                ui.Page<pg_item>("Артикули", (p, f) =>
                {
                    p._number = "5";
                    f.buttonRead.PerformClick();
                    // Comparing object arrays makes the types count as well as the values: string
                    // name, decimal price, char tax group and int department.
                    Assert.Equal(new object[] { "Сирене", 8.9m, 'Г', 3 }, new object[] { p.name, p.price, p.tax_group, p.subgroup });
                });
            }
        }

        [Fact]
        public void Department_table_saves_a_file_that_it_opens_and_writes_to_the_register()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");
            using (UI ui = new UI("ecr"))
            {
                ui.OnFile(file).OnFile(file).On<FormGrid>(g =>
                {
                    UI.Button(g, "Прочитане от ФУ").PerformClick();
                    // The department table has limit + 1 lines and line i starts with number i, so
                    // departments start at 0 while articles start at 1.
                    Assert.Equal(NumberConverter.limit + 1, g.lines().Length);
                    Assert.StartsWith("1\tХрани\tБ\t20.000\t36.00\t3\t", g.lines()[1]);
                    g.grid.Rows[6].Cells["dept_name"].Value = "Вестници";
                    UI.Button(g, "Запис във файл").PerformClick();
                    Assert.Equal(g.lines(), File.ReadAllLines(file));
                    // Emptying the grid before opening the file means row 6 can only show
                    // "Вестници" again if the load restores it.
                    g.fill(new string[0]);
                    UI.Button(g, "Отваряне на файл").PerformClick();
                    Assert.Equal("6\tВестници", string.Join("\t", g.lines()[6].Split('\t').Take(2)));
                    // The register has only the page read below to confirm this write, which reads
                    // number 6 back by name.
                    UI.Button(g, "Запис в ФУ").PerformClick();
                }).Click("Таблица департаменти");
                ui.Page<pg_subgroup_2>("Департаменти", (p, f) =>
                {
                    p._number = "6";
                    f.buttonRead.PerformClick();
                    Assert.Equal("Вестници", p.name);
                });
            }
            File.Delete(file);
        }

        /// <summary>
        /// Hidden columns and blank cells take the column's tag, the code the row's number, and
        /// numbers are written in the invariant culture whatever the user's.
        /// </summary>
        [Fact]
        public void Row_to_line_takes_tags_row_numbers_and_invariant_numbers()
        {
            // bg-BG writes 1234.5 with a comma, so the expected "1234.5" can only come from
            // invariant formatting; the finally block restores the thread's culture for later
            // tests.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("bg-BG");
            try
            {
                using (FormGrid g = new FormGrid(new pg_item()))
                {
                    // Two rows are added so that row 1 exists; its code comes out as 2, one more
                    // than the row index.
                    g.grid.Rows.Add();
                    g.grid.Rows.Add();
                    g.grid.Rows[1].Cells["item_name"].Value = "Кафе";
                    g.grid.Rows[1].Cells["item_price"].Value = 1234.5m;
                    g.grid.Rows[1].Cells["item_tax_group"].Value = "Б";
                    Assert.Equal("2\tКафе\t\t1234.5\t1\tБ\t\t0\t0", g.row_to_line(g.grid.Rows[1]));
                }
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void A_price_the_grid_cleared_stops_the_write_with_its_message()
        {
            using (UI ui = new UI("fp"))
            {
                ui.OnMessage().On<FormGrid>(g =>
                {
                    g.read_all();
                    g.grid.Rows[0].Cells["item_name"].Value = "Ново";
                    // Typing "abc" into the price cell and ending the edit leaves the cell's Value
                    // null, as the assert below confirms.
                    g.grid.CurrentCell = g.grid.Rows[1].Cells["item_price"];
                    g.grid.BeginEdit(false);
                    g.grid.EditingControl.Text = "abc";
                    g.grid.EndEdit();
                    Assert.Null(g.grid.Rows[1].Cells["item_price"].Value);
                    // A later row is changed so that a write that went past the cleared price
                    // would show up on article 3.
                    g.grid.Rows[2].Cells["item_name"].Value = "След";
                    g.program_all();
                }).Click("Таблица артикули");
                // The expected text comes from decimal.Parse on an empty string at run time, so it
                // matches whatever language the framework's messages use.
                Assert.Equal(Assert.Throws<FormatException>(() => decimal.Parse("", CultureInfo.InvariantCulture)).Message, ui.Messages.Single());
                // Article 1 was written before the failing row 2, while article 3 keeps its seeded
                // name, so writing stopped at the bad price.
                Assert.Equal("Ново", ui.fp.GetArticleInfo(1).Name);
                Assert.Equal("Вода", ui.fp.GetArticleInfo(3).Name);
            }
        }

        [Fact]
        public void The_stop_button_ends_a_read_early()
        {
            using (UI ui = new UI("fp"))
            using (FormProgress p = new FormProgress())
            {
                // count = 10 gives 11 entries, numbers 0 to 10, just as the department table has
                // limit + 1 lines.
                pg_subgroup page = new pg_subgroup { fp = ui.fp, count = 10 };
                p.Show();
                ArrayList res = new ArrayList();
                page.read_all(p, res);
                Assert.Equal(11, res.Count);
                // After the form's only button is clicked, a second read_all adds nothing to the
                // emptied list.
                p.Controls.OfType<Button>().Single().PerformClick();
                res.Clear();
                page.read_all(p, res);
                Assert.Empty(res);
            }
        }
    }
}
