/*
 * Two property pages that set the fiscal device's clock, either from the PC clock or from a date
 * and time edited in the grid. Each reads the device time into date_time, exposes the date and the
 * time as separate fields, and has program() send either DateTime.Now or the edited value.
 * pg_time0 keeps the choice in a hidden flag that every read() turns back on. pg_time shows it as
 * a yes/no field, and after setting the time it waits, pauses and clears the serial input buffer.
 */
using System;
namespace FPUser
{
    using System.ComponentModel;
    
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_time0: pg_base
    {
        public const string cat = "Часовник на фискалното устройство";

        public override void read()
        {
            try{
                date_time = fp.GetDateTime();
            }catch{
                // An unreadable device clock shows as DateTime.MinValue.
                date_time = DateTime.MinValue;
            }
            // Each read re-arms syncing to the PC clock, so program() sends DateTime.Now unless
            // the date or time is edited after the read.
            auto_time = true;
        }

        public override void program()
        {
            fp.SetDateTime(auto_time ? DateTime.Now : date_time);
        }

        private DateTime date_time;
        
        private bool auto_time = true;

        [DisplayName("Дата")]
        [Category(cat)]
        [PropertyOrder(Order = 1)]
        public DateTime date {
            get {
                return date_time;
            }
            // Unlike pg_time, this date setter replaces the whole value, including the time of
            // day.
            set {
                date_time = value;
                auto_time = false;
            }
        }
        
        [DisplayName("Час")]
        [Category(cat)]
        [PropertyOrder(Order = 2)]
        [RefreshProperties(RefreshProperties.All)]
        public string time {
            get {
                return date_time.ToString("HH:mm:ss");
            }
            set {
                DateTime t;
                // Text that does not parse is ignored. Otherwise only the hours, minutes and
                // seconds are taken, e.g. "14:05" gives 14:05:00 on the current date_time's day.
                if (DateTime.TryParse(value, out t)){
                    date_time = new DateTime(date_time.Year, date_time.Month, date_time.Day, t.Hour, t.Minute, t.Second);
                    auto_time = false;
                }
            }
        }

        public pg_time0(){ 
            date_time = DateTime.Now;
        }

        public override string title() { return "Сверяване на дата и час"; }

    }
    
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_time: pg_base
    {
        public const string cat = "Часовник на фискалното устройство";
        
        public override void read()
        {
            try{
                date_time = fp.GetDateTime();
            }catch{
                // An unreadable clock falls back to a fixed default moment. auto_time is left as
                // it was, unlike in pg_time0.
                date_time = new DateTime(2000, 1, 1, 12, 0, 0);
            }
        }

        public override void program()
        {
            fp.SetDateTime(auto_time == _bool_bg.ДА ? DateTime.Now : date_time);
            
            // Waits for the device after the clock change, pauses half a second, then drops any
            // bytes it sent, so the next command does not read them as its reply.
            fp.WaitIfBusy(3000, false);
            System.Threading.Thread.Sleep(500);
            fp.port.DiscardInBuffer();
        }
        
        private DateTime date_time;
        
        [DisplayName("Дата")]
        [Category(cat)]
        [TypeConverter(typeof(MyDateTimeConverter))]
        [PropertyOrder(Order = 1)]
        public DateTime date {
            get {
                return date_time;
            }
            set {
                // Changing the date keeps the current time of day, e.g. picking another day keeps
                // 09:30:00, and it turns off syncing with the PC clock.
                date_time = new DateTime(value.Year, value.Month, value.Day, date_time.Hour, date_time.Minute, date_time.Second);
                auto_time = _bool_bg.не;
            }
        }
        
        [DisplayName("Час")]
        [Category(cat)]
        [PropertyOrder(Order = 2)]
        [RefreshProperties(RefreshProperties.All)]
        public string time {
            get {
                return date_time.ToString("HH:mm:ss");
            }
            set {
                DateTime t;
                if (DateTime.TryParse(value, out t)){
                    date_time = new DateTime(date_time.Year, date_time.Month, date_time.Day, t.Hour, t.Minute, t.Second);
                    auto_time = _bool_bg.не;
                }
            }
        }
        
        [DisplayName("Синхронизиране с Windows")]
        [Category(cat)]
        [DefaultValue(_bool_bg.ДА)]
        [PropertyOrder(Order = 3)]
        public _bool_bg auto_time{ get; set; }

        public pg_time(){ 
            date_time = DateTime.Now;
            // Starts with syncing on, matching DefaultValue(ДА).
            auto_time = _bool_bg.ДА;
        }

        public override string title() { return "Сверяване на дата и час"; }
    }
}
