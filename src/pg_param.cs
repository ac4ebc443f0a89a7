/*
 * Shows the fiscal device's general settings as yes/no fields plus a point-of-sale number, and
 * writes them back. read() fills most fields from the device's Parameters object and takes the
 * automatic report flag from a separate "OH;R" reply. program() first sends all main settings in
 * one "E" command, then sends "f" and "OH;W" only for the nullable flags that hold a value.
 */
namespace FPUser
{
    using System;
    using System.ComponentModel;
    
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_param: pg_base
    {
        public const string cat = "Параметри";

        public pg_param()
        {
            // Matches DefaultValue(1), so the grid treats a fresh page as holding its default
            // number.
            this.pos_num = 1;
        }

        [DisplayName("Номер на касово място")]
        [Category(cat)]
        [DefaultValue(1)]
        [PropertyOrder(Order = 1)]
        public int pos_num{ get; set; }

        [DisplayName("Печат на лого")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 2)]
        public _bool_bg logo{ get; set; }

        [DisplayName("Работа с чекмедже")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 3)]
        public _bool_bg cash_drawer{ get; set; }
        
        [DisplayName("Автоматичен резач")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 4)]
        public _bool_bg auto_cut{ get; set; }

        [DisplayName("Прозрачен дисплей")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 5)]
        public _bool_bg display{ get; set; }

        [DisplayName("Детайлен артикулен отчет")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 6)]
        public _bool_bg short_ej{ get; set; }

        [DisplayName("Плащане с валута")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 7)]
        public _bool_bg foreign_currency{ get; set; }

        [DisplayName("Нисък шрифт на ЕКЛ")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 8)]
        public _bool_bg small_font{ get; set; }

        [DisplayName("Работа с 1 оператор")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 9)]
        public _bool_bg single_op{ get; set; }

        /// <summary>
        /// Hidden from the grid and never filled by read(), so it stays null unless set in code,
        /// and program() then skips the "f" command.
        /// </summary>
        [DisplayName("Автоматичен статус (ASB)")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 10)]
        [Browsable(false)]
        public _bool_bg? asb{ get; set; }

        [DisplayName("Печат на автоматичен отчет")]
        [Category(cat)]
        [DefaultValue(_bool_bg.не)]
        [PropertyOrder(Order = 11)]
        public _bool_bg? auto_z{ get; set; }

        public override void read()
        {
            Tremol.FP.Parameters all = fp.GetParameters();
            pos_num = all.POSNumber;
            logo = all.PrintLogo ? _bool_bg.ДА : _bool_bg.не;
            cash_drawer = all.OpenCashDrawer ? _bool_bg.ДА : _bool_bg.не;
            auto_cut = all.AutoCut ? _bool_bg.ДА : _bool_bg.не;
            display = all.TransparentDisplay ? _bool_bg.ДА : _bool_bg.не;
            short_ej = all.ShortEJ ? _bool_bg.ДА : _bool_bg.не;
            foreign_currency = all.TotalInForeignCurrency ? _bool_bg.ДА : _bool_bg.не;
            small_font = all.SmallFontEJ ? _bool_bg.ДА : _bool_bg.не;
            single_op = all.SingleOperator ? _bool_bg.ДА : _bool_bg.не;
            // The automatic report flag counts as on only when the reply ends in ";1"; any other
            // ending, such as ";0", reads as не.
            string s = fp.SendCommandGetString("OH;R");
            auto_z = s.EndsWith(";1") ? _bool_bg.ДА : _bool_bg.не;
        }

        /// <summary>
        /// Maps ДА to 1 and every other value to 0 for the command fields.
        /// </summary>
        private int b2c(_bool_bg flag){ return flag == _bool_bg.ДА ? 1 : 0; }

        public override void program()
        {
            // The POS number is padded to four digits, e.g. 7 becomes "0007". The ninth field is
            // always sent as 0, so single_op goes in the tenth place.
            fp.SendCommand(true, "E{0:0000};{1};{2};{3};{4};{5};{6};{7};{8};{9}", pos_num,
                   b2c(logo), b2c(cash_drawer), b2c(auto_cut), b2c(display), b2c(short_ej),
                   b2c(foreign_currency), b2c(small_font), 0, b2c(single_op)
            );
            if (asb != null){
                fp.SendCommand(true, "f{0}", b2c(asb.Value));
            }

            // After read() this always holds a value, so the flag is written back with "OH;W" on
            // every program() that follows a read.
            if (auto_z != null){
                fp.SendCommand(true, "OH;W;{0}", b2c(auto_z.Value));
            }
        }

        public override string title() { return "Настройки на ФУ"; }
    }
}
