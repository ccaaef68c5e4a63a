using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using XRE.Utils;

namespace XRE
{
    /// <summary>
    /// The main form that shows a couple of sections with a TreeView.
    /// Each different section is loaded from XML and shown on the right side of the window.
    /// </summary>
    internal partial class MainForm : Form
    {
        #region Internal variables

        /// <summary>
        /// This is the distance between the components on the main form and the lower border of the actual window.
        /// </summary>
        private int bottomOffset;

        /// <summary>
        /// This is the object that holds all the settings that are to be read/written from/to both the XML file and the Registry.
        /// </summary>
        private XMLAccess xmlAccess;

        /// <summary>
        /// This is the vertical space required by optional image (logo). If there is no such image this value remains 0.
        /// </summary>
        private int yDelta;

        /// <summary>
        /// These are the command line parameters. Currently only one is supported, which should be the XML file to load.
        /// </summary>
        string[] Args;

        /// <summary>
        /// This is an auxiliary text writer object that is assigned to the Console and captures any debug messages for inspection via the log viewer.
        /// </summary>
        TextStreamWriter textStreamWriter;

        #endregion

        #region Main Form functions

        internal MainForm(string[] args)
        {
            // Set the Console to an empty text stream so that no console window is shown.
            textStreamWriter = new TextStreamWriter();
            // Redirecting Console here means every Console.WriteLine in the program, such as
            // missing registry keys, lands in this writer and later feeds the log link.
            Console.SetOut(textStreamWriter);

            // Assign our exception handler to all unhandled exceptions.
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(Debugging.GenericExceptionHandler);

            InitializeComponent();

            // Use the system menu font.
            this.Font = SystemInformation.MenuFont;

            Args = args;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            // The constructor tries to load an external XML file from within the program directory. If this fails
            // or if there is an error while loading the selected file, the program exits.
            //
            // If an XML file is passed as a parameter it is read instead of the default one.
            xmlAccess = new XMLAccess((Args.Length != 0 && !string.IsNullOrEmpty(Args[0])) ? Args[0] : "");
            // An empty node list means the file was not found, the dialog was cancelled or loading
            // failed; Close only queues the close, so the rest of this method still runs.
            if (xmlAccess.Nodes.Count == 0)
                Close();
            else if (!xmlAccess.HideDisclaimer)
                showDisclaimer();

            addTitle();
            addLogo();

            // Measured after addLogo has grown the form, so the offset is the space above and below
            // the panel, the banner's included, that every later resize must keep free.
            bottomOffset = Height - panel1.Height;

            // Capping the width keeps the auto-sizing panel from growing sideways while it may
            // still grow down to the form's maximum height.
            panel1.MaximumSize = new Size(panel1.Width, MaximumSize.Height);

            // Only Section nodes become tree nodes; items are shown in the panel when their
            // section is selected.
            addNodesToTree(treeView1.Nodes, xmlAccess.Nodes);

            // Hidden before the first selection, whose AfterSelect shows it again when the log has text.
            linkLog.Visible = false;

            // If there is at least one node select the first section.
            if (treeView1.Nodes.Count > 0)
                treeView1.SelectedNode = treeView1.Nodes[0];
        }

        private void MainForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
                btnHelp.PerformClick();
        }

        /// <summary>
        /// Recreates the main form and sets up controls for the newly selected section in the TreeView.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Add the section title and settings to the form.
            TreeNode node = ((TreeView)sender).SelectedNode;
            lblSectionTitle.Text = node.Text;

            panel1.Controls.Clear();

            int usedHeight = 0;

            // Tag always holds the XRENode set in addNodesToTree, so the cast relies on every tree
            // node being created there.
            foreach (var xreNode in ((XRENode)node.Tag).Nodes) // iterate through nodes and not sections!
            {
                if (xreNode.Type != XRENode.NodeType.Section)
                {
                    // Each control is placed below the previous one; a null return leaves
                    // usedHeight unchanged so the next control takes the same slot.
                    NodeControls.NodeControl nodeControl = NodeControls.NodeControl.Add(panel1, xreNode, usedHeight);
                    if (nodeControl != null)
                        usedHeight = nodeControl.Bounds.Bottom;
                }

            }

