/*
 * Shows a colour node as a clickable swatch with a hex label beside it, and lets the user pick a
 * new colour in a colour dialog. getColorValue reads the node's values into one colour when the
 * control is built. After a pick, setColorValue writes the colour back in the same layout and
 * setLabelText refreshes the label. The layout depends on the number of parts: one packed ARGB
 * value (red and blue swapped under "bgr"), alpha plus packed RGB, separate red, green and blue,
 * or alpha, red, green and blue.
 */
using System;
using System.Drawing;
using XRE.Utils;
using System.Windows.Forms;

namespace XRE.NodeControls
{
	internal class ColorControl : NodeControl
	{
		private Label hexLabel = null;

		internal ColorControl(Control parent, XRENode xreNode) : base(parent, xreNode)
		{
			Label swatch = new Label();
			swatch.Bounds = new Rectangle(LabelEnd, 4, 40, 25);
			// Alpha is forced to 255 for display, so a stored transparent colour still shows as
			// solid.
			swatch.BackColor = Color.FromArgb(255, this.getColorValue());
			swatch.Click += this.colorSwatchClick;
			base.BasePanel.Controls.Add(swatch);
			base.AssignToolTipTo(swatch);
			Label swatchFrame = new Label();
			// The frame is one pixel larger on every side. It is added after the swatch, which
			// puts it behind the swatch in the z-order, so it shows as a white border.
			swatchFrame.Bounds = new Rectangle(LabelEnd - 1, 3, 42, 27);
			swatchFrame.BackColor = Color.White;
			base.BasePanel.Controls.Add(swatchFrame);
			base.AssignToolTipTo(swatchFrame);
			this.hexLabel = new Label();
			this.hexLabel.Bounds = new Rectangle(swatch.Right + 10, 10, 60, 20);
			this.hexLabel.Font = new Font("Consolas", 9f);
			this.setLabelText(swatch.BackColor.ToArgb());
			base.BasePanel.Controls.Add(this.hexLabel);
			base.AssignToolTipTo(this.hexLabel);
		}

		private void colorSwatchClick(object sender, EventArgs e)
		{
			ColorDialog colorDialog = new ColorDialog();
			colorDialog.FullOpen = true;
			colorDialog.Color = ((Control)sender).BackColor;
			// The dialog opens on the swatch's current colour. Cancelling leaves the swatch, the
			// label and the node unchanged.
			if (colorDialog.ShowDialog() == DialogResult.OK)
			{
				((Control)sender).BackColor = colorDialog.Color;
				// The swatch, the label and the node all get the picked colour; setColorValue swaps
				// red and blue for "bgr".
				this.setColorValue(colorDialog.Color);
				this.setLabelText(colorDialog.Color.ToArgb());
			}
		}

		private Color getColorValue()
		{
			Color result;
			// The number of stored values picks the layout, and any count outside 1 to 4 throws.
			if (base.XreNode.Values.Count == 1)
			{
				if (base.XreNode.Options.ToLower() == "bgr")
				{
					Color color = Conversions.ToColor((base.XreNode.Values[0] ?? "0").ToString());
					result = Color.FromArgb(color.A, color.B, color.G, color.R);
				}
				else
				{
					result = Conversions.ToColor((base.XreNode.Values[0] ?? "0").ToString());
				}
			}
			else if (base.XreNode.Values.Count == 2)
			{
				// Two values are alpha then base colour, and a missing alpha counts as 255; e.g.
				// alpha 128 with a red base gives red at alpha 128.
				result = Color.FromArgb(Conversions.ToInt((base.XreNode.Values[0] ?? "255").ToString(), 0), Conversions.ToColor((base.XreNode.Values[1] ?? "0").ToString()));
			}
			else if (base.XreNode.Values.Count == 3)
			{
				result = Color.FromArgb(255, Conversions.ToInt((base.XreNode.Values[0] ?? "0").ToString(), 0), Conversions.ToInt((base.XreNode.Values[1] ?? "0").ToString(), 0), Conversions.ToInt((base.XreNode.Values[2] ?? "0").ToString(), 0));
			}
			else
			{
				if (base.XreNode.Values.Count != 4)
				{
					throw new Exception("Invalid color coding for node " + base.XreNode.Name + ".");
				}
				result = Color.FromArgb(Conversions.ToInt((base.XreNode.Values[0] ?? "255").ToString(), 0), Conversions.ToInt((base.XreNode.Values[1] ?? "0").ToString(), 0), Conversions.ToInt((base.XreNode.Values[2] ?? "0").ToString(), 0), Conversions.ToInt((base.XreNode.Values[3] ?? "0").ToString(), 0));
			}
			return result;
		}

		private void setColorValue(Color color)
		{
			// The layout to write is taken from the number of comma-separated parts in the node's
			// Entry, not from Values.Count.
			int num = base.XreNode.Entry.Split(new char[]
			{
				','
			}).Length;
			if (num == 1)
			{
				// With "bgr" the red and blue channels are swapped before storing, e.g. picked
				// 0x112233 is stored as 0x332211.
				if (base.XreNode.Options.ToLower() == "bgr")
				{
					base.XreNode.Values[0] = Color.FromArgb(color.A, color.B, color.G, color.R).ToArgb();
				}
				else
				{
					base.XreNode.Values[0] = color.ToArgb();
				}
			}
			else if (num == 2)
			{
				base.XreNode.Values[0] = color.A;
				// Masking with 0xFFFFFF keeps only the RGB bits, since alpha goes in the first
				// value; e.g. 0x80112233 stores 128 and 0x112233.
				base.XreNode.Values[1] = (color.ToArgb() & 0xFFFFFF);
			}
			else if (num == 3)
			{
				base.XreNode.Values[0] = color.R;
				base.XreNode.Values[1] = color.G;
				base.XreNode.Values[2] = color.B;
			}
			else
			{
				if (num != 4)
				{
					throw new Exception("Invalid color coding for node " + base.XreNode.Name + ".");
				}
				base.XreNode.Values[0] = color.A;
				base.XreNode.Values[1] = color.R;
				base.XreNode.Values[2] = color.G;
				base.XreNode.Values[3] = color.B;
			}
		}

		private void setLabelText(int color)
		{
			// Only the low 24 bits are shown, so alpha never appears in the label.
			this.hexLabel.Text = "#" + Conversions.ToHex(color & 0xFFFFFF, 0);
		}
	}
}
