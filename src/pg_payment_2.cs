/*
 * Edits one payment type slot on a device whose "d" reply comes back as a list of fields. read()
 * takes the name at the slot's index and the rate from item 12 only for slot 11. program() sends
 * the rate only when it has one.
 */
using System;
namespace FPUser
{
    using System.ComponentModel;
    
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_payment_2: pg_base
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
            // Switching slots clears the name and rate, so the previous slot's values are not sent
            // for the new one.
            set {
                this.name = string.Empty;
                this.rate = null;
                _num = value;
            }
        }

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
        
        [DisplayName("Валутен курс (плащане 11)")]
        [Category(cat)]
        [PropertyOrder(Order = 14)]
        public decimal? rate{ get; set; }
        
        public pg_payment_2(){
            this.number = 1;
        }

        public override void read()
        {
            string[] all = fp.SendCommandGetArray("d");
            // If the reply has fewer than 13 items or the slot is out of range, the fields keep
            // their current values and are not blanked.
            if (all.Length >= 13 && number >= 0 && number < all.Length) {
                name = all[number];
                rate = number == 11 ? (decimal?)Decimal.Parse(all[12], System.Globalization.CultureInfo.InvariantCulture) : null;
            }
        }
        
        public override void program()
        {
            // With no rate, the shorter two-field form is used; otherwise the rate has four
            // integer and five fraction digits, e.g. 2 becomes "0002.00000".
            fp.SendCommand(true, (rate == null) ? "D{0};{1}" : "D{0};{1};{2:0000.00000}", number, fix(name, 10), rate);
        }
        
        public override string title() { return "Програмиране на видове плащания"; }
    }
}
