/*
 * Shows one article record of the device in a property grid and moves it to and from the device.
 * read() fetches the article whose number is in _number with one query and fills the other
 * properties, unpacking the options and department bytes from the raw response. program() writes
 * the editable properties back in three commands: price data, then stock, then barcode. The
 * read-only sales, refund and last-report values are only filled by read(). read_all and
 * program_all move articles 1 to count as tab-separated lines whose nine fields follow the column
 * order that grid_cols builds.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

using Tremol;

namespace FPUser
{
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_item_2 : pg_base
    {
        /// <summary>
        /// Setting number through the int property stores "1" in _number, the string the grid
        /// edits. user_price and qty_mode start at entries 1 and 0 of their converters' value
        /// lists.
        /// </summary>
        public pg_item_2()
        {
            number = 1;
            name = "";
            barcode = "";
            tax_group = 'Б';
            user_price = UserPriceConverter.Values[1];
            qty_mode = QtyModeConverter.Values[0];
        }
        public override string title() { return "Програмиране на артикули"; }

#region Data

        #region Cat1

        public const string cat1 = "1. Данни на артикул";
        [DisplayName("Номер")]
        [Category(cat1)]
        [TypeConverter(typeof(NumberConverter))]
        [PropertyOrder(Order = 1)]
        [SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
        public string _number { get; set; }
        /// <summary>
        /// Parses _number for the commands. Text that is not a whole number gives 0, because the
        /// TryParse result is ignored and val is then left at 0.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        int number
        {
            get
            {
                int val;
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
        public string name { get; set; }

        [DisplayName("Баркод")]
        [Category(cat1)]
        [PropertyOrder(Order = 3)]
        public string barcode { get; set; }
        [DisplayName("Цена")]
        [Category(cat1)]
        [PropertyOrder(Order = 4)]
        public decimal price { get; set; }
        [DisplayName("Свободна цена")]
        [Category(cat1)]
        [TypeConverter(typeof(UserPriceConverter))]
        [PropertyOrder(Order = 5)]
        public string user_price { get; set; }
        [DisplayName("Данъчна група")]
        [Category(cat1)]
        [PropertyOrder(Order = 6)]
        public char tax_group { get; set; }
        [DisplayName("Единична транзакция")]
        [Category(cat1)]
        [PropertyOrder(Order = 7)]
        public bool single_trans { get; set; }
        [DisplayName("Департамент")]
        [Category(cat1)]
        [PropertyOrder(Order = 8)]
        public int department { get; set; }
        [DisplayName("Наличност")]
        [Category(cat1)]
        [PropertyOrder(Order = 9)]
        public decimal in_stock { get; set; }
        [DisplayName("Количество")]
        [Category(cat1)]
        [TypeConverter(typeof(QtyModeConverter))]
        [PropertyOrder(Order = 10)]
        public string qty_mode { get; set; }

        #endregion // Cat1

        #region Cat2

        public const string cat2 = "2. Продажби";
        /// <summary>
        /// Read-only in the grid: these values are set by read() and are never sent by program().
        /// </summary>
        [DisplayName("Оборот")]
        [Category(cat2)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 4)]
        public decimal turnover { get; set; }
        [DisplayName("Количество")]
        [Category(cat2)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 5)]
        public decimal sales { get; set; }

        #endregion // Cat2

        #region Cat3

        public const string cat3 = "3. Сторно";
        [DisplayName("Оборот")]
        [Category(cat3)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 4)]
        public decimal refund { get; set; }
        [DisplayName("Количество")]
        [Category(cat3)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 5)]
        public decimal refund_qty { get; set; }

        #endregion // Cat3

        #region Cat4

        public const string cat4 = "4. Последен отчет";
        [DisplayName("Номер")]
        [Category(cat4)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 6)]
        public int z_num { get; set; }
        [DisplayName("Дата")]
        [Category(cat4)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 7)]
        public DateTime z_date { get; set; }

        #endregion // Cat4

#endregion // Data

#region Functions

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        public override void read()
        {
            // The number is padded to five digits, so article 42 is queried as "k00042;" followed
            // by a quote. The response is split into the fields indexed below.
            string[] res = fp.SendCommandGetArray(new int[] { -1, 1, 34, -1, 1, 1, 1, -1, -1, -1, -1, -1, 16, -1, 13 },
                "k{0:00000};\"", number);
            name = res[2].TrimEnd(new char[] { ' ' });
            // A non-empty barcode is padded with zeros to 13 characters, so "12345" shows as
            // "0000000012345". An empty one stays empty.
            string s = res[14].Trim();
            if (s.Length > 0) {
                s = s.PadLeft(13, '0');
            }
            barcode = s;
            price = FP.s2d(res[3]);
            // The options field is read as a raw byte with its top bit cleared. Bits 0-1 pick the
            // free-price value, bits 2-3 the quantity mode, and bit 4 marks a single transaction.
            // For 0x16 (22) that gives index 2, index 1 and true.
            int options = fp.last_response_raw[fp.last_response_array_offset[4]] & 127;
            user_price = UserPriceConverter.Values[options & 3];
            qty_mode = QtyModeConverter.Values[(options >> 2) & 3];
            single_trans = (options & 16) != 0;
            tax_group = res[5][0];
            // The department is also a raw byte with bit 7 cleared, which undoes the 0x80 that
            // program() adds.
            department = fp.last_response_raw[fp.last_response_array_offset[6]] & 127;
            in_stock = FP.s2d(res[13]);
            turnover = FP.s2d(res[7]);
            sales = FP.s2d(res[8]);
            refund = FP.s2d(res[9]);
            refund_qty = FP.s2d(res[10]);
            z_num = int.Parse(res[11]);
            // The report date must match day-month-year with hours and minutes exactly, or
            // ParseExact throws.
            z_date = DateTime.ParseExact(res[12], "dd-MM-yyyy HH:mm", CultureInfo.InvariantCulture);
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Design", "CA1303:Do not pass literals as localized parameters", MessageId = "FPUser.ECRException.#ctor(System.String,System.Exception)")]
        public override void program()
        {
            // InvariantCulture makes the price decimal separator '.', with no thousands separator:
            // 1234.5 is written as "1234.50". user_price[0] sends only the first character of the
            // converter value.
            string cmd = string.Format(CultureInfo.InvariantCulture,
                "K{0:00000};#@1+$;{1};{2:F2};{3};{4};\r;{5}", number, FP.fix_len(name, 34), price,
                user_price[0],
                tax_group, single_trans ? 1 : 0);

            // The '\r' in the format is a placeholder for the department byte. It is replaced
            // after encoding so the byte is sent exactly as computed. Matching cmd[i] against
            // buf[i] needs TextEncoding to give one byte per character. Department 5 becomes 0x85,
            // and any value of 128 or more becomes 0x80, which read() turns back into 0.
            byte[] buf = fp.TextEncoding.GetBytes(cmd);
            for (int i = 0; i < buf.Length; i++) {
                if (cmd[i] == '\r') {
                    buf[i] = (byte)((department < 128) ? (department | 0x80) : 0x80);
                    break;
                }
            }
            fp.SendCommand(true, buf);

            // Sets stock with three decimals and the first character of the quantity mode value.
            fp.SendCommand(true, "K{0:00000};#@2+$;{1:F3};{2}", number, in_stock, qty_mode[0]);
            string _barcode = barcode;
            // An empty barcode is sent as thirteen spaces, which clear it. A barcode longer than 13
            // characters is sent unchanged, because {1,-13} only pads.
            if (_barcode.Length > 0 && _barcode.Length < 13) {
                _barcode = _barcode.PadLeft(13, '0');
            }
            fp.SendCommand(true, "K{0:00000};#@3+$;{1,-13}", number, _barcode);
        }

#region Read/Program all

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "FPUser.FormProgress.set_p_error(System.String)")]
        public override void read_all(FormProgress parent, ArrayList res)
        {
            // Articles are read from 1 to count. The break flag is checked after each fetch, so a
            // cancelled run leaves out the article just read. Progress is a percentage: with count
            // 200, the 50th article sets 25.
            FP.ArticleInfo ai;
            string line;
            for (int i = 0; i < count; i++) {
                ai = fp.GetArticleInfo(i + 1);
                if (parent.f_break) {
                    break;
                }
                parent.progressBar1.Value = ((i + 1) * 100 / count);
                Application.DoEvents();
                // Writes nine tab-separated fields in grid column order. The barcode is empty, the
                // free-price column gets 1, and stock and quantity mode get 0. Invariant culture
                // writes the price with '.', so program_all can parse it back.
                line = string.Format(CultureInfo.InvariantCulture, "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6}\t{7}\t{8}",
                    i + 1, ai.Name, "", ai.Price, 1, ai.TaxGroup, ai.Subgroup, 0, 0);
                res.Add(line);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        [SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "FPUser.FormProgress.set_p_error(System.String)")]
        public override void program_all(FormProgress parent, string[] str)
        {
            FP.ArticleInfo ai;
            string[] ss;
            // Writes at most count lines. Only fields 0, 1, 3, 5 and 6 are used, and fields 2, 4,
            // 7 and 8 (barcode, free price, stock, quantity mode) are ignored. A tax group field
            // that is not exactly one character is sent as '0'. The cancel check comes after the
            // write, so the current line is always written.
            int cnt_progr = str.Length;
            for (int i = 0; i < count && i < cnt_progr; i++) {
                ss = str[i].Split(new char[] { '\t' });
                ai = new FP.ArticleInfo();
                ai.Number = int.Parse(ss[0]);
                ai.Name = ss[1];
                ai.Price = decimal.Parse(ss[3], CultureInfo.InvariantCulture);
                ai.TaxGroup = ((ss[5].Length == 1) ? ss[5][0] : '0');
                ai.Subgroup = int.Parse(ss[6]);
                fp.SetArticleInfo(ai);
                parent.progressBar1.Value = ((i + 1) * 100 / count);
                Application.DoEvents();
                if (parent.f_break) {
                    break;
                }
            }
        }

#endregion // Read/Program all

#endregion // Functions

#region Grid

        public override void grid_cols(ECRDataGrid grid)
        {
            // Each column takes five entries: name, header, maximum input length, display format
            // and tag. A length of 0 hides the column, which leaves code, barcode, free price,
            // stock and quantity mode hidden.
            string[] gc = new string[] {
                "item_code", "", "0", "", null,
                "item_name", "Име", "20", "", "",
                "item_barcode", "Баркод", "0", "", "",
                "item_price", "Цена", "11", "N2", "",
                "item_user_price", "", "0", "", "1",
                "item_tax_group", "Дан.гр.", "1", "", "",
                "item_dept", "Департамент", "2", "N0", "",
                "item_in_stock", "", "0", "", "0",
                "item_count_mode", "", "0", "", "0"
            };
            grid.Tag = 1;
            grid.MaxRows = NumberConverter.limit;
            for (int i = 0; i < gc.Length; i += 5) {
                int mlen = 0;
                // A missing or non-numeric length leaves mlen at 0, so the column is hidden.
                int.TryParse(gc[i + 2], out mlen);
                DataGridViewColumn dgvc;
                int id = grid.Columns.Add(gc[i], gc[i + 1]);
                dgvc = grid.Columns[id];
                dgvc.Tag = gc[i + 4];
                if (mlen > 0) {
                    // The cast holds because Columns.Add with a name and a header creates a text
                    // box column.
                    DataGridViewTextBoxColumn dgvtbc = ((DataGridViewTextBoxColumn)dgvc);
                    dgvtbc.MaxInputLength = mlen;
                    // A format right-aligns numeric columns such as price (N2). A one-character
                    // column without a format, the tax group, is centred.
                    if (gc[i + 3].Length > 0) {
                        dgvtbc.DefaultCellStyle.Format = gc[i + 3];
                        dgvtbc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                    } else if (mlen == 1) {
                        dgvtbc.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    }
                } else {
                    grid.Columns[id].Visible = false;
                }
            }
        }
#endregion // Grid

    }
}
