/*
 * Shows a numeric node as a NumericUpDown whose range, step, width and format come from the node,
 * and parses values by integer, unsigned, long, unsigned long or float type. The stored value is
 * multiplied by the node's multiplier for display and divided by it again when written back. The
 * write-back happens right after setup and on every change. A Unit text, when given, appears as a
 * label to the right.
 */
using System;
using System.Drawing;
using XRE.Utils;
using System.Windows.Forms;

namespace XRE.NodeControls
{
	internal class NumericControl : NodeControl
	{
		/// <summary>
		/// This is the display scale, where shown value = stored value × multiplier; e.g.
		/// multiplier 1000 turns a stored 2 into 2000 on screen.
		/// </summary>
		private decimal multiplier = 1.0m;

		private const int defaultNumWidth = 50;

		private const int minWidth = 40;

		internal NumericControl(Control parent, XRENode xreNode) : base(parent, xreNode)
		{
			NumericUpDown numericUpDown = new NumericUpDown();
			numericUpDown.Bounds = new System.Drawing.Rectangle(LabelEnd, 5, 10, 10);
			// A bound given as the text "null" means the type's full range. Any other bound text
			// is parsed with 0 as the fallback.
			bool noMinimum = xreNode.Minimum == "null";
			bool noMaximum = xreNode.Maximum == "null";
			// The fallback multiplier is 1, which leaves values unscaled.
			this.multiplier = Conversions.ToDecimal(xreNode.Multiplier, 1m);
			string text = (xreNode.Values[0] ?? "0").ToString();
			switch (xreNode.Type)
			{
			case XRENode.NodeType.Integer:
				numericUpDown.Minimum = (noMinimum ? int.MinValue : Conversions.ToInt(xreNode.Minimum, 0));
				numericUpDown.Maximum = (noMaximum ? int.MaxValue : Conversions.ToInt(xreNode.Maximum, 0));
				numericUpDown.Increment = Conversions.ToInt(xreNode.Increment, 0);
				// The value is scaled first and then clamped, since Minimum and Maximum are in
				// shown units.
				numericUpDown.Value = Utilities.Clamp<decimal>(Conversions.ToInt(text, 0) * this.multiplier, numericUpDown.Minimum, numericUpDown.Maximum);
				// Width comes from the node, defaults to 50 and is kept between 40 and the row's
				// free editor width.
				numericUpDown.Width = Utilities.Clamp<int>(Conversions.ToInt(xreNode.Width, defaultNumWidth), minWidth, base.DefaultControlWidth);
				break;
			case XRENode.NodeType.UInt:
				numericUpDown.Minimum = (noMinimum ? 0u : Conversions.ToUInt(xreNode.Minimum, 0u));
				numericUpDown.Maximum = (noMaximum ? uint.MaxValue : Conversions.ToUInt(xreNode.Maximum, 0u));
				numericUpDown.Increment = Conversions.ToUInt(xreNode.Increment, 0u);
				// A DWORD comes back signed, so signed text is read as its bit pattern, e.g. -1 as
				// 4294967295; ULong does the same with a QWORD.
				numericUpDown.Value = Utilities.Clamp<decimal>(Conversions.ToUInt(text, unchecked((uint)Conversions.ToInt(text, 0))) * this.multiplier, numericUpDown.Minimum, numericUpDown.Maximum);
				numericUpDown.Width = Utilities.Clamp<int>(Conversions.ToInt(xreNode.Width, defaultNumWidth), minWidth, base.DefaultControlWidth);
				break;
			case XRENode.NodeType.Long:
				numericUpDown.Minimum = (noMinimum ? long.MinValue : Conversions.ToLong(xreNode.Minimum, 0L));
				numericUpDown.Maximum = (noMaximum ? long.MaxValue : Conversions.ToLong(xreNode.Maximum, 0L));
				numericUpDown.Increment = Conversions.ToLong(xreNode.Increment, 0L);
				numericUpDown.Value = Utilities.Clamp<decimal>(Conversions.ToLong(text, 0L) * this.multiplier, numericUpDown.Minimum, numericUpDown.Maximum);
				// Long and ULong default to the full free width rather than 50.
				numericUpDown.Width = Utilities.Clamp<int>(Conversions.ToInt(xreNode.Width, base.DefaultControlWidth), minWidth, base.DefaultControlWidth);
				break;
			case XRENode.NodeType.ULong:
				numericUpDown.Minimum = (noMinimum ? 0uL : Conversions.ToULong(xreNode.Minimum, 0uL));
				numericUpDown.Maximum = (noMaximum ? ulong.MaxValue : Conversions.ToULong(xreNode.Maximum, 0uL));
				numericUpDown.Increment = Conversions.ToULong(xreNode.Increment, 0uL);
				numericUpDown.Value = Utilities.Clamp<decimal>(Conversions.ToULong(text, unchecked((ulong)Conversions.ToLong(text, 0L))) * this.multiplier, numericUpDown.Minimum, numericUpDown.Maximum);
				numericUpDown.Width = Utilities.Clamp<int>(Conversions.ToInt(xreNode.Width, base.DefaultControlWidth), minWidth, base.DefaultControlWidth);
				break;
			case XRENode.NodeType.Float:
				numericUpDown.Minimum = (noMinimum ? decimal.MinValue : Conversions.ToDecimal(xreNode.Minimum, 0m));
				numericUpDown.Maximum = (noMaximum ? decimal.MaxValue : Conversions.ToDecimal(xreNode.Maximum, 0m));
				numericUpDown.Increment = Conversions.ToDecimal(xreNode.Increment, 0m);
				numericUpDown.Value = Utilities.Clamp<decimal>(Conversions.ToDecimal(text, 0m) * this.multiplier, numericUpDown.Minimum, numericUpDown.Maximum);
				// Only Float shows decimal places and a thousands separator; the integer types
				// keep the NumericUpDown defaults.
				numericUpDown.DecimalPlaces = Conversions.ToInt(xreNode.DecimalPlaces, 0);
				numericUpDown.ThousandsSeparator = true;
				numericUpDown.Width = Utilities.Clamp<int>(Conversions.ToInt(xreNode.Width, defaultNumWidth), minWidth, base.DefaultControlWidth);
				break;
			}
			// The clamped value is written back at once, divided by the multiplier, so the node
			// matches the display even if never edited. For example, a stored 500 with maximum 100
			// and multiplier 1 becomes 100. The stored result is a decimal even for integer types.
			xreNode.Values[0] = numericUpDown.Value / this.multiplier;
			numericUpDown.ValueChanged += this.numericUpDown_ValueChanged;
			base.BasePanel.Controls.Add(numericUpDown);
			base.AssignToolTipTo(numericUpDown);
			if (!string.IsNullOrWhiteSpace(xreNode.Unit))
			{
				Label label = new Label();
				// The label is placed 5 pixels right of the spinner, so it follows the chosen
				// width.
				label.Location = new System.Drawing.Point(numericUpDown.Right + 5, 9);
				label.Text = xreNode.Unit;
				label.BackColor = System.Drawing.Color.Transparent;
				base.AssignToolTipTo(label);
				base.BasePanel.Controls.Add(label);
			}
		}

		private void numericUpDown_ValueChanged(object sender, EventArgs e)
		{
			// Converts back to stored units; e.g. with multiplier 1000, typing 2500 stores 2.5.
			base.XreNode.Values[0] = (((NumericUpDown)sender).Value / this.multiplier);
		}
	}
}
