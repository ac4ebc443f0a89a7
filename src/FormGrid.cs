/*
 * Shows a page's records as rows of a table and moves them between the device, the table and a
 * text file. Each row travels as one tab-separated line. read_all collects lines from
 * page.read_all into the table. program_all turns the table back into lines through lines and
 * row_to_line and hands them to page.program_all, and the file buttons open or save the same
 * lines. Both device runs go through with_progress, which hands the page a FormProgress window and
 * turns any exception into a message box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

namespace FPUser
{
    /// <summary>
    /// A bulk page (articles, departments) in a table: read all from the device, write all to it,
    /// and open or save the same tab-separated lines as a file.
    /// </summary>
    public class FormGrid : Form
    {
        /// <summary>
        /// The page supplies the columns, the window title and the read and write runs; FormMain
        /// gives it the shared fp before this form is built.
        /// </summary>
        public pg_base page;
        public ECRDataGrid grid;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;

        public FormGrid(pg_base page)
        {
            this.page = page;
            page.count = NumberConverter.limit;
            grid = new ECRDataGrid();
            grid.Dock = DockStyle.Fill;
            page.grid_cols(grid);
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            // One filter string serves both dialogs: text files first, then all files.
            openFileDialog1.Filter = saveFileDialog1.Filter = "Текстови файлове|*.txt|Всички файлове|*.*";
            // With the dialog's default AddExtension, a name typed without an extension is saved
            // with .txt added.
            saveFileDialog1.DefaultExt = "txt";
            FlowLayoutPanel buttons = FormPG.button_bar();
            FormPG.add_button(buttons, "Прочитане от ФУ", delegate { read_all(); });
            FormPG.add_button(buttons, "Запис в ФУ", delegate { program_all(); });
            FormPG.add_button(buttons, "Отваряне на файл", delegate
            {
                if (openFileDialog1.ShowDialog(this) == DialogResult.OK)
                    fill(File.ReadAllLines(openFileDialog1.FileName));
            });
            FormPG.add_button(buttons, "Запис във файл", delegate
            {
                if (saveFileDialog1.ShowDialog(this) == DialogResult.OK)
                    File.WriteAllLines(saveFileDialog1.FileName, lines());
            });
            // Esc closes the form through this button as well.
            CancelButton = FormPG.add_button(buttons, "Изход", delegate { Close(); });
            // WinForms docks controls in reverse z-order, so the bar added after the grid takes
            // the bottom first and the filled grid takes what is left instead of running under it.
            Controls.Add(grid);
            Controls.Add(buttons);
            ClientSize = new System.Drawing.Size(760, 480);
            StartPosition = FormStartPosition.CenterParent;
            Text = page.title();
        }

        /// <summary>
        /// Fills the table with what was read, also when the run stopped early or failed.
        /// </summary>
        public void read_all()
        {
            ArrayList res = new ArrayList();
            with_progress(delegate (FormProgress p) { page.read_all(p, res); });
            // ToArray(typeof(string)) throws InvalidCastException if the page added anything but
            // strings, and this line runs outside with_progress, so that error is not turned into
            // a message box.
            fill((string[])res.ToArray(typeof(string)));
        }

        public void program_all()
        {
            // The lines are taken from the table before the progress window opens, so the run
            // writes what the table held at the click.
            string[] str = lines();
            with_progress(delegate (FormProgress p) { page.program_all(p, str); });
        }

        public void fill(string[] str)
        {
            grid.Rows.Clear();
            // The loaded rows are added between delete_final_row and add_final_row, so whatever
            // row add_final_row adds ends up after them.
            grid.delete_final_row();
            foreach (string line in str)
                grid.Rows.Add(line.Split('\t'));
            grid.add_final_row();
        }

        public string[] lines()
        {
            List<string> res = new List<string>();
            foreach (DataGridViewRow row in grid.Rows)
                if (!row.IsNewRow)
                    res.Add(row_to_line(row));
            return res.ToArray();
        }

        /// <summary>
        /// Each column's cell in order, in the invariant culture; an empty cell takes its column's
        /// Tag, and a null Tag the row's number.
        /// </summary>
        public string row_to_line(DataGridViewRow row)
        {
            string[] cells = new string[grid.Columns.Count];
            foreach (DataGridViewColumn col in grid.Columns)
            {
                // The invariant culture keeps numbers such as decimal 1.5 as "1.5" whatever the
                // Windows locale; a null cell gives an empty string.
                string s = Convert.ToString(row.Cells[col.Index].Value, CultureInfo.InvariantCulture);
                if (string.IsNullOrEmpty(s))
                    s = col.Tag == null ? (row.Index + (int)grid.Tag).ToString() : col.Tag.ToString();
                cells[col.Index] = s;
            }
            return string.Join("\t", cells);
        }

        private void with_progress(Action<FormProgress> work)
        {
            // The window is shown without being modal and work runs in this same call; finally
            // closes it whether the work ends normally or throws.
            FormProgress p = new FormProgress();
            p.Show(this);
            try
            {
                work(p);
            }
            catch (Exception exc)
            {
                // The error is reported under this form's caption, and the caller goes on
                // afterwards.
                FormPG.show_error(this, exc);
            }
            finally
            {
                p.Close();
            }
        }
    }
}
