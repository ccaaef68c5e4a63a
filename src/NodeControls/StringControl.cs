/*
 * Shows a string node as a single-line text box filled from the node's first value, with null
 * shown as empty, and writes the text back on every change.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace XRE.NodeControls
{
	internal class StringControl : NodeControl
	{
		internal StringControl(Control parent, XRENode xreNode) : base(parent, xreNode)
		{
			TextBox textBox = new TextBox();
			textBox.Bounds = new Rectangle(LabelEnd, 5, DefaultControlWidth, 1);
			textBox.Text = (xreNode.Values[0] ?? "").ToString();
			textBox.TextChanged += this.textBox_TextChanged;
			base.BasePanel.Controls.Add(textBox);
			base.AssignToolTipTo(textBox);
		}

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			base.XreNode.Values[0] = ((TextBox)sender).Text;
		}
	}
}
