/*
 * Drives the whole main form on XML files made by TestSetup. The tests cover the section tree and
 * one editor per item type, the page layout with a banner, writing edits back to the registry on
 * Apply, the log link, and cancelling the disclaimer. Controls are looked up by name with
 * TestSetup.Find, and modal windows are answered through TestSetup.Answer.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace XRE.Tests
{
    public class MainFormTests
    {
        [Fact]
        public void ShowsTheSectionTreeAndARowForEachItemType()
        {
            using (TestSetup setup = new TestSetup(
                "<Section name='A'>"
                + "<Item entry='K:I' type='Integer' /><Item entry='K:U' type='UInt' /><Item entry='K:L' type='Long' /><Item entry='K:UL' type='ULong' />"
                + "<Item entry='K:F' type='Float' /><Item entry='K:B' type='Boolean' /><Item entry='K:S' type='String' />"
                + "<Item entry='K:C' type='Color' /><Item entry='K:V' type='LOV' options='x,y' /><Item entry='K:N' type='Nothing' />"
                + "<Section name='B' /></Section>"))
            {
                // K is created empty, so every item reads a missing value, yet the rows are still
                // built.
                setup.Key.CreateSubKey("K");
                using (MainForm form = setup.Show())
                {
                    TreeView tree = TestSetup.Find<TreeView>(form, "treeView1");
                    Assert.Equal("A", Assert.Single(tree.Nodes.Cast<TreeNode>()).Text);
                    Assert.Equal("B", Assert.Single(tree.Nodes[0].Nodes.Cast<TreeNode>()).Text);

                    Panel page = TestSetup.Find<Panel>(form, "panel1");
                    // Each row's last control is taken as its editor.
                    Type[] editors = page.Controls.Cast<Control>()
                        .Select(row => row.Controls.Cast<Control>().Last().GetType()).ToArray();
                    // Nine editors for ten items: the Nothing type (Unknown) gets no row, a Color
                    // row ends with a Label, and the nested section B adds no row to A's page.
                    Assert.Equal(new[] { typeof(NumericUpDown), typeof(NumericUpDown), typeof(NumericUpDown), typeof(NumericUpDown), typeof(NumericUpDown),
                        typeof(CheckBox), typeof(TextBox), typeof(Label), typeof(ComboBox) }, editors);
                }
            }
        }

        [Fact]
        public void ABannerMovesTheLongPageDownOnce()
        {
            // A 10x60 PNG in the temp folder serves as the banner, found through the ImagePath and
            // Banner settings.
            string banner = Path.GetTempFileName();
            new Bitmap(10, 60).Save(banner, ImageFormat.Png);
            string items = string.Concat(Enumerable.Range(0, 20).Select(i => "<Item entry='K:N" + i + "' type='Integer' />"));
            // The same 20-item page is opened without and with the banner; the gap from the 20th
            // row's bottom to the form's bottom must be equal, so whatever the banner shifts, the
            // form and the page move together.
            int[] spaceBelowLastRow = new[] { "", "<ImagePath>" + Path.GetDirectoryName(banner) + "</ImagePath><Banner>" + Path.GetFileName(banner) + "</Banner>" }.Select(settings =>
            {
                using (TestSetup setup = new TestSetup("<Section name='A'>" + items + "</Section>", true, settings))
                using (MainForm form = setup.Show())
                {
                    Panel page = TestSetup.Find<Panel>(form, "panel1");
                    return form.Height - page.Top - page.Controls[19].Bottom;
                }
            }).ToArray();
            File.Delete(banner);
            Assert.Equal(spaceBelowLastRow[0], spaceBelowLastRow[1]);
        }

        [Fact]
        public void ApplyWritesValuesBackInTheKindsTheRegistryHolds()
        {
            using (TestSetup setup = new TestSetup(
                "<Section name='A'><Item entry='K:Gone' type='Integer' /><Item entry='K:Dword' type='Integer' /><Item entry='K:Qword' type='Long' />"
                + "<Item entry='K:Sz' type='Float' mult='0.1' places='2' /><Item entry='K:Flag' type='Boolean' />"
                + "<Item entry='K:Big' type='UInt' /><Item entry='K:Huge' type='ULong' />"
                + "<Section name='B'><Item entry='K:Text' type='String' /></Section></Section>"))
            {
                RegistryKey key = setup.Key.CreateSubKey("K");
                // Each value is written with an explicit kind so the test can check that Apply
                // keeps that kind.
                key.SetValue("Dword", 1, RegistryValueKind.DWord);
                key.SetValue("Qword", 1L, RegistryValueKind.QWord);
                key.SetValue("Sz", "25", RegistryValueKind.String);
                key.SetValue("Flag", 0, RegistryValueKind.DWord);
                key.SetValue("Text", "old", RegistryValueKind.String);
                // 3000000000 doesn't fit an int, so it is stored as the DWORD with the same bits,
                // -1294967296.
                key.SetValue("Big", unchecked((int)3000000000u), RegistryValueKind.DWord);
                // -1 as a QWORD has the same bits as the largest ULong, 18446744073709551615.
                key.SetValue("Huge", -1L, RegistryValueKind.QWord);
                using (MainForm form = setup.Show())
                {
                    Control[] rows = TestSetup.Find<Panel>(form, "panel1").Controls.Cast<Control>().ToArray();
                    // Rows follow item order within section A, so rows[0] is Gone and rows[1] is
                    // Dword.
                    rows[1].Controls.OfType<NumericUpDown>().Single().Value = 42;
                    // 5000000000 is beyond the DWORD range, so only a QWORD can hold it.
                    rows[2].Controls.OfType<NumericUpDown>().Single().Value = 5000000000;
                    rows[4].Controls.OfType<CheckBox>().Single().Checked = true;
                    TreeView tree = TestSetup.Find<TreeView>(form, "treeView1");
                    // Selecting section B refills the page with B's rows, so Controls[0] is then
                    // the Text row.
                    tree.SelectedNode = tree.Nodes[0].Nodes[0];
                    TestSetup.Find<Panel>(form, "panel1").Controls[0].Controls.OfType<TextBox>().Single().Text = "new";

                    // Apply is clicked while B is shown, yet A's edits are expected too, so edits
                    // made on a page must outlive leaving it.
                    TestSetup.Find<Button>(form, "btnApply").PerformClick();
                }

                // Mono drops a key's values from every open handle when XRE closes its own, so it is opened again.
                key = setup.Key.OpenSubKey("K");
                // Sz stays the string "25" though its item is a Float with multiplier 0.1, Flag
                // becomes DWORD 1, and Big and Huge keep their kinds and bits.
                Assert.Equal(new object[] { RegistryValueKind.DWord, 42, RegistryValueKind.QWord, 5000000000L, RegistryValueKind.String, "25",
                    RegistryValueKind.DWord, 1, RegistryValueKind.String, "new", RegistryValueKind.DWord, unchecked((int)3000000000u), RegistryValueKind.QWord, -1L },
                    new[] { "Dword", "Qword", "Sz", "Flag", "Text", "Big", "Huge" }.SelectMany(name => new[] { key.GetValueKind(name), key.GetValue(name) }).ToArray());
                // A value that isn't there is skipped, not created, and the rest are still written.
                Assert.Null(key.GetValue("Gone"));
            }
        }

        [Fact]
        public void TheLogLinkShowsWhatConsoleGotInTheLogWindow()
        {
            using (TestSetup setup = new TestSetup("<Section name='A'><Item entry='Gone:X' type='String' /></Section>"))
            using (MainForm form = setup.Show())
            {
                LinkLabel link = TestSetup.Find<LinkLabel>(form, "linkLog");
                // The link is visible because loading logged the missing key Gone.
                Assert.True(link.Visible);

                string shown = null;
                // OnLinkClicked is protected, so reflection raises the click, and the look
                // callback reads the log window's text box before OK closes it.
                TestSetup.Answer(() => typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) }),
                    DialogResult.OK, log => shown = log.Controls.OfType<TextBox>().Single().Text);
                Assert.Contains("Key \"Gone:X\" does not exist.", shown);
            }
        }

        [Fact]
        public void CancellingTheDisclaimerClosesXRE()
        {
            // false keeps the disclaimer from being hidden, so Show puts it up.
            using (TestSetup setup = new TestSetup("<Section name='A' />", false))
            {
                string notice = null;
                MainForm form = null;
                // The disclaimer box is answered with Cancel while Show runs, and its caption is
                // kept for the check.
                TestSetup.Answer(() => form = setup.Show(), DialogResult.Cancel, box => notice = box.Text);
                using (form)
                {
                    // DoEvents handles the queued messages before Visible is checked.
                    Application.DoEvents();
                    Assert.Equal("Important notice", notice);
                    Assert.False(form.Visible);
                }
            }
        }
    }
}
