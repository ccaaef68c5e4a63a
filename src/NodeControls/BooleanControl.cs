/*
 * Shows a boolean node as a checkbox and writes each toggle back to the node's first value. With
 * the "invert" option, in any case, the box shows the opposite of the stored value, and a missing
 * value counts as false.
 */
using System;
using System.Drawing;
using XRE.Utils;
using System.Windows.Forms;

namespace XRE.NodeControls
{
	internal class BooleanControl : NodeControl
	{
		internal BooleanControl(Control parent, XRENode xreNode) : base(parent, xreNode)
		{
			CheckBox checkBox = new CheckBox();
			checkBox.AutoSize = true;
			checkBox.Location = new Point(LabelEnd, 10);
			bool value = Conversions.ToBoolean((xreNode.Values[0] ?? "false").ToString(), false);
			checkBox.Checked = (xreNode.Options.ToLower() == "invert" ? (!value) : value);
			checkBox.CheckedChanged += this.checkBox_CheckedChanged;
			base.BasePanel.Controls.Add(checkBox);
			base.AssignToolTipTo(checkBox);
		}

		private void checkBox_CheckedChanged(object sender, EventArgs e)
		{
			bool isChecked = ((CheckBox)sender).Checked;
			// Stores a bool rather than text, inverted again under "invert", so ticking the box
			// there stores false.
			base.XreNode.Values[0] = (base.XreNode.Options.ToLower() == "invert" ? (!isChecked) : isChecked);
		}
	}
}
