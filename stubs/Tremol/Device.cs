// Stand-in for the fiscal device itself, which is not rebuilt here: an in-memory device that keeps
// its state and answers the driver's commands from it. The environment variable TREMOL_DEVICE picks
// its kind: fp (fiscal printer, the default), ecr (cash register) or old (fiscal printer with the
// old journal). What it prints, and writes to its SD card or USB disk, goes to standard output, one
// line each, prefixed "printer: ", "sd: " or "usb: ".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Tremol
{
    /// <summary>
    /// The link to a device; each port name keeps its own device while the program runs.
    /// </summary>
    public class DevicePort
    {
        static readonly Dictionary<string, Device> devices = new Dictionary<string, Device>();
        readonly Device device;
        readonly List<byte> input = new List<byte>();

        DevicePort(Device device) { this.device = device; }

        public static DevicePort Open(string name)
        {
            lock (devices)
            {
                Device d;
                if (!devices.TryGetValue(name, out d))
                    devices[name] = d = new Device(Environment.GetEnvironmentVariable("TREMOL_DEVICE") ?? "fp");
                return new DevicePort(d);
            }
        }

        /// <summary>
        /// The device's reply frame, its error code and then its data, waits in the input buffer.
        /// </summary>
        public void Write(byte[] cmd)
        {
            byte code = 0;
            byte[] data = new byte[0];
            try { data = device.Execute(cmd); }
            catch (DeviceError e) { code = (byte)e.Code; }
            input.Add(code);
            input.AddRange(data);
        }

        public byte[] Read()
        {
            byte[] r = input.ToArray();
            input.Clear();
            return r;
        }

        public void DiscardInBuffer() { input.Clear(); }
    }

    class DeviceError : Exception
    {
        public readonly int Code;
        public DeviceError(int code) { Code = code; }
    }

    /// <summary>
    /// An article or a department.
    /// </summary>
    class Item
    {
        public string name = Device.fix("", 34), barcode = "";
        public char tax = 'Б';
        public decimal price, turnover, qty, refund, refund_qty, stock;
        public int free_price, qty_mode, dept, z_no;
        public bool single;
        public DateTime z_date;
        public Item copy() { return (Item)MemberwiseClone(); }
    }

    class Doc
    {
        public int no, kind, z;
        public DateTime time;
        public decimal total;
        public bool sent = true;
        public List<string> lines;
    }

    class Device
    {
        /// <summary>
        /// Document kinds: receipts 0-5 take receipt flag bits 0-5, the rest report flag bits 0-4.
        /// </summary>
        static readonly string[] kinds = { "ФИСКАЛЕН БОН", "ФАКТУРА", "СТОРНО", "КРЕДИТНО ИЗВЕСТИЕ",
            "СЛУЖЕБНО ВЪВЕДЕНИ", "СЛУЖЕБНО ИЗВЕДЕНИ", "ДУБЛИКАТ", "Z ОТЧЕТ", "X ОТЧЕТ", "ДРУГ ОТЧЕТ", "ОТЧЕТ НА ФП" };
        const int Z = 7, X = 8;
        const string serial = "ZK100001", fm = "50100001";
        static readonly CultureInfo inv = CultureInfo.InvariantCulture;
        readonly Encoding enc = Encoding.GetEncoding(1251);
        readonly string kind;
        bool ecr { get { return kind == "ecr"; } }

        string[] settings = { "0001", "1", "1", "1", "0", "0", "0", "0", "0", "0" };
        string asb = "0", auto_z = "0";
        TimeSpan clock = TimeSpan.Zero;
        string[] vat = { "20.00%", "09.00%", "00.00%", "-1.00%", "-1.00%", "-1.00%", "-1.00%", "-1.00%" };
        long inv_start = 1, inv_end = 1000;
        string[] pay_names;
        byte[] pay_codes = { (byte)'0', (byte)'1', (byte)'2', (byte)'7', 255 };
        decimal pay_rate = 1.95583m;
        readonly Dictionary<int, Item> articles = new Dictionary<int, Item>();
        readonly Item[] depts = new Item[100];
        readonly string[,] ops = new string[21, 2];
        readonly Dictionary<int, string[]> clients = new Dictionary<int, string[]>();
        readonly string[] display = { "", "" };
        readonly List<Doc> journal = new List<Doc>();
        int z_number;
        DateTime z_time;

        public Device(string kind)
        {
            this.kind = kind;
            pay_names = ecr
                ? new[] { "В брой", "Чек", "Талон", "Вн.талон", "Амбалаж", "Обслужв.", "Повреди", "Карта", "Банка", "Резерв 1", "Резерв 2", "Валута" }
                : new[] { "В брой", "Чек", "Талон", "Карта", "Валута" };
            for (int i = 1; i <= 20; i++)
            {
                ops[i, 0] = "Оператор " + i;
                ops[i, 1] = "0";
            }
            // A few closed days of documents of every kind, each day closed by a Z report, and one
            // receipt of today not yet sent to the tax authority.
            int[][] days = { new[] { 0, 1, 2, 4, X, Z }, new[] { 0, 3, 5, 6, 9, 10, Z }, new[] { 0, 0, 1, Z } };
            for (int d = 0; d < days.Length; d++)
                for (int j = 0; j < days[d].Length; j++)
                {
                    int k = days[d][j];
                    add_doc(k, DateTime.Today.AddDays(d - days.Length).AddHours(9).AddMinutes(30 * j), k < 6 ? 1.25m * (journal.Count + 1) : 0m, null);
                    if (k == Z)
                        z_time = journal.Last().time;
                }
            add_doc(0, DateTime.Today.AddHours(8), 12.5m, null).sent = false;
            for (int i = 0; i < depts.Length; i++)
                depts[i] = new Item { z_no = z_number, z_date = z_time };
            string[] names = { "Хляб", "Мляко", "Вода" };
            for (int i = 0; i < names.Length; i++)
            {
                Item a = article(i + 1);
                a.name = fix(names[i], 34);
                a.price = 1.2m * (i + 1);
                a.dept = i < 2 ? 1 : 2;
                a.qty = 10;
                a.turnover = a.price * a.qty;
                depts[a.dept].turnover += a.turnover;
                depts[a.dept].qty += a.qty;
            }
            article(2).barcode = "3800123456789";
            depts[1].name = fix("Храни", 34);
            depts[2].name = fix("Напитки", 34);
        }

        public static string fix(string s, int len) { return FP.fix_len(s, len); }

        DateTime now { get { return DateTime.Now + clock; } }

        string version { get { return "1.00-" + kind; } }

        static string stamp(DateTime t) { return t.ToString("dd-MM-yyyy HH:mm", inv); }

        Doc add_doc(int k, DateTime time, decimal total, List<string> lines)
        {
            Doc d = new Doc { no = journal.Count + 1, kind = k, time = time, total = total, z = z_number + 1, lines = lines };
            if (d.lines == null)
                d.lines = new List<string> { string.Format("{0} № {1:000000}", kinds[k], d.no),
                    stamp(d.time), string.Format(inv, "ОБЩА СУМА {0:0.00}", total) };
            journal.Add(d);
            if (k == Z)
                z_number++;
            return d;
        }

        Item article(int n)
        {
            Item a;
            if (!articles.TryGetValue(n, out a))
                articles[n] = a = new Item { z_no = z_number, z_date = z_time };
            return a;
        }

        static int number(string s, int min, int max)
        {
            int n;
            if (!int.TryParse(s, NumberStyles.None, inv, out n) || n < min || n > max)
                throw new DeviceError(2);
            return n;
        }

        static decimal amount(string s)
        {
            decimal d;
            if (!decimal.TryParse(s.Trim(), NumberStyles.AllowDecimalPoint | NumberStyles.AllowLeadingSign, inv, out d))
                throw new DeviceError(2);
            return d;
        }

        static char tax(string s)
        {
            if (s.Length != 1 || "АБВГДЕЖЗ".IndexOf(s[0]) < 0)
                throw new DeviceError(2);
            return s[0];
        }

        /// <summary>
        /// An empty or missing field in a write leaves its value.
        /// </summary>
        static bool set(string[] f, int i) { return f.Length > i && f[i].Length > 0; }

        /// <summary>
        /// Fields joined by ';': a string in the device's encoding, a byte as it is.
        /// </summary>
        byte[] reply(params object[] fields)
        {
            List<byte> r = new List<byte>();
            for (int i = 0; i < fields.Length; i++)
            {
                object o = fields[i];
                if (i > 0)
                    r.Add((byte)';');
                if (o is byte)
                    r.Add((byte)o);
                else
                    r.AddRange(enc.GetBytes(Convert.ToString(o, inv)));
            }
            return r.ToArray();
        }

        static void output(string device, IEnumerable<string> lines)
        {
            foreach (string line in lines)
                Console.WriteLine(device + ": " + line);
        }

        public byte[] Execute(byte[] cmd)
        {
            List<byte[]> parts = new List<byte[]>();
            for (int start = 0, i = 0; i <= cmd.Length; i++)
                if (i == cmd.Length || cmd[i] == ';')
                {
                    parts.Add(cmd.Skip(start).Take(i - start).ToArray());
                    start = i + 1;
                }
            string[] f = parts.Select(p => enc.GetString(p)).ToArray();
            string head = f[0], arg = head.Length > 0 ? head.Substring(1) : "";
            switch (head.Length > 0 ? head[0] : ' ')
            {
                case 'I':
                    return reply(serial, fm, "201234567", version, ecr ? "1" : "0", kind == "old" ? "1" : "0");
                case 'k':
                    return read_article(arg, f);
                case 'K':
                    write_article(number(arg, 1, 1000), f, parts);
                    break;
                case 'g':
                    {
                        Item d = depts[number(arg, 0, 99)];
                        if (f.Length < 2 || f[1] != "\"")
                            throw new DeviceError(2);
                        return reply(arg, "\"", d.name, d.tax.ToString(), d.price.ToString("0.00", inv), (d.free_price | (d.single ? 4 : 0)).ToString(),
                            d.turnover.ToString("0.00", inv), d.qty.ToString("0.000", inv), d.refund.ToString("0.00", inv),
                            d.refund_qty.ToString("0.000", inv), d.z_no, stamp(d.z_date));
                    }
                case 'G':
                    {
                        int n = number(arg, 0, 99);
                        Item d = depts[n].copy();
                        d.name = fix(set(f, 1) ? f[1] : d.name.Substring(0, 20), 20) + fix(set(f, 5) ? f[5] : d.name.Substring(20), 14);
                        if (set(f, 2))
                            d.tax = tax(f[2]);
                        if (set(f, 3))
                            d.price = amount(f[3]);
                        if (set(f, 4))
                        {
                            int flags = number(f[4], 0, 6);
                            d.free_price = number((flags & 3).ToString(), 0, 2);
                            d.single = (flags & 4) != 0;
                        }
                        depts[n] = d;
                        break;
                    }
                case 'u':
                    {
                        int n = number(arg, 1, 20);
                        return reply(arg, ops[n, 0], ops[n, 1]);
                    }
                case 'U':
                    {
                        int n = number(arg, 1, 20);
                        if (set(f, 1))
                            ops[n, 0] = f[1];
                        if (set(f, 2))
                            ops[n, 1] = f[2];
                        break;
                    }
                case 'e':
                    return reply(settings);
                case 'E':
                    {
                        string[] s = (string[])settings.Clone();
                        if (arg.Length > 0)
                            s[0] = number(arg, 1, 9999).ToString("0000");
                        for (int i = 1; i < s.Length; i++)
                            if (set(f, i))
                                s[i] = number(f[i], 0, 1).ToString();
                        settings = s;
                        break;
                    }
                case 'f':
                    asb = number(arg, 0, 1).ToString();
                    break;
                case 'O':
                    if (head != "OH" || f.Length < 2)
                        throw new DeviceError(1);
                    if (f[1] == "R")
                        return reply("OH", "R", auto_z);
                    if (f[1] != "W" || f.Length < 3)
                        throw new DeviceError(2);
                    auto_z = number(f[2], 0, 1).ToString();
                    break;
                case 'h':
                    return reply(now.ToString("dd-MM-yy HH:mm:ss", inv));
                case 'H':
                    {
                        DateTime t;
                        if (!DateTime.TryParseExact(arg, "dd-MM-yy HH:mm:ss", inv, DateTimeStyles.None, out t))
                            throw new DeviceError(2);
                        clock = t - DateTime.Now;
                        break;
                    }
                case 'b':
                    return reply(vat);
                case 'B':
                    {
                        if (f.Length != 9)
                            throw new DeviceError(2);
                        string[] v = (string[])vat.Clone();
                        for (int i = 0; i < 8; i++)
                            if (set(f, i + 1))
                            {
                                decimal r = f[i + 1].EndsWith("%") ? amount(f[i + 1].TrimEnd('%')) : -2;
                                if (r != -1 && (r < 0 || r >= 100))
                                    throw new DeviceError(2);
                                v[i] = r == -1 ? "-1.00%" : r.ToString("00.00", inv) + "%";
                            }
                        vat = v;
                        break;
                    }
                case 'p':
                    return reply(inv_start.ToString("0000000000"), inv_end.ToString("0000000000"));
                case 'P':
                    {
                        long a, b;
                        if (f.Length != 2 || f[0].Length != 11 || f[1].Length != 10 || !long.TryParse(arg, NumberStyles.None, inv, out a)
                            || !long.TryParse(f[1], NumberStyles.None, inv, out b) || a > b)
                            throw new DeviceError(2);
                        inv_start = a;
                        inv_end = b;
                        break;
                    }
                case 'd':
                    return read_payments();
                case 'D':
                    {
                        int n = number(arg, 0, pay_names.Length - 1);
                        if (set(f, 1))
                            pay_names[n] = f[1].TrimEnd(' ');
                        if (set(f, 2) && n == pay_names.Length - 1)
                            pay_rate = amount(f[2]);
                        if (!ecr && parts.Count > 3 && parts[3].Length > 0)
                        {
                            if (parts[3][0] != 255 && (parts[3][0] < '0' || parts[3][0] > '0' + 10))
                                throw new DeviceError(2);
                            pay_codes[n] = parts[3][0];
                        }
                        break;
                    }
                case 'R':
                    return client(head, f, enc.GetString(cmd));
                case 'N':
                    {
                        if (head != "NR")
                            throw new DeviceError(1);
                        Doc last = journal.LastOrDefault(d => d.sent && d.kind < 6);
                        Doc first = journal.FirstOrDefault(d => !d.sent && d.kind < 6);
                        List<object> r = new List<object> { last == null ? "0" : last.no.ToString(), last == null ? "0" : stamp(last.time),
                            first == null ? "0" : first.no.ToString(), first == null ? "0" : stamp(first.time) };
                        if (first != null)
                            r.Add("Няма връзка със сървъра");
                        return reply(r.ToArray());
                    }
                case 'L':
                    display[number(arg, 1, 2) - 1] = fix(f.Length > 1 ? f[1] : "", 20);
                    break;
                case '?':
                    output("printer", new[] { "ДИАГНОСТИКА", "ФУ " + serial, "ФП " + fm, "ВЕРСИЯ " + version, stamp(now) });
                    break;
                case '|':
                    return read_journal(head, f);
                case 'X':
                case 'Z':
                    report(head[0] == 'Z', number(arg, 1, 20), f);
                    break;
                default:
                    throw new DeviceError(1);
            }
            return new byte[0];
        }

        byte[] read_article(string arg, string[] f)
        {
            Item a = article(number(arg, 1, 1000));
            if (f.Length == 2 && f[1] == "3")
                return reply(arg, "3", fix(a.barcode, 13));
            if (f.Length != 2 || f[1] != "\"")
                throw new DeviceError(2);
            return reply(arg, "\"", a.name, a.price.ToString("0.00", inv), (byte)(0x80 | a.free_price | a.qty_mode << 2 | (a.single ? 16 : 0)),
                a.tax.ToString(), (byte)(0x80 | a.dept), a.turnover.ToString("0.00", inv), a.qty.ToString("0.000", inv),
                a.refund.ToString("0.00", inv), a.refund_qty.ToString("0.000", inv), a.z_no, stamp(a.z_date),
                a.stock.ToString("0.000", inv), fix(a.barcode, 13));
        }

        /// <summary>
        /// #@1+$ name, price, free price, tax, department byte, single; #@2+$ stock, quantity mode;
        /// #@3+$ barcode.
        /// </summary>
        void write_article(int n, string[] f, List<byte[]> parts)
        {
            Item a = article(n).copy();
            string rec = f.Length > 1 ? f[1] : "";
            if (rec == "#@1+$")
            {
                if (set(f, 2))
                    a.name = fix(f[2], 34);
                if (set(f, 3))
                    a.price = amount(f[3]);
                if (set(f, 4))
                    a.free_price = number(f[4], 0, 2);
                if (set(f, 5))
                    a.tax = tax(f[5]);
                if (parts.Count > 6 && parts[6].Length > 0)
                {
                    if (parts[6].Length != 1 || parts[6][0] < 0x80)
                        throw new DeviceError(2);
                    a.dept = number((parts[6][0] & 127).ToString(), 0, 99);
                }
                if (set(f, 7))
                    a.single = number(f[7], 0, 1) == 1;
            }
            else if (rec == "#@2+$")
            {
                if (set(f, 2))
                    a.stock = amount(f[2]);
                if (set(f, 3))
                    a.qty_mode = number(f[3], 0, 2);
            }
            else if (rec == "#@3+$" && f.Length > 2)
            {
                string code = f[2].Trim();
                if (code.Length > 0 && (code.Length != 13 || !code.All(char.IsDigit)))
                    throw new DeviceError(2);
                if (code.Length > 0 && articles.Any(x => x.Key != n && x.Value.barcode == code))
                    throw new DeviceError(4);
                a.barcode = code;
            }
            else
                throw new DeviceError(2);
            articles[n] = a;
        }

        /// <summary>
        /// Printer: five names of 10, the rate, five code bytes, each closed by ';'. Register: twelve
        /// names and the rate of the last payment, joined by ';'.
        /// </summary>
        byte[] read_payments()
        {
            string rate = pay_rate.ToString("00000.00000", inv);
            if (ecr)
                return reply(pay_names.Concat(new[] { rate }).ToArray());
            List<byte> r = new List<byte>();
            foreach (string name in pay_names)
                r.AddRange(enc.GetBytes(fix(name, 10) + ";"));
            r.AddRange(enc.GetBytes(rate + ";"));
            foreach (byte code in pay_codes)
                r.AddRange(new byte[] { code, (byte)';' });
            return r.ToArray();
        }

        /// <summary>
        /// RR;{nnnn} reads a client; RP;{nnnn} writes its fields, taken by their widths.
        /// </summary>
        byte[] client(string head, string[] f, string cmd)
        {
            int[] widths = { 26, 16, 13, 13, 30, 1 };
            int n = number(f.Length > 1 ? f[1] : "", 1, 1000);
            string[] c;
            if (!clients.TryGetValue(n, out c))
                c = widths.Select(w => fix(w == 1 ? "0" : "", w)).ToArray();
            if (head == "RR")
                return reply(new object[] { f[1] }.Concat(c).ToArray());
            if (head != "RP")
                throw new DeviceError(1);
            c = (string[])c.Clone();
            string rest = cmd.Substring(Math.Min(cmd.Length, 4 + f[1].Length));
            for (int i = 0; i < widths.Length && rest.Length > 0; i++)
            {
                if (rest[0] != ';')
                    c[i] = fix(rest, widths[i]);
                rest = rest.Substring(Math.Min(rest.Length, rest[0] == ';' ? 1 : widths[i] + 1));
            }
            number(c[5], 0, 3);
            clients[n] = c;
            return new byte[0];
        }

        /// <summary>
        /// Documents in the range that starts at field i: *, N;from;to, Z;from;to or D;ddMMyy;ddMMyy.
        /// </summary>
        IEnumerable<Doc> range(string[] f, int i)
        {
            if (f.Length == i + 1 && f[i] == "*")
                return journal;
            if (f.Length != i + 3)
                throw new DeviceError(2);
            if (f[i] == "D")
            {
                DateTime a, b;
                if (!DateTime.TryParseExact(f[i + 1], "ddMMyy", inv, DateTimeStyles.None, out a)
                    || !DateTime.TryParseExact(f[i + 2], "ddMMyy", inv, DateTimeStyles.None, out b))
                    throw new DeviceError(2);
                return journal.Where(d => d.time.Date >= a && d.time.Date <= b);
            }
            int from = number(f[i + 1], 0, 999999), to = number(f[i + 2], 0, 999999);
            if (f[i] == "N")
                return journal.Where(d => d.no >= from && d.no <= to);
            if (f[i] == "Z")
                return journal.Where(d => d.z >= from && d.z <= to);
            throw new DeviceError(2);
        }

        byte[] read_journal(string head, string[] f)
        {
            if (head.Length != 3 || (head[1] != 'j' && head[1] != 'J'))
                throw new DeviceError(1);
            IEnumerable<string> lines;
            char out_to = head[2];
            if (head == "|J8")
            {
                lines = range(f, 1).Select(d => string.Format(inv, "{0};{1:ddMMyyHHmmss};{2};{3:0.00}", d.no, d.time, d.kind, d.total));
                out_to = '0';
            }
            else if (head[1] == 'J')
                lines = range(f, 1).SelectMany(d => d.lines);
            else
            {
                if (f.Length < 5 || f[2].Length != 1 || f[3].Length != 1 || (f[1] != "C" && f[1] != "X"))
                    throw new DeviceError(2);
                int rcpt = f[2][0], rep = f[3][0];
                IEnumerable<Doc> docs = range(f, 4).Where(d => ((d.kind < 6 ? rcpt >> d.kind : rep >> (d.kind - 6)) & 1) != 0);
                lines = f[1] == "C"
                    ? docs.Select(d => string.Format(inv, "{0},{1:dd.MM.yyyy HH:mm:ss},{2},{3:0.00}", d.no, d.time, kinds[d.kind], d.total))
                    : docs.SelectMany(d => d.lines);
            }
            if (out_to == '0')
                return reply(string.Join("", lines.Select(l => l + "\r\n")));
            if (out_to == '1')
                output("printer", lines);
            else if (out_to == '2')
                output("usb", lines);
            else if (out_to == (ecr ? 'S' : '4'))
                output("sd", lines);
            else
                throw new DeviceError(2);
            return new byte[0];
        }

        /// <summary>
        /// X{op};{pwd};{currency};{print cash};{note}: prints the report and keeps it in the journal;
        /// Z also zeroes the totals and stamps articles and departments with its number.
        /// </summary>
        void report(bool z, int op, string[] f)
        {
            if (f.Length != 5)
                throw new DeviceError(2);
            if (f[1] != ops[op, 1])
                throw new DeviceError(3);
            decimal total = depts.Sum(d => d.turnover);
            List<string> lines = new List<string> { z ? string.Format("Z ОТЧЕТ № {0:0000}", z_number + 1) : "X ОТЧЕТ",
                stamp(now), "ОПЕРАТОР " + op + " " + ops[op, 0] };
            for (int i = 0; i < depts.Length; i++)
                if (depts[i].turnover != 0)
                    lines.Add(string.Format(inv, "{0,2} {1} {2:0.00}", i, depts[i].name.Trim(), depts[i].turnover));
            lines.Add(string.Format(inv, "ОБЩО {0:0.00}", total));
            if (number(f[2], 0, 1) == 1)
                lines.Add("ВАЛУТА " + pay_names.Last());
            if (number(f[3], 0, 1) == 1)
                lines.Add(string.Format(inv, "КАСОВА НАЛИЧНОСТ {0:0.00}", total));
            if (f[4].Length > 0)
                lines.Add(f[4]);
            output("printer", lines);
            add_doc(z ? Z : X, now, total, lines);
            if (!z)
                return;
            z_time = now;
            foreach (Item a in articles.Values.Concat(depts))
            {
                a.turnover = a.qty = a.refund = a.refund_qty = 0;
                a.z_no = z_number;
                a.z_date = z_time;
            }
        }
    }
}
