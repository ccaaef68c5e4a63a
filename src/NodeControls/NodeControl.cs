/*
 * Builds the per-node editor rows. Each row is a fixed-height panel with a right-aligned name
 * label, a bottom separator line, an optional info icon and image, and room for the editor a
 * subclass adds. Add picks the subclass from the node type and sets the static yPos first, and the
 * base constructor then reads it as the row's top. Rows must therefore be built through Add to
 * land at the right height. Hint text, when present, becomes a tooltip that AssignToolTipTo
 * attaches to each control of the row.
 */
using System;
using System.Drawing;
using System.IO;
using XRE.Properties;
using System.Windows.Forms;

namespace XRE.NodeControls
{
	internal abstract class NodeControl
	{
		/// <summary>
		/// Shared by all rows; it only matters between Add setting it and the constructor reading
		/// it.
		/// </summary>
		private static int yPos;

		private Label nameLabel;

		private Panel basePanel;

		private int defaultControlWidth;

		private string toolTipText = null;

		private XRENode xreNode;

		private const int labelWidth = 160;

		private const int labelEnd = 180;

		private const int rightPadding = 10;

		private const int panelHeight = 35;

		private const int imageWidth = 80;

		private const int imageHeight = 30;

		internal NodeControl(Control parent, XRENode xreNode)
		{
			this.xreNode = xreNode;
			this.basePanel = new Panel();
			this.basePanel.Bounds = new System.Drawing.Rectangle(0, NodeControl.yPos, parent.Width, panelHeight);
			Label separator = new Label();
			separator.Bounds = new System.Drawing.Rectangle(0, panelHeight - 1, parent.Width, 1);
			separator.AutoSize = false;
			separator.BackColor = System.Drawing.Color.LightGray;
			this.basePanel.Controls.Add(separator);
			Label infoIcon = new Label();
			// toolTipText is set here, before any AssignToolTipTo call, including the calls that
			// subclass constructors make after this base constructor returns.
			if (!string.IsNullOrWhiteSpace(xreNode.Hint))
			{
				this.toolTipText = xreNode.Hint;
				infoIcon.AutoSize = false;
				infoIcon.Bounds = new System.Drawing.Rectangle(this.basePanel.Width - 16, 9, 16, 16);
				infoIcon.Image = Resources.Info;
				infoIcon.BringToFront();
				this.basePanel.Controls.Add(infoIcon);
				this.AssignToolTipTo(infoIcon);
				this.AssignToolTipTo(this.basePanel);
			}
			this.nameLabel = new Label();
			this.nameLabel.Bounds = new System.Drawing.Rectangle(0, 6, labelWidth, 20);
			this.nameLabel.TextAlign = ContentAlignment.MiddleRight;
			this.nameLabel.Text = xreNode.Name;
			this.nameLabel.BackColor = System.Drawing.Color.Transparent;
			this.AssignToolTipTo(this.nameLabel);
			this.basePanel.Controls.Add(this.nameLabel);
			// The image is shown only when the path names an existing file, and it sits in the
			// rightmost 80 pixels of the row.
			if (!string.IsNullOrWhiteSpace(xreNode.ImageName) && File.Exists(xreNode.ImageName))
			{
				Label image = new Label();
				image.Image = new Bitmap(xreNode.ImageName);
				image.Bounds = new System.Drawing.Rectangle(this.basePanel.Width - imageWidth, 2, imageWidth, imageHeight);
				this.basePanel.Controls.Add(image);
				this.AssignToolTipTo(image);
			}
			// This is the width left for the editor after the 180-pixel label area, the 80-pixel
			// image slot and padding, whether or not an image is shown; e.g. a 600-pixel parent
			// gives 600 - 80 - 180 - 10 = 330.
			this.defaultControlWidth = this.basePanel.Width - imageWidth - labelEnd - rightPadding;
			parent.Controls.Add(this.basePanel);
		}

		internal static NodeControl Add(Control parent, XRENode xreNode, int top)
		{
			NodeControl.yPos = top;
			NodeControl result;
			switch (xreNode.Type)
			{
			case XRENode.NodeType.Integer:
			case XRENode.NodeType.UInt:
			case XRENode.NodeType.Long:
			case XRENode.NodeType.ULong:
			case XRENode.NodeType.Float:
				result = new NumericControl(parent, xreNode);
				break;
			case XRENode.NodeType.Boolean:
				result = new BooleanControl(parent, xreNode);
				break;
			case XRENode.NodeType.String:
				result = new StringControl(parent, xreNode);
				break;
			case XRENode.NodeType.Color:
				result = new ColorControl(parent, xreNode);
				break;
			case XRENode.NodeType.LOV:
				result = new LOVControl(parent, xreNode);
				break;
			default:
				// Types without an editor give null, so callers must check before using the row.
				result = null;
				break;
			}
			return result;
		}

		internal void AssignToolTipTo(Control control)
		{
			// This does nothing when the node has no hint. Otherwise each call creates its own
			// ToolTip for that one control.
			if (!string.IsNullOrWhiteSpace(this.toolTipText))
			{
				ToolTip toolTip = new ToolTip();
				toolTip.SetToolTip(control, this.toolTipText);
			}
		}

		internal Panel BasePanel
		{
			get
			{
				return this.basePanel;
			}
		}

		/// <summary>
		/// These are the row panel's bounds: full parent width, 35 pixels high, with the top at the
		/// yPos given to Add.
		/// </summary>
		internal Rectangle Bounds
		{
			get
			{
				return this.basePanel.Bounds;
			}
		}

		internal int LabelEnd
		{
			get
			{
				return labelEnd;
			}
		}

		internal int RightPadding
		{
			get
			{
				return rightPadding;
			}
		}

		internal int DefaultControlWidth
		{
			get
			{
				return this.defaultControlWidth;
			}
		}

		internal XRENode XreNode
		{
			get
			{
				return this.xreNode;
			}
		}
	}
}
