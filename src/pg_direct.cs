/*
 * Sends a command typed into a property grid straight to the fiscal device and shows its reply.
 * read() sends the input only when it is non-empty and fills output with the reply, with "(няма)"
 * for a null reply, or with the exception message. program() runs the device diagnostic instead.
 */
using System;
namespace FPUser
{
    using System.ComponentModel;
    
    [TypeConverter(typeof(PropOrderConverter))]
    public class pg_direct: pg_base
    {
        public const string cat = "Вход-изход";
    
        [DisplayName("Команда")]
        [Category(cat)]
        [PropertyOrder(Order = 1)]
        public string input{ get; set; }
        
        [DisplayName("Резултат")]
        [Category(cat)]
        [ReadOnly(true)]
        [PropertyOrder(Order = 2)]
        public string output{ get; set; }

        public override void read()
        {
            if (input.Length > 0)
            { 
                try {
                    object s = fp.SendCommandGetString("{0}", input);
                    output = s == null ? "(няма)" : s.ToString();
                }
                catch (Exception exc) {
                    // A failed command is reported in the read-only result field instead of
                    // propagating to the caller.
                    output = exc.Message;
                }
            }
        }

        /// <summary>
        /// Starting from an empty string keeps the Length check in read() from meeting null.
        /// </summary>
        public pg_direct(){ this.input = ""; }

        public override void program() { fp.Diagnostic(); }
        
        public override string title() { return "Изпълнение на директна команда"; }
    }
}
