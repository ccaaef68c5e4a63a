/*
 * Builds single NodeControl rows on a detached panel and checks, for each item type, how the row's
 * editor shows a node's values and writes edits back into Values. Row fills in the XRENode
 * constructor's remaining attributes. Editor takes the last control of the wanted type in the
 * row's BasePanel. PickColour sets the colour swatch's BackColor, then clicks the swatch, and
 * Answer closes the modal window that opens with OK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XRE.NodeControls;
using Xunit;

namespace XRE.Tests
{
    public class EditingTests
    {
        static NodeControl Row(XRENode.NodeType type, string entry, string options, params object[] values)
        {
            // The trailing arguments are unit "", minimum and maximum "null", increment "1", two
            // decimal places and multiplier "1".
            return Row(new XRENode(entry, type, "n", new List<object>(values), "", "", "", options, "", "null", "null", "1", "2", "1"));
        }

        static NodeControl Row(XRENode node)
        {
            return NodeControl.Add(new Panel { Width = 369 }, node, 0);
        }

        static T Editor<T>(NodeControl row) where T : Control
        {
            return row.BasePanel.Controls.OfType<T>().Last();
        }

        static void PickColour(NodeControl row, Color colour)
        {
            // The swatch is the only label in the row that is 40 pixels wide.
            Label swatch = row.BasePanel.Controls.OfType<Label>().Single(label => label.Width == 40);
            swatch.BackColor = colour;
            // OnClick is protected, so it is invoked through reflection while Answer's timer waits
            // to close the modal window.
            TestSetup.Answer(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(swatch, new object[] { EventArgs.Empty }), DialogResult.OK);
        }

        [Fact]
        public void EachEditorWritesTheEditedValueIntoItsNode()
        {
            NodeControl number = Row(XRENode.NodeType.Integer, "K:A", "", "3");
            Editor<NumericUpDown>(number).Value = 7;
            Assert.Equal(7m, number.XreNode.Values[0]);

            // With the invert option a stored "1" shows unchecked, and checking the box stores
            // false.
            NodeControl inverted = Row(XRENode.NodeType.Boolean, "K:A", "invert", "1");
            Assert.False(Editor<CheckBox>(inverted).Checked);
            Editor<CheckBox>(inverted).Checked = true;
            Assert.Equal(false, inverted.XreNode.Values[0]);

            NodeControl text = Row(XRENode.NodeType.String, "K:A", "", (object)null);
            Editor<TextBox>(text).Text = "typed";
            Assert.Equal("typed", text.XreNode.Values[0]);

            NodeControl list = Row(XRENode.NodeType.LOV, "K:A", "a,b,c", "1");
            Assert.Equal("b", Editor<ComboBox>(list).SelectedItem);
            Editor<ComboBox>(list).SelectedIndex = 2;
            Assert.Equal(2, list.XreNode.Values[0]);
            // An index past the three options leaves nothing selected and keeps the stored "5" as
            // it was.
            NodeControl beyond = Row(XRENode.NodeType.LOV, "K:A", "a,b,c", "5");
            Assert.Equal(-1, Editor<ComboBox>(beyond).SelectedIndex);
            Assert.Equal("5", beyond.XreNode.Values[0]);

            // Three entries give one value per channel, so the picked colour is stored as three
            // bytes in red, green, blue order.
            NodeControl colour = Row(XRENode.NodeType.Color, "K:R,K:G,K:B", "", "1", "2", "3");
            PickColour(colour, Color.FromArgb(0x11, 0x22, 0x33));
            Assert.Equal(new object[] { (byte)0x11, (byte)0x22, (byte)0x33 }, colour.XreNode.Values);
        }

        [Fact]
        public void NumbersWithAMultiplierAreClampedInShownUnits()
        {
            // Multiplier 0.1 shows the stored 5 as 0.5, and the value is written back as the
            // decimal 5.
            NodeControl tenths = Row(new XRENode("K:A", XRENode.NodeType.Float, "n", new List<object> { "5" }, "", "", "", "", "", "0", "1", "1", "2", "0.1"));
            Assert.Equal(0.5m, Editor<NumericUpDown>(tenths).Value);
            Assert.Equal(5m, tenths.XreNode.Values[0]);

            // Stored 800 times 10 is 8000, which is clamped to the maximum 1000 in shown units, so
            // the node gets 1000 / 10 = 100.
            NodeControl tens = Row(new XRENode("K:A", XRENode.NodeType.Integer, "n", new List<object> { "800" }, "", "", "", "", "", "null", "1000", "1", "1", "10"));
            Assert.Equal(1000m, Editor<NumericUpDown>(tens).Value);
            Assert.Equal(100m, tens.XreNode.Values[0]);
        }

        [Fact]
        public void ABgrColourIsSwappedOnceBetweenTheRegistryAndTheScreen()
        {
            // Stored 0xFF3355CC: blue 0xCC, red 0x33, shown as #CC5533.
            NodeControl row = Row(XRENode.NodeType.Color, "K:A", "bgr", "-13412916");
            // Picking the colour already shown writes back the original stored number, so the swap
            // is undone exactly once.
            Label swatch = row.BasePanel.Controls.OfType<Label>().Single(label => label.Width == 40);
            Label hex = row.BasePanel.Controls.OfType<Label>().Single(label => label.Text.StartsWith("#"));
            Assert.Equal(Color.FromArgb(0xCC, 0x55, 0x33).ToArgb(), swatch.BackColor.ToArgb());
            Assert.Equal("#CC5533", hex.Text);

            PickColour(row, swatch.BackColor);
            Assert.Equal(-13412916, row.XreNode.Values[0]);
            Assert.Equal("#CC5533", hex.Text);

            PickColour(row, Color.FromArgb(0x11, 0x22, 0x33));
            // #112233 is stored with red 0x11 in the low byte, blue 0x33 in the third byte and
            // alpha 0xFF on top.
            Assert.Equal(unchecked((int)0xFF332211), row.XreNode.Values[0]);
            Assert.Equal("#112233", hex.Text);
        }
    }
}
