/*
 * Builds a small dialog that shows the given text in a read-only text box filling the whole
 * window, scrollable both ways with wrapping off, centred on its parent and kept out of the
 * taskbar.
 */
using System.Drawing;
using System.Windows.Forms;

namespace XRE
{
    /// <summary>
    /// Shows the warnings and errors captured from the Console.
    /// </summary>
    internal class LogForm : Form
    {
        internal LogForm(string text)
        {
            Text = "Warnings / errors";
            ClientSize = new Size(560, 300);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            TextBox textBox = new TextBox();
            textBox.Multiline = true;
            textBox.ReadOnly = true;
            textBox.ScrollBars = ScrollBars.Both;
            // Wrapping is off so each logged line stays on one row; the horizontal scroll bar
            // reaches long lines instead.
            textBox.WordWrap = false;
            textBox.Dock = DockStyle.Fill;
            textBox.Text = text;
            Controls.Add(textBox);
        }
    }
}
