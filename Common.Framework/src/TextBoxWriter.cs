/*
 * Sends text written through a TextWriter to a Windows Forms text box by appending it. Only
 * Write(char) is overridden, so the base class's other Write overloads arrive here one character
 * at a time.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Common.Framework
{
    public class TextBoxWriter : TextWriter
    {
        private TextBoxBase itsTextBox = null;

        public TextBoxWriter(TextBoxBase textBox)
        {
            itsTextBox = textBox;
        }

        public override Encoding Encoding
        {
            get { return System.Text.Encoding.Default; }
        }

        public override void Write(char value)
        {
            TextBox.AppendText(value.ToString());
        }

        protected virtual TextBoxBase TextBox
        {
            get { return itsTextBox; }
        }
    }
}
