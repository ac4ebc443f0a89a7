// Stand-in for the device maker's driver library, which no package registry serves: only the
// members that FPUser calls. It formats a command, hands its bytes to the device stand-in
// (Device.cs), takes the reply, splits and parses it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;

namespace Tremol
{
    /// <summary>
    /// An error code the device answered with.
    /// </summary>
    public class FPException : Exception
    {
        static readonly string[] texts = { "", "Непозната команда", "Невалидна стойност",
                                           "Грешна парола", "Баркодът е зает" };

        public int ErrorCode { get; private set; }

        public FPException(int code)
            : base(string.Format("Грешка {0}: {1}", code, code < texts.Length ? texts[code] : "устройството отказа"))
        {
            ErrorCode = code;
        }
    }

    public class FP
    {
        public Encoding TextEncoding = Encoding.GetEncoding(1251);
        public byte[] last_response_raw;
        public int[] last_response_array_offset;
        public DevicePort port;

        public void Open(string portName)
        {
            port = DevicePort.Open(portName);
        }

        static string format(string fmt, object[] args)
        {
            return args.Length == 0 ? fmt : string.Format(CultureInfo.InvariantCulture, fmt, args);
        }

        /// <summary>
        /// Sends the command; when wait is set, reads the reply and throws the device's error.
        /// </summary>
        public void SendCommand(bool wait, byte[] cmd)
        {
            if (port == null)
                throw new InvalidOperationException("Няма връзка с устройството.");
            port.DiscardInBuffer();
            port.Write(cmd);
            if (!wait)
                return;
            byte[] frame = port.Read();
            if (frame[0] != 0)
                throw new FPException(frame[0]);
            last_response_raw = new byte[frame.Length - 1];
            Array.Copy(frame, 1, last_response_raw, 0, last_response_raw.Length);
            split(null);
        }

        public void SendCommand(bool wait, string fmt, params object[] args)
        {
            SendCommand(wait, TextEncoding.GetBytes(format(fmt, args)));
        }

        public string SendCommandGetString(string fmt, params object[] args)
        {
            SendCommand(true, fmt, args);
            return TextEncoding.GetString(last_response_raw);
        }

        public string[] SendCommandGetArray(string fmt, params object[] args)
        {
            SendCommand(true, fmt, args);
            return fields();
        }

        /// <summary>
        /// A width n > 0 takes exactly n bytes, -1 runs to the next ';'.
        /// </summary>
        public string[] SendCommandGetArray(int[] widths, string fmt, params object[] args)
        {
            SendCommand(true, fmt, args);
            split(widths);
            return fields();
        }

        void split(int[] widths)
        {
            byte[] raw = last_response_raw;
            List<int> offsets = new List<int>();
            int pos = 0;
            for (int i = 0; pos <= raw.Length && (widths == null || i < widths.Length); i++)
            {
                offsets.Add(pos);
                if (widths != null && widths[i] > 0)
                    pos = Math.Min(pos + widths[i], raw.Length) + 1;
                else
                {
                    int end = Array.IndexOf(raw, (byte)';', pos);
                    pos = (end < 0 ? raw.Length : end) + 1;
                }
            }
            offsets.Add(pos);
            last_response_array_offset = offsets.ToArray();
        }

        string[] fields()
        {
            int n = last_response_array_offset.Length - 1;
            string[] res = new string[n];
            for (int i = 0; i < n; i++)
            {
                int start = last_response_array_offset[i];
                int len = Math.Min(last_response_array_offset[i + 1] - 1, last_response_raw.Length) - start;
                res[i] = TextEncoding.GetString(last_response_raw, start, len);
            }
            return res;
        }

        public static decimal s2d(string s)
        {
            if (s == null || s.Trim().Length == 0)
                return 0m;
            return decimal.Parse(s.Trim(), NumberStyles.Number, CultureInfo.InvariantCulture);
        }

        public static string fix_len(string s, int len)
        {
            return (s ?? "").PadRight(len, ' ').Substring(0, len);
        }

        public class ArticleInfo
        {
            public int Number;
            public string Name;
            public decimal Price;
            public char TaxGroup;
            public int Subgroup;
            public decimal Turnover;
            public decimal Sells;
            public int Counter;
            public DateTime LastZeroing;

            public ArticleInfo() { Name = ""; }

            public ArticleInfo(int number, string name, decimal price, char taxGroup)
            {
                Number = number;
                Name = name;
                Price = price;
                TaxGroup = taxGroup;
            }
        }

        public class OperatorInfo
        {
            public int Number;
            public string Name;
            public string Password;

            public OperatorInfo(int number, string name, string password)
            {
                Number = number;
                Name = name;
                Password = password;
            }
        }

        public class Parameters
        {
            public int POSNumber;
            public bool PrintLogo, OpenCashDrawer, AutoCut, TransparentDisplay, ShortEJ,
                        TotalInForeignCurrency, SmallFontEJ, SingleOperator;
        }

        static DateTime z_date(string s)
        {
            return DateTime.ParseExact(s, "dd-MM-yyyy HH:mm", CultureInfo.InvariantCulture);
        }

