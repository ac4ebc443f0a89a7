/*
 * Shows the state of the link with the revenue agency server. read() sends "NR;R;R" and fills in
 * the last sent receipt and the first unsent receipt, each as a number and a date-time, plus an
 * optional note.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Tremol;

namespace FPUser
{
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_nap : pg_base
    {
        public const string cat1 = "Последно изпратена бележка";
        public const string cat2 = "Първа неизпратена бележка";

        [DisplayName("Номер")]
        [Category(cat1)]
        [PropertyOrder(Order = 1)]
        public string no1
        {
            get;
            set;
        }

        [DisplayName("Дата и час")]
        [Category(cat1)]
        [PropertyOrder(Order = 2)]
        public string text1
        {
            get;
            set;
        }

        [DisplayName("Номер")]
        [Category(cat2)]
        [PropertyOrder(Order = 1)]
        public string no2
        {
            get;
            set;
        }

        [DisplayName("Дата и час")]
        [Category(cat2)]
        [PropertyOrder(Order = 2)]
        public string text2
        {
            get;
            set;
        }

        [DisplayName("Пояснение")]
        [Category(cat2)]
        [PropertyOrder(Order = 3)]
        public string note2
        {
            get;
            set;
        }

        public pg_nap()
        {
        }

        public override void form_shown(FormPG f)
        {
            // This class defines no program(), so the set button is hidden.
            f.buttonSet.Visible = false;
        }

		public override void read()
		{
            // Reply layout: [0] last sent number, [1] its time, [2] first unsent number, [3] its
            // time, optional [4] note.
            String[] s = fp.SendCommandGetArray("NR;R;R");
			note2 = "-";
            no1 = s[0];
            no2 = s[2];
            // A number of "0" means there is no such receipt, so it is shown as "-" with
            // explanatory text in place of the time field.
            if (no1 == "0")
            {
                no1 = "-";
                text1 = "Няма изпратени бележки";
            }
            else
            {
                text1 = s[1];
            }
            if (no2 == "0")
            {
                no2 = "-";
                text2 = "Няма неизпратени бележки";
            }
            else
            {
                text2 = s[3];
            }
            // Without a fifth field, the "-" set above stays as the note.
            if (s.Length > 4)
            {
                note2 = s[4];
            }
		}

        public override string title()
        {
            return "Връзка със сървъра на НАП";
        }
    }
}
