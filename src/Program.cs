using System;
using System.Windows.Forms;

namespace FPUser
{
    public enum _bool_bg { не, ДА }

    /// <summary>
    /// The tax authority's payment codes, in the order of their numbers 0 to 10.
    /// </summary>
    public enum _pay_code { Брой, Чек, Талон, Външен_талон, Амбалаж, Обслужване, Повреди, Карта, Банка, Резерв_1, Резерв_2 }

    public static class Program
    {
        /// <summary>
        /// Set by the main window from the status reply: a cash register, a device with the old
        /// journal, and its serial and fiscal memory numbers.
        /// </summary>
        public static bool bus_ecr;
        public static bool old_KL;
        public static string device_serial = "";
        public static string device_fm = "";

        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
