namespace XRE
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.btnApply = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblSectionTitle = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.linkLog = new System.Windows.Forms.LinkLabel();
            this.btnHelp = new System.Windows.Forms.Button();
            this.lblSeparator = new System.Windows.Forms.Label();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeView1
            // 
            this.treeView1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.treeView1.Location = new System.Drawing.Point(12, 12);
            this.treeView1.Name = "treeView1";
            this.treeView1.Size = new System.Drawing.Size(180, 337);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.btnApply.Location = new System.Drawing.Point(175, 6);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(94, 31);
            this.btnApply.TabIndex = 0;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = true;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.panel1.AutoSize = true;
            this.panel1.Location = new System.Drawing.Point(203, 34);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(369, 274);
            this.panel1.TabIndex = 2;
            // 
            // lblSectionTitle
            // 
            this.lblSectionTitle.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            this.lblSectionTitle.Location = new System.Drawing.Point(199, 9);
            this.lblSectionTitle.Name = "lblSectionTitle";
            this.lblSectionTitle.Size = new System.Drawing.Size(373, 19);
            this.lblSectionTitle.TabIndex = 1;
            this.lblSectionTitle.Text = "Section Title";
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.Controls.Add(this.linkLog);
            this.panel2.Controls.Add(this.btnHelp);
            this.panel2.Controls.Add(this.btnApply);
            this.panel2.Location = new System.Drawing.Point(203, 312);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(381, 49);
            this.panel2.TabIndex = 3;
            // 
            // linkLog
            // 
            this.linkLog.ActiveLinkColor = System.Drawing.Color.DarkRed;
            this.linkLog.AutoSize = true;
            this.linkLog.LinkBehavior = System.Windows.Forms.LinkBehavior.NeverUnderline;
            this.linkLog.LinkColor = System.Drawing.Color.DarkRed;
            this.linkLog.Location = new System.Drawing.Point(17, 15);
            this.linkLog.Name = "linkLog";
            this.linkLog.Size = new System.Drawing.Size(89, 13);
            this.linkLog.TabIndex = 3;
            this.linkLog.TabStop = true;
            this.linkLog.Text = "Warnings / errors";
            this.linkLog.VisitedLinkColor = System.Drawing.Color.DarkRed;
            this.linkLog.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLog_LinkClicked);
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.btnHelp.Location = new System.Drawing.Point(275, 6);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(94, 31);
            this.btnHelp.TabIndex = 1;
            this.btnHelp.Text = "Help";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // lblSeparator
            // 
            this.lblSeparator.BackColor = System.Drawing.Color.LightGray;
            this.lblSeparator.Location = new System.Drawing.Point(203, 34);
            this.lblSeparator.Name = "lblSeparator";
            this.lblSeparator.Size = new System.Drawing.Size(369, 1);
            this.lblSeparator.TabIndex = 2;
            // 
            // MainForm
            // 
            this.AcceptButton = this.btnApply;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(584, 361);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lblSeparator);
            this.Controls.Add(this.lblSectionTitle);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.treeView1);
            this.Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            this.KeyPreview = true;
            this.Location = new System.Drawing.Point(200, 200);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(600, 4000);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 400);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "XRE";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyDown);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TreeView treeView1;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblSectionTitle;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label lblSeparator;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.LinkLabel linkLog;
    }
}