            // Adjust for new size needed. Resize the form if the components won't fit.
            Height = Math.Max(Height, usedHeight + bottomOffset);

            // The link only appears once something has been written to the console, which can
            // happen while controls are built above.
            linkLog.Visible = (textStreamWriter.Text.Length > 0);
        }

        /// <summary>
        /// Shows the help file.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Show the help file.
            Help.ShowHelp(this, "xre.chm");
        }

        // Write all changes to the registry.
        private void btnApply_Click(object sender, EventArgs e)
        {
            xmlAccess.WriteChangesToRegistry();
        }

        private void linkLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The log text is read when the link is clicked, so it shows everything captured up to
            // that moment.
            using (LogForm logForm = new LogForm(textStreamWriter.Text))
                logForm.ShowDialog();
        }

        #endregion

        #region Helper functions

        private void showDisclaimer()
        {
            string message = "This software is a free utility that writes directly to the Windows registry. Usage is entirely at your own risk. The author accepts no responsibility for any undesirable effects or changes made to your computer. " + Environment.NewLine + Environment.NewLine + "Click OK to accept or Cancel to leave.";

            // Cancel closes the form, and the return leaves nothing else to run after it.
            if (MessageBox.Show(this, message, "Important notice", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
            {
                Close();
                return;
            }
        }

        private void addTitle()
        {
            Text = string.Format(!string.IsNullOrWhiteSpace(xmlAccess.ApplicationTitle) ? "{0} ({1} {2})" : "{1} {2}", xmlAccess.ApplicationTitle, Text, Application.ProductVersion);
        }

        private void addLogo()
        {
            if (string.IsNullOrWhiteSpace(xmlAccess.Banner))
                return;

            if (!System.IO.File.Exists(xmlAccess.Banner))
                return;

            Label label = new Label();
            label.AutoSize = false;
            label.Image = new Bitmap(xmlAccess.Banner);
            int left = treeView1.Left;
            int top = treeView1.Top;
            // The label keeps the image height but is clipped to the client width minus the tree's
            // left margin on both sides.
            label.Bounds = new Rectangle(left, top, Math.Min(label.Image.Width, ClientRectangle.Width - (left * 2)), label.Image.Height);
            Controls.Add(label);

            // The shift includes the original top margin, so the moved controls sit one margin
            // below the image.
            yDelta = label.Image.Height + top;
            Height += yDelta;
            panel1.Top += yDelta;
            lblSectionTitle.Top += yDelta;
            lblSeparator.Top += yDelta;
            treeView1.Top += yDelta;
            treeView1.Height -= yDelta;
            // The minimum height grows by the same amount so the user cannot shrink the form back
            // over the banner.
            MinimumSize = new Size(MinimumSize.Width, MinimumSize.Height + yDelta);
        }

        /// <summary>
        /// This is a recursive method that adds sections read from the XML file (returned via the XMLAccess object) to the TreeView.
        /// </summary>
        /// <param name="treeNodes">The destination. This is a TreeNode collection of a TreeView control.</param>
        /// <param name="xreNodes">The source. This is a recursive structure that holds all the XML file data in the memory.</param>
        private void addNodesToTree(TreeNodeCollection treeNodes, List<XRENode> xreNodes)
        {
            foreach (var xreNode in xreNodes)
            {
                if (xreNode.Type == XRENode.NodeType.Section)
                {
                    TreeNode node = treeNodes.Add(xreNode.Name);
                    addNodesToTree(node.Nodes, xreNode.Nodes);
                    // Child sections are added before Tag is set; nothing reads Tag during the
                    // recursion, so the order has no effect.
                    node.Tag = xreNode;
                }
            }
        }
        #endregion
    }
}
