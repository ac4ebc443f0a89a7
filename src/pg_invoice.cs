/*
 * Reads and sets the range of invoice numbers on the fiscal device. read() takes the first two
 * items of the "p" reply as start and end, or blanks both when fewer come back. program() writes
 * the range back only when both fields parse as unsigned numbers.
 */
using System;
namespace FPUser
{
    using System.ComponentModel;
    
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_invoice: pg_base
    {
        public const string cat = "Обхват на номерата на фактурите";

        [DisplayName("Начален номер")]
        [Category(cat)]
        [PropertyOrder(Order = 1)]
        public string inv_start{ get; set; }

        [DisplayName("Краен номер")]
        [Category(cat)]
        [PropertyOrder(Order = 2)]
        public string inv_end{ get; set; }

        public override void read()
        {
            string[] all = fp.SendCommandGetArray("p");
            if (all.Length >= 2) {
                inv_start = all[0];
                inv_end = all[1];
            } else {
                inv_start = "";
                inv_end = "";
            }
        }

        public override void program()
        {
            // read ranges
            UInt64 inv_from = 0, inv_to = 0;

            // If either field is blank or not a whole non-negative number, nothing is sent. Each
            // number is zero-padded to ten digits, e.g. 42 becomes "0000000042".
            if (UInt64.TryParse(this.inv_start, out inv_from) && UInt64.TryParse(this.inv_end, out inv_to))
                fp.SendCommand(true, "P{0:0000000000};{1:0000000000}", inv_from, inv_to);
        }

        public override string title() { return "Номера на фактури"; }
    }
}
