/*
 * Shows and sets the VAT percentages of eight tax groups. read() waits for the device, stores the
 * "b" reply in rates and shows each rate in short form through format_rate. program() turns every
 * field back into the device's "00.00%" form with parse_rate, puts the password first, and sends
 * the "B" command only after the user confirms in a message box.
 */
namespace FPUser
{
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Globalization;
    
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_vat_rate: pg_base
    {
        public const string cat = "Промяна на ДДС %";
        
        public pg_vat_rate(){
        }
        
        private string[] rates;
        
        /// <summary>
        /// Shortens a stored rate for display: "-1.00%" becomes empty, "20.00%" becomes "20",
        /// "09.00%" becomes "9", and "12.50%" becomes "12.50". Only one leading zero is removed, so
        /// "00.00%" shows as "0".
        /// </summary>
        private string format_rate(int r)
        {
            string val = rates[r];
            val = val.Replace("-1.00", "").Replace(".00", "").Replace("%", "");
            if (val.StartsWith("0"))
                val = val.Substring(1);
            return val;
        }

        private string parse_rate(string s)
        {
            // A blank or never-read field marks the group as unused.
            if (string.IsNullOrWhiteSpace(s)) return "-1.00%";
            decimal res;
            // pri Тремол отнася само точка! 
            if (!Decimal.TryParse(s.Replace(",", ".").Replace("%", ""), NumberStyles.Any, CultureInfo.InvariantCulture, out res))
                throw new Exception(string.Format("Невалидна стойност: {0}", s));
            // Rounds to two places with halves going up, e.g. "7,125" becomes 7.13 and then
            // "07.13%", and "9,5" becomes "09.50%".
            res = decimal.Round(res, 2, MidpointRounding.AwayFromZero);
            return string.Format(CultureInfo.InvariantCulture, "{0:00.00}%", res);
        }
        
        [DisplayName("Група А")]
        [Category(cat)]
        [PropertyOrder(Order = 1)]
        public string rate_1{ get; set; }

        [DisplayName("Група Б")]
        [Category(cat)]
        [PropertyOrder(Order = 2)]
        public string rate_2{ get; set; }

        [DisplayName("Група В")]
        [Category(cat)]
        [PropertyOrder(Order = 3)]
        public string rate_3{ get; set; }

        [DisplayName("Група Г")]
        [Category(cat)]
        [PropertyOrder(Order = 4)]
        public string rate_4{ get; set; }

        [DisplayName("Група Д")]
        [Category(cat)]
        [PropertyOrder(Order = 5)]
        public string rate_5{ get; set; }

        [DisplayName("Група Е")]
        [Category(cat)]
        [PropertyOrder(Order = 6)]
        public string rate_6{ get; set; }

        [DisplayName("Група Ж")]
        [Category(cat)]
        [PropertyOrder(Order = 7)]
        public string rate_7{ get; set; }

        [DisplayName("Група З")]
        [Category(cat)]
        [PropertyOrder(Order = 8)]
        public string rate_8{ get; set; }

        [DisplayName("Парола при програмиране")]
        [Category(cat)]
        [PropertyOrder(Order = 9)]
        public string pwd{ get; set; }

        public override void read()
        {
            fp.WaitIfBusy(3000, true);
            rates = fp.SendCommandGetArray("b");
            if (rates.Length >= 8) {
                rate_1 = format_rate(0);
                rate_2 = format_rate(1);
                rate_3 = format_rate(2);
                rate_4 = format_rate(3);
                rate_5 = format_rate(4);
                rate_6 = format_rate(5);
                rate_7 = format_rate(6);
                rate_8 = format_rate(7);
            } else {
                rate_1 = "";
                rate_2 = "";
            }
        }

        public override void program()
        {
            // All eight fields are converted before the confirmation box, so one invalid value
            // throws and the user is neither asked nor anything sent. Choosing Cancel also sends
            // nothing.
            string str = string.Format("{0};{1};{2};{3};{4};{5};{6};{7};{8}", this.pwd,
                                       parse_rate(rate_1), parse_rate(rate_2), parse_rate(rate_3), parse_rate(rate_4), parse_rate(rate_5), parse_rate(rate_6), parse_rate(rate_7), parse_rate(rate_8));
            if (MessageBox.Show("Програмиране на нови ДДС проценти?", "Потвърждение", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                fp.SendCommand(true, "B{0}", str);
        }

        public override string title() { return "Данъчни групи"; }
    }
}
