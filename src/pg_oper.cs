/*
 * Two property-grid pages built on pg_base. pg_oper reads and writes one operator's name and
 * password through the device library's OperatorInfo calls, keyed by the current number.
 * pg_ext_display sends two text lines to an external display and reads nothing back from the
 * device.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace FPUser
{
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_oper : pg_base
    {
        public const string cat = "Данни на оператор";

		[DisplayName("Номер")]
        [Category(cat)]
		[TypeConverter(typeof(NumberConverter))]
        [PropertyOrder(Order=1)]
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
        [Category(cat)]
        [PropertyOrder(Order = 2)]
        public string name
        {
            get;
            set;
        }

        [DisplayName("Парола")]
        [Category(cat)]
        [PropertyOrder(Order = 3)]
        public string password
        {
            get;
            set;
        }

        public pg_oper()
        {
            number = 1;
            name = "";
            password = "0000";
        }

        public override void read()
        {
            // The value typed into _number selects which operator record is loaded.
            Tremol.FP.OperatorInfo u = fp.GetOperatorInfo(number);
            name = u.Name;
            password = u.Password;
        }

        public override void program()
        {
            // Builds a new record from the grid values, so number, name and password are written
            // together in one call.
            Tremol.FP.OperatorInfo u = new Tremol.FP.OperatorInfo(number, name, password);
            fp.SetOperatorInfo(u);
        }

        public override string title()
        {
            return "Програмиране на оператори";
        }
    }

    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_ext_display : pg_base
    {
        public const string cat = "Текст на дисплея";

        [DisplayName("Ред 1")]
        [Category(cat)]
        [PropertyOrder(Order = 1)]
        public string line1 {
            get;
            set;
        }

        [DisplayName("Ред 2")]
        [Category(cat)]
        [PropertyOrder(Order = 2)]
        public string line2 {
            get;
            set;
        }

        /// <summary>
        /// Overridden to false; read() on this page fetches nothing from the device.
        /// </summary>
        public override bool auto_read
        {
            get
            {
                return false;
            }
        }

        public pg_ext_display()
        {
        }

        public override void read()
        {
            // Reading only blanks both lines and sends no query.
            line1 = "";
            line2 = "";
        }

        public override void program()
        {
            fp.DisplayLine1(line1);
            fp.DisplayLine2(line2);
        }

        public override string title()
        {
            return "Управление на външен дисплей";
        }
    }
}
