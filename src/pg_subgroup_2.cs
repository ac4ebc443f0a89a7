/*
 * Edits departments like pg_subgroup but with more fields: price, free-price mode, a
 * single-transaction flag and refund totals. The single-record read() and program() use raw "g"
 * and "G" commands and pack free-price mode and single-transaction into one number. read_all(),
 * program_all() and grid_cols() match pg_subgroup's and go through GetSubgroupInfo and
 * SetSubgroupInfo. Exported lines and the grid therefore hold number, name, tax group, sales
 * quantity, turnover and last report, but not price, flags or refunds.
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
    public class pg_subgroup_2 : pg_base
    {
        public const string cat1 = "1. Данни на департамент";
        public const string cat2 = "2. Продажби";
        public const string cat3 = "3. Сторно";
        public const string cat4 = "4. Последен отчет";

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

        [DisplayName("Цена")]
        [Category(cat1)]
        [PropertyOrder(Order = 4)]
        public decimal price
        {
            get;
            set;
        }

        [DisplayName("Свободна цена")]
        [Category(cat1)]
        [TypeConverter(typeof(UserPriceConverter))]
        [PropertyOrder(Order = 5)]
        public String user_price
        {
            get;
            set;
        }

        [DisplayName("Единична транзакция")]
        [Category(cat1)]
        [PropertyOrder(Order = 6)]
        public Boolean single_trans {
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

        [DisplayName("Оборот")]
        [Category(cat3)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 4)]
        public decimal refund
        {
            get;
            set;
        }

        [DisplayName("Количество")]
        [Category(cat3)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 5)]
        public decimal refund_qty
        {
            get;
            set;
        }

        [DisplayName("Номер")]
        [Category(cat4)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 6)]
        public int z_num
        {
            get;
            set;
        }

        [DisplayName("Дата")]
        [Category(cat4)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 7)]
        public DateTime z_date
        {
            get;
            set;
        }


        public pg_subgroup_2()
        {
            number = 1;
            name = "";
            tax_group = 'Б';
            price = 0;
            // Free-price mode starts at the first UserPriceConverter entry, and single_trans
            // starts false.
            user_price = UserPriceConverter.Values[0];
        }

        public override void read()
        {
            // The number is sent as two digits, so 5 becomes "g05;". The width list gives 34 for
            // the name and 16 for the report time.
            String[] s = fp.SendCommandGetArray(new int[] {
                -1, 1, 34, 1, -1, 1, -1, -1, -1, -1, -1, 16 },
                "g{0};\"", number.ToString ("00"));
            // A reply with fewer than 12 fields leaves every property as it was.
            if (s.Length >= 12)
            {
                // Fields: [2] name, [3] tax group, [4] price, [5] flags, [6] turnover, [7]
                // quantity, [8] refund, [9] refund quantity, [10] report number, [11] report time.
                // Entries 0 and 1 are not used.
                name = s[2].TrimEnd(' ');
                tax_group = s[3][0];
                price = FP.s2d(s[4]);
                int l = int.Parse(s[5]);
                // Bits 0 and 1 pick the free-price entry, and bit 2 is the single-transaction
                // flag. For example, flags 6 give entry 2 and single_trans true.
                user_price = UserPriceConverter.Values[l & 3];
                single_trans = (l & 0x04) != 0;

                turnover = FP.s2d(s[6]);
                sales = FP.s2d(s[7]);
                refund = FP.s2d(s[8]);
                refund_qty = FP.s2d(s[9]);
                z_num = int.Parse(s[10]);
                z_date = DateTime.ParseExact(s[11], "dd-MM-yyyy HH:mm", 
                    CultureInfo.InvariantCulture);
            }
        }


        public override void program()
        {
            String line2 = "";
            // Names longer than 20 characters are split: the first 20 go in the name field and the
            // rest in a 14-wide second field. A 25-character name therefore sends its last 5
            // characters as line2.
            if (name.Length > 20)
            {
                line2 = name.Substring(20);
            }

            // Reverses the decode in read(): the leading digit of the free-price text is the mode,
            // and 4 is added for single transaction, so mode 1 with single_trans gives 5.
            // int.Parse throws if the text does not start with a digit.
            int g = int.Parse(user_price.Substring(0, 1));
            if (single_trans)
            {
                g |= 4;
            }

            // The number goes as two digits, matching the read command.
            fp.SendCommand(true, "G{0:00};{1};{2};{3};{4};{5}",
                number,
                FP.fix_len(name, 20),
                tax_group,
                price,
                g,
                FP.fix_len (line2, 14));
        }

        public override void read_all(FormProgress parent, ArrayList res)
        {
            // Same as pg_subgroup: runs 0 to count inclusive, shows progress as i * 100 / count,
            // and checks for a stop after each fetch.
            for (Int32 i = 0; i < count + 1; i++)
            {
                FP.ArticleInfo ai = fp.GetSubgroupInfo(i);
                if (parent.f_break)
                {
                    break;
                }
                parent.progressBar1.Value = (i * 100) / count;
                Application.DoEvents();

                // Same field order as the grid columns. Values come from GetSubgroupInfo, so price
                // and refunds are absent.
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
            // Writes only name and tax group through SetSubgroupInfo. It skips rows numbered 0 or
            // less and sends '0' for a tax group that is not one character.
            for (Int32 i = 0; i < count + 1 && i < lines; i++)
            {
                String[] val = str[i].Split('\t');
                Int32 j = Int32.Parse(val[0]);
                if (j > 0)
                {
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
            // Five entries per column: name, header, length, format and tag. Length 0 hides the
            // column, a positive length caps input, and -1 makes it read-only. A format
            // right-aligns the column; length 1 without a format centres it.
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
