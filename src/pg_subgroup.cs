/*
 * Edits the device's departments one at a time and in bulk. read() and program() use
 * GetSubgroupInfo and SetSubgroupInfo for the current number, and read() also fills the read-only
 * sales and last-report fields. read_all() exports every department as a tab-separated line, and
 * program_all() writes such lines back. grid_cols() builds a grid whose seven columns follow the
 * same field order. Both bulk methods drive the progress bar of the given FormProgress and stop
 * once its f_break flag is set.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tremol;
using System.Globalization;
using System.Collections;


namespace FPUser
{
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_subgroup : pg_base
    {
        public const string cat1 = "1. Данни на департамент";
        public const string cat2 = "2. Продажби";
        public const string cat3 = "3. Последен отчет";

        [DisplayName("Номер")]
        [Category(cat1)]
        [TypeConverter(typeof(NumberConverter))]
        [PropertyOrder(Order = 1)]
        public string _number
        {
            get;
            set;
        }
        /// <summary>
        /// Integer view of _number; text that does not parse gives 0. Setting it rewrites _number.
        /// </summary>
        private int number
        {
            get
            {
                int val = 0;
                int.TryParse(_number, out val);
                return val;
            }
            set
            {
                _number = value.ToString();
            }
        }

        [DisplayName("Име")]
        [Category(cat1)]
        [PropertyOrder(Order = 2)]
        public string name
        {
            get;
            set;
        }

        [DisplayName("Данъчна група")]
        [Category(cat1)]
        [PropertyOrder(Order = 3)]
        public char tax_group
        {
            get;
            set;
        }

        [DisplayName("Оборот")]
        [Category(cat2)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 4)]
        public decimal turnover
        {
            get;
            set;
        }

        [DisplayName("Количество")]
        [Category(cat2)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 5)]
        public decimal sales
        {
            get;
            set;
        }

        [DisplayName("Номер")]
        [Category(cat3)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 6)]
        public int z_num
        {
            get;
            set;
        }

        [DisplayName("Дата")]
        [Category(cat3)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 7)]
        public DateTime z_date
        {
            get;
            set;
        }


        public pg_subgroup()
        {
            number = 1;
            name = "";
            // The default tax group is the Cyrillic letter Б.
            tax_group = 'Б';
        }

        public override void read()
        {
            FP.ArticleInfo r = fp.GetSubgroupInfo (number);
            name = r.Name;
            tax_group = r.TaxGroup;
            turnover = r.Turnover;
            sales = r.Sells;
            z_num = r.Counter;
            z_date = r.LastZeroing;
        }

        public override void program()
        {
            // Only number, name and tax group are written; turnover, quantity and report data stay
            // read-only.
            fp.SetSubgroupInfo(number, name, tax_group);
        }

        public override void read_all(FormProgress parent, ArrayList res)
        {
            // Runs from 0 to count inclusive, so count + 1 departments are fetched. Progress is i
            // * 100 / count: with count 50, i = 25 gives 50 and the last pass gives 100.
            for (Int32 i = 0; i < count + 1; i++)
            {
                FP.ArticleInfo ai = fp.GetSubgroupInfo(i);
                // The break flag is checked after the fetch, so the department fetched in the
                // stopping pass is not added.
                if (parent.f_break)
                {
                    break;
                }
                parent.progressBar1.Value = (i * 100) / count;
                // Lets the form repaint and notice a stop request while the loop runs.
                Application.DoEvents();

                // Invariant culture keeps decimal points fixed in the text. Field order is number,
                // name, tax group, quantity, turnover, report number and report time, matching the
                // grid_cols columns.
                String s = String.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6:dd-MM-yyyy HH:mm}",
                    i,
                    ai.Name,
                    ai.TaxGroup,
                    ai.Sells,
                    ai.Turnover,
                    ai.Counter,
                    ai.LastZeroing
                    );
                res.Add(s);
            }
        }
        public override void program_all(FormProgress parent, String[] str)
        {
            Int32 lines = str.Length;
            // Stops at the smaller of count + 1 rows and the number of lines given.
            for (Int32 i = 0; i < count + 1 && i < lines; i++)
            {
                String[] val = str[i].Split('\t');
                // The first field is the department number, and Int32.Parse throws on non-numeric
                // text. Rows numbered 0 or less are skipped.
                Int32 j = Int32.Parse(val[0]);
                if (j > 0)
                {
                    // A tax group that is not exactly one character is sent as '0'. Only name and
                    // tax group are taken from the line.
                    fp.SetSubgroupInfo(j, val[1], (val[2].Length == 1) ? val[2][0] : '0');
                }
                parent.progressBar1.Value = (i * 100) / count;
                Application.DoEvents();
                if (parent.f_break)
                {
                    break;
                }
            }
        }

        public override void grid_cols(ECRDataGrid grid)
        {
            // Each five entries describe one column: name, header, length, format and tag. Length
            // 0 hides the column, a positive length caps input, and -1 makes it read-only.
            string[] cols = new string[] {
                "dept_code", "", "0", "", null,
                "dept_name", "Име", "20", "", "",
                "dept_tax_group", "Дан.гр.", "1", "", "",
                "dept_sales_qty", "Продадени", "-1", "N3", "0",
                "dept_sales", "Стойност", "-1", "N2", "0",
                "dept_z_num", "Посл. отч.", "-1", "N0", "0",
                "dept_z_date", "Време", "-1", "", ""
            };

            grid.Tag = 0;
            grid.AllowUserToOrderColumns = true;

            // no word wrap for header row
            grid.ColumnHeadersDefaultCellStyle.WrapMode =
                DataGridViewTriState.False;

            // The number of rows is capped at NumberConverter.limit.
            grid.MaxRows = NumberConverter.limit;
            for (int i = 0; i < cols.Length; i += 5)
            {
                int l = 0;
                int.TryParse(cols[i + 2], out l);
      
                int j = grid.Columns.Add(cols[i], cols[i + 1]);
                grid.Columns[j].Tag = cols[i + 4];

                // Example: dept_tax_group has length 1 and no format, so it gets a one-character
                // limit and centred text. dept_sales has -1 and N2, so it is read-only and
                // right-aligned.
                if (l != 0)
                {
                    // The cast holds because Columns.Add(name, header) creates text box columns.
                    DataGridViewTextBoxColumn column =
                        (DataGridViewTextBoxColumn)grid.Columns[j];
                    
                    if (l > 0)
                    {
                        column.MaxInputLength = l;
                    }
                    else
                    {
                        column.ReadOnly = true;
                    }

                    if (cols[i+3].Length > 0)
                    {
                        column.DefaultCellStyle.Format = cols[i+3];
                        column.DefaultCellStyle.Alignment =
                            DataGridViewContentAlignment.
                                MiddleRight;
                    }
                    else if (l == 1)
                    {
                        column.DefaultCellStyle.Alignment =
                            DataGridViewContentAlignment.
                                MiddleCenter;
                    }
                }
                else
                {
                    grid.Columns[j].Visible = false;
                }
            }
        }

        public override string title()
        {
            return "Програмиране на департаменти";
        }
    }
}
