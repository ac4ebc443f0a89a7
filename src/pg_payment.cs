/*
 * Edits one payment type slot on the fiscal device, chosen by number. read() cuts the slot's name
 * and, for slot 4, its rate from a fixed-layout "d" reply, and takes the list code from the raw
 * reply bytes. program() sends all fields back in one "D" command.
 */
using System;
namespace FPUser
{
    using System.ComponentModel;
    
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_payment: pg_base
    {
        public const string cat = "Данни за вид плащане";
        
        private string _num;

        [DisplayName("Номер")]
        [Category(cat)]
        [TypeConverter(typeof(NumberConverter))]
        [PropertyOrder(Order = 1)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public string _number {
            get {
                return _num;
            }
            // Switching to another slot clears the shown name, rate and code, so values from the
            // previous slot are not shown or sent for the new one.
            set {
                this.name = string.Empty;
                this.rate = null;
                this.code = null;
                _num = value;
            }
        }

        /// <summary>
        /// Integer view of the slot number; text that does not parse yields 0, because TryParse
        /// sets n to 0 on failure.
        /// </summary>
        private int number {
            get {
                int n;
                int.TryParse(_number, out n);
                return n;
            }
            set {
                _number = value.ToString();
            }
        }
        
        [DisplayName("Наименование")]
        [Category(cat)]
        [PropertyOrder(Order = 2)]
        public string name{ get; set; }
        
        [DisplayName("Курс (за тип 4)")]
        [Category(cat)]
        [PropertyOrder(Order = 3)]
        public decimal? rate{ get; set; }

        [DisplayName("Код от списък")]
        [Category(cat)]
        [PropertyOrder(Order = 4)]
        public _pay_code? code{ get; set; }
        
        /// <summary>
        /// The code is set after number, because the number setter clears it.
        /// </summary>
        public pg_payment(){
            this.number = 1;
            this.name = "";
            this.code = _pay_code.Чек;
        }

        public override void read()
        {
            string all = fp.SendCommandGetString("d");
            // The reply must be longer than 55 characters and the slot must be 0 to 4. Names are
            // 10 characters at steps of 11, e.g. slot 2 reads characters 22 to 31.
            if (all.Length > 55 && number >= 0 && number < 5) {
                name = all.Substring(number * 11, 10).Trim();
                string[] parts = all.Substring(55).Split(';');
                rate = number == 4 ? (decimal?)Decimal.Parse(parts[0], System.Globalization.CultureInfo.InvariantCulture) : null;
                // The code is a byte at 67 plus twice the slot, e.g. slot 1 reads byte 69; 255
                // means none, and any other byte is a digit character turned into its number.
                byte bRaw = fp.last_response_raw[67 + (number * 2)];
                if (bRaw == 255)
                    code = null;
                else
                    code = (_pay_code)(bRaw - '0');
            } else {
                name = "";
                rate = null;
                code = null;
            }
        }
        
        public override void program()
        {
            // A missing rate is sent as 0, with four integer and five fraction digits, e.g.
            // 1.95583 becomes "0001.95583". No code is sent as the byte 255, which read() takes as none.
            fp.SendCommand(true, "D{0};{1};{2:0000.00000};{3}", number, fix(name, 10), rate == null ? 0m : rate.Value,
                code == null ? fp.TextEncoding.GetChars(new byte[] { 255 })[0] : (char)(code.GetHashCode() + '0'));
        }
        
        public override string title() { return "Програмиране на видове плащания"; }
    }
}