        public ArticleInfo GetArticleInfo(int number)
        {
            string[] r = SendCommandGetArray(new int[] { -1, 1, 34, -1, 1, 1, 1, -1, -1, -1, -1, -1, 16, -1, 13 },
                                             "k{0:00000};\"", number);
            ArticleInfo a = new ArticleInfo(number, r[2].TrimEnd(' '), s2d(r[3]), r[5][0]);
            a.Subgroup = last_response_raw[last_response_array_offset[6]] & 127;
            a.Turnover = s2d(r[7]);
            a.Sells = s2d(r[8]);
            a.Counter = int.Parse(r[11]);
            a.LastZeroing = z_date(r[12]);
            return a;
        }

        /// <summary>
        /// Name, price, tax group and department; the department goes as one raw byte with bit 7 set.
        /// </summary>
        public void SetArticleInfo(ArticleInfo a)
        {
            List<byte> cmd = new List<byte>(TextEncoding.GetBytes(format("K{0:00000};#@1+$;{1};{2:0.00};;{3};",
                new object[] { a.Number, fix_len(a.Name, 34), a.Price, a.TaxGroup })));
            cmd.Add((byte)(0x80 | (a.Subgroup & 127)));
            cmd.Add((byte)';');
            SendCommand(true, cmd.ToArray());
        }

        public ArticleInfo GetSubgroupInfo(int number)
        {
            string[] r = SendCommandGetArray(new int[] { -1, 1, 34, 1, -1, 1, -1, -1, -1, -1, -1, 16 },
                                             "g{0:00};\"", number);
            ArticleInfo a = new ArticleInfo(number, r[2].TrimEnd(' '), s2d(r[4]), r[3][0]);
            a.Turnover = s2d(r[6]);
            a.Sells = s2d(r[7]);
            a.Counter = int.Parse(r[10]);
            a.LastZeroing = z_date(r[11]);
            return a;
        }

        public void SetSubgroupInfo(int number, string name, char taxGroup)
        {
            SendCommand(true, "G{0:00};{1};{2}", number, fix_len(name, 20), taxGroup);
        }

        public OperatorInfo GetOperatorInfo(int number)
        {
            string[] r = SendCommandGetArray("u{0:00}", number);
            return new OperatorInfo(number, r[1], r[2]);
        }

        public void SetOperatorInfo(OperatorInfo u)
        {
            SendCommand(true, "U{0:00};{1};{2}", u.Number, u.Name, u.Password);
        }

        public Parameters GetParameters()
        {
            string[] r = SendCommandGetArray("e");
            Parameters p = new Parameters();
            p.POSNumber = int.Parse(r[0]);
            p.PrintLogo = r[1] == "1";
            p.OpenCashDrawer = r[2] == "1";
            p.AutoCut = r[3] == "1";
            p.TransparentDisplay = r[4] == "1";
            p.ShortEJ = r[5] == "1";
            p.TotalInForeignCurrency = r[6] == "1";
            p.SmallFontEJ = r[7] == "1";
            p.SingleOperator = r[9] == "1";
            return p;
        }

        public DateTime GetDateTime()
        {
            return DateTime.ParseExact(SendCommandGetString("h"), "dd-MM-yy HH:mm:ss", CultureInfo.InvariantCulture);
        }

        public void SetDateTime(DateTime t)
        {
            SendCommand(true, "H{0:dd-MM-yy HH:mm:ss}", t);
        }

        /// <summary>
        /// Waits until the device is free: the device stand-in answers each command before it
        /// returns, so it is never busy here.
        /// </summary>
        public void WaitIfBusy(int timeout, bool throwOnTimeout)
        {
        }

        public void DisplayLine1(string text) { SendCommand(true, "L1;{0}", text); }

        public void DisplayLine2(string text) { SendCommand(true, "L2;{0}", text); }

        public void Diagnostic() { SendCommand(true, "?"); }

        /// <summary>
        /// Writes the journal reply to the file; a name ending in '*' loses it, and the brief reply
        /// (number;ddMMyyHHmmss;kind;total a line) is converted to XML for a .xml name, else to text.
        /// </summary>
        public void ReadEJ(string command, string fileName)
        {
            SendCommand(true, command);
            if (!fileName.EndsWith("*"))
            {
                File.WriteAllBytes(fileName, last_response_raw);
                return;
            }
            fileName = fileName.TrimEnd('*');
            string[] lines = TextEncoding.GetString(last_response_raw).Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            bool xml = fileName.EndsWith(".xml", StringComparison.OrdinalIgnoreCase);
            XmlWriterSettings settings = new XmlWriterSettings { Indent = true, Encoding = TextEncoding };
            using (XmlWriter x = xml ? XmlWriter.Create(fileName, settings) : null)
            using (StreamWriter w = xml ? null : new StreamWriter(fileName, false, TextEncoding))
            {
                if (xml)
                    x.WriteStartElement("EJ");
                foreach (string line in lines)
                {
                    string[] f = line.Split(';');
                    DateTime t = DateTime.ParseExact(f[1], "ddMMyyHHmmss", CultureInfo.InvariantCulture);
                    if (xml)
                    {
                        x.WriteStartElement("doc");
                        x.WriteAttributeString("number", f[0]);
                        x.WriteAttributeString("time", t.ToString("s", CultureInfo.InvariantCulture));
                        x.WriteAttributeString("kind", f[2]);
                        x.WriteAttributeString("total", f[3]);
                        x.WriteEndElement();
                    }
                    else
                        w.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0,6} {1:dd.MM.yyyy HH:mm:ss} {2,2} {3,12}", f[0], t, f[2], f[3]));
                }
                if (xml)
                    x.WriteEndElement();
            }
        }
    }
}
