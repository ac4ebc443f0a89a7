/*
 * Holds option sets that are edited through a property grid, as the display-name, category,
 * ordering and browsable attributes show. The operator number is stored as editable text in _op,
 * and a hidden integer property op converts to and from that text. rapo_options adds a currency
 * flag, a flag for printing the cash balance, and a note. rapo_options_kl carries only the
 * operator and the password.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace FPUser
{
    public class rapo_options
    {
        public const string cat = "Допълнителни параметри";

#region op
        [DisplayName("Оператор")]
        [Category(cat)]
        [TypeConverter(typeof(NumberConverter))]
        [DefaultValue(1)]
        [PropertyOrder(Order = 1)]
        public string _op { get; set; }
        /// <summary>
        /// Browsable(false) hides this from the grid, so users edit only _op.
        /// </summary>
        [Browsable(false)]
        public int op
        {
            // TryParse leaves r at 0 on null, empty or non-numeric text, so "abc" reads as 0
            // instead of throwing.
            get { int r; Int32.TryParse(_op, out r); return r; }
            set { _op = value.ToString(); }
        }
#endregion

#region pwd
        [DisplayName("Парола")]
        [Category(cat)]
        [DefaultValue("0")]
        [PropertyOrder(Order = 2)]
        public string pwd { get; set; }
#endregion

#region currency
        /// <summary>
        /// Browsable(false) keeps currency out of the grid, but the constructor still sets it.
        /// </summary>
        [DisplayName("Валута")]
        [Browsable(false)]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 3)]
        public _bool_bg currency { get; set; }
        #endregion

#region print_cash_availability
        [DisplayName("Печат на касова наличност")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 4)]
        public _bool_bg print_cash_availability { get; set; }
        #endregion

#region note
        [DisplayName("Забележка")]
        [Category(cat)]
        [PropertyOrder(Order = 5)]
        public string note { get; set; }
#endregion

        public rapo_options()
        {
            // This goes through the op setter, so _op starts as the text "1".
            op = 1;
            pwd = "0";
            currency = _bool_bg.не;
            print_cash_availability = _bool_bg.не;
            // The note starts empty rather than null.
            note = "";
        }
    }

    /// <summary>
    /// Uses the same grid attributes and the same text-backed operator pattern as rapo_options.
    /// </summary>
    public class rapo_options_kl
    {
        public const string cat = "Допълнителни параметри";

        #region op
        [DisplayName("Оператор")]
        [Category(cat)]
        [TypeConverter(typeof(NumberConverter))]
        [DefaultValue(1)]
        [PropertyOrder(Order = 1)]
        public string _op { get; set; }
        [Browsable(false)]
        public int op
        {
            // Unparsable text gives 0 here too.
            get { int r; Int32.TryParse(_op, out r); return r; }
            set { _op = value.ToString(); }
        }
        #endregion

        #region pwd
        [DisplayName("Парола")]
        [Category(cat)]
        [PropertyOrder(Order = 2)]
        public string pwd { get; set; }
        #endregion

        public rapo_options_kl()
        {
            op = 1;
            pwd = "0";
        }
    }
}
