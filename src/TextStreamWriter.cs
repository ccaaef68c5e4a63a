using System.IO;
using System.Text;

namespace XRE
{
    /// <summary>
    /// The text writer that Console is pointed at; it keeps everything written so the log window can show it.
    /// </summary>
    class TextStreamWriter : TextWriter
    {
        private StringBuilder text = new StringBuilder();

        public override Encoding Encoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }

        public override void Write(char value)
        {
            text.Append(value);
        }

        public override void Write(string value)
        {
            text.Append(value);
        }

        internal string Text
        {
            get
            {
                return text.ToString();
            }
        }
    }
}
