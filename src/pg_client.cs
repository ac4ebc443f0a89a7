/*
 * Edits one client record of the fiscal device in a property grid. read() fetches the record for
 * the current number with an "RR" command and splits the reply into fields. program() writes every
 * field back with an "RP" command. The _number string shown in the grid is the only stored key,
 * and the private number property converts it for both commands.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tremol;

namespace FPUser
{
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_client : pg_base
    {
        public const string cat = "Данни на клиент";

		[DisplayName("Номер")]
		[Category(cat)]
		[TypeConverter(typeof(NumberConverter))]
        [PropertyOrder(Order=1)]
        public string _number {
		    get;
		    set;
		}
        /// <summary>
        /// Integer view of _number. Text that does not parse gives 0, so "12" becomes 12 and "abc"
        /// becomes 0. Setting it rewrites _number.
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

        [DisplayName("Фирма")]
        [Category(cat)]
        [PropertyOrder(Order = 2)]
        public string name
        {
            get;
            set;
        }

        [DisplayName("№ по ЗДДС")]
        [Category(cat)]
        [PropertyOrder(Order = 3)]
        public string vat
        {
            get;
            set;
        }

        [DisplayName("Тип идентификатор")]
        [Category(cat)]
        [TypeConverter(typeof(UIC_Converter))]
        [PropertyOrder(Order = 4)]
        public string uic_type
        {
            get;
            set;
        }

        [DisplayName("Номер")]
        [Category(cat)]
        [PropertyOrder(Order = 5)]
        public string uic
        {
            get;
            set;
        }

        [DisplayName("Адрес")]
        [Category(cat)]
        [PropertyOrder(Order = 6)]
        public string address
        {
            get;
            set;
        }

        [DisplayName("Получател")]
        [Category(cat)]
        [PropertyOrder(Order = 7)]
        public string person
        {
            get;
            set;
        }

        public pg_client()
        {
            number = 1;
            name = "";
            vat = "";
            uic = "";
            // The default type is the first UIC_Converter entry, which is also the entry read()
            // falls back to.
            uic_type = UIC_Converter.Values[0];
            address = "";
            person = "";
        }

        public override void read()
        {
            // Reply entry 0 (width -1) is not used. Entries 1 to 6 are name, person, VAT number,
            // identifier, address and type code, with the same widths program() passes to fix.
            // {0:0000} pads the number, so 5 is sent as 0005.
            String[] r = fp.SendCommandGetArray(new int[] { -1, 26, 16, 13, 13, 30, 1 }, "RR;{0:0000}", number);
            name = r[1].TrimEnd(' ');
            person = r[2].TrimEnd(' ');
            vat = r[3].TrimEnd(' ');
            uic = r[4].TrimEnd(' ');
            address = r[5].TrimEnd(' ');
            int uic_type_code = 0;
            int.TryParse(r[6], out uic_type_code);
            // A code that fails to parse, or lies outside UIC_Converter.Values, maps to entry 0,
            // so a bad reply cannot index past the list.
            if (uic_type_code < 0 || uic_type_code >= UIC_Converter.Values.Length)
            {
                uic_type_code = 0;
            }
            uic_type = UIC_Converter.Values[uic_type_code];
        }

        public override void program()
        {
            // Only the first character of the chosen type text is sent as the code; an empty type
            // sends '0'.
            char c = '0';
            if (uic_type.Length > 0)
            {
                c = uic_type[0];
            }
            String s = String.Format("RP;{0:0000};{1};{2};{3};{4};{5};{6}",
                number,
                fix(name, 26),
                fix(person,16),
                fix(vat,13),
                fix(uic,13),
                fix(address,30),
                c);

            fp.SendCommand(true, s);
        }

        public override string title()
        {
            return "Програмиране на клиенти";
        }
    }
}
