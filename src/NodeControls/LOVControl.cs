using System;
using XRE.Utils;
using System.Windows.Forms;

namespace XRE.NodeControls
{
	internal class LOVControl : NodeControl
	{
		internal LOVControl(Control parent, XRENode xreNode) : base(parent, xreNode)
		{
			ComboBox comboBox = new ComboBox();
			comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBox.Bounds = new System.Drawing.Rectangle(LabelEnd, 5, DefaultControlWidth, 10);
			if (xreNode.Options != null)
			{
				// Option text is split on commas with no trimming, so spaces after a comma become
				// part of the item text.
				comboBox.Items.AddRange(xreNode.Options.Split(new char[]
				{
					','
				}));
			}
			// The stored value is an item index, not the item text. A value outside the item range
			// selects nothing and stays as it is.
			int index = Conversions.ToInt((xreNode.Values[0] ?? "0").ToString(), 0);
			comboBox.SelectedIndex = (index >= 0 && index < comboBox.Items.Count) ? index : -1;
			comboBox.SelectedIndexChanged += this.cbLov_SelectedIndexChanged;
			base.BasePanel.Controls.Add(comboBox);
			base.AssignToolTipTo(comboBox);
		}

		private void cbLov_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Writes back the index; the item text is never stored.
			base.XreNode.Values[0] = ((ComboBox)sender).SelectedIndex;
		}
	}
}
