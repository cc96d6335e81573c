namespace DesignSkinEditor.Views
{
    partial class frmSkinEditor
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSkinEditor));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnSettings = new System.Windows.Forms.Button();
            this.btnRemoveSkin = new System.Windows.Forms.Button();
            this.btnAddNewSkin = new System.Windows.Forms.Button();
            this.lstSkinBrowse = new System.Windows.Forms.ListBox();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.preview = new System.Windows.Forms.WebBrowser();
            this.grpMultiCoded = new System.Windows.Forms.GroupBox();
            this.Multiple = new ucSkinItem();
            this.grpSingle = new System.Windows.Forms.GroupBox();
            this.Single = new ucSkinItem();
            this.txtSkinName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.grpMultiCoded.SuspendLayout();
            this.grpSingle.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnSettings);
            this.splitContainer1.Panel1.Controls.Add(this.btnRemoveSkin);
            this.splitContainer1.Panel1.Controls.Add(this.btnAddNewSkin);
            this.splitContainer1.Panel1.Controls.Add(this.lstSkinBrowse);
            this.splitContainer1.Panel1MinSize = 0;
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.btnAbout);
            this.splitContainer1.Panel2.Controls.Add(this.btnSave);
            this.splitContainer1.Panel2.Controls.Add(this.btnClose);
            this.splitContainer1.Panel2.Controls.Add(this.preview);
            this.splitContainer1.Panel2.Controls.Add(this.grpMultiCoded);
            this.splitContainer1.Panel2.Controls.Add(this.grpSingle);
            this.splitContainer1.Panel2.Controls.Add(this.txtSkinName);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Size = new System.Drawing.Size(710, 438);
            this.splitContainer1.SplitterDistance = 147;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnSettings
            // 
            this.btnSettings.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnSettings.Image = ((System.Drawing.Image)(resources.GetObject("btnSettings.Image")));
            this.btnSettings.Location = new System.Drawing.Point(104, 394);
            this.btnSettings.Name = "btnSettings";
            this.btnSettings.Size = new System.Drawing.Size(35, 35);
            this.btnSettings.TabIndex = 5;
            this.btnSettings.UseVisualStyleBackColor = true;
            this.btnSettings.Click += new System.EventHandler(this.btnSettings_Click);
            // 
            // btnRemoveSkin
            // 
            this.btnRemoveSkin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRemoveSkin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F);
            this.btnRemoveSkin.Image = ((System.Drawing.Image)(resources.GetObject("btnRemoveSkin.Image")));
            this.btnRemoveSkin.Location = new System.Drawing.Point(53, 394);
            this.btnRemoveSkin.Name = "btnRemoveSkin";
            this.btnRemoveSkin.Size = new System.Drawing.Size(35, 35);
            this.btnRemoveSkin.TabIndex = 2;
            this.btnRemoveSkin.UseVisualStyleBackColor = true;
            this.btnRemoveSkin.Click += new System.EventHandler(this.btnRemoveSkin_Click);
            // 
            // btnAddNewSkin
            // 
            this.btnAddNewSkin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnAddNewSkin.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnAddNewSkin.Image = ((System.Drawing.Image)(resources.GetObject("btnAddNewSkin.Image")));
            this.btnAddNewSkin.Location = new System.Drawing.Point(12, 394);
            this.btnAddNewSkin.Name = "btnAddNewSkin";
            this.btnAddNewSkin.Size = new System.Drawing.Size(35, 35);
            this.btnAddNewSkin.TabIndex = 1;
            this.btnAddNewSkin.UseVisualStyleBackColor = true;
            this.btnAddNewSkin.Click += new System.EventHandler(this.btnAddNewSkin_Click);
            // 
            // lstSkinBrowse
            // 
            this.lstSkinBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstSkinBrowse.FormattingEnabled = true;
            this.lstSkinBrowse.Location = new System.Drawing.Point(12, 7);
            this.lstSkinBrowse.Name = "lstSkinBrowse";
            this.lstSkinBrowse.Size = new System.Drawing.Size(127, 381);
            this.lstSkinBrowse.TabIndex = 0;
            this.lstSkinBrowse.SelectedIndexChanged += new System.EventHandler(this.lstSkinBrowse_SelectedIndexChanged);
            // 
            // btnAbout
            // 
            this.btnAbout.Location = new System.Drawing.Point(13, 403);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(75, 23);
            this.btnAbout.TabIndex = 7;
            this.btnAbout.Text = "About";
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSave.Location = new System.Drawing.Point(160, 403);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 23);
            this.btnSave.TabIndex = 6;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnClose.Location = new System.Drawing.Point(241, 403);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // preview
            // 
            this.preview.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.preview.Location = new System.Drawing.Point(328, 68);
            this.preview.MinimumSize = new System.Drawing.Size(20, 20);
            this.preview.Name = "preview";
            this.preview.Size = new System.Drawing.Size(219, 358);
            this.preview.TabIndex = 4;
            // 
            // grpMultiCoded
            // 
            this.grpMultiCoded.Controls.Add(this.Multiple);
            this.grpMultiCoded.Location = new System.Drawing.Point(3, 211);
            this.grpMultiCoded.Name = "grpMultiCoded";
            this.grpMultiCoded.Size = new System.Drawing.Size(319, 137);
            this.grpMultiCoded.TabIndex = 3;
            this.grpMultiCoded.TabStop = false;
            this.grpMultiCoded.Text = "Multi-coded";
            // 
            // Multiple
            // 
            this.Multiple.Location = new System.Drawing.Point(10, 20);
            this.Multiple.Name = "Multiple";
            this.Multiple.Size = new System.Drawing.Size(303, 110);
            this.Multiple.TabIndex = 0;
            // 
            // grpSingle
            // 
            this.grpSingle.Controls.Add(this.Single);
            this.grpSingle.Location = new System.Drawing.Point(3, 68);
            this.grpSingle.Name = "grpSingle";
            this.grpSingle.Size = new System.Drawing.Size(319, 137);
            this.grpSingle.TabIndex = 2;
            this.grpSingle.TabStop = false;
            this.grpSingle.Text = "Single";
            // 
            // Single
            // 
            this.Single.Location = new System.Drawing.Point(10, 20);
            this.Single.Name = "Single";
            this.Single.Size = new System.Drawing.Size(303, 110);
            this.Single.TabIndex = 0;
            // 
            // txtSkinName
            // 
            this.txtSkinName.Location = new System.Drawing.Point(69, 19);
            this.txtSkinName.Name = "txtSkinName";
            this.txtSkinName.Size = new System.Drawing.Size(377, 20);
            this.txtSkinName.TabIndex = 1;
            this.txtSkinName.TextChanged += new System.EventHandler(this.txtSkinName_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Skin name:";
            // 
            // frmSkinEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(710, 438);
            this.Controls.Add(this.splitContainer1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSkinEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Skin Editor";
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.grpMultiCoded.ResumeLayout(false);
            this.grpSingle.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnRemoveSkin;
        private System.Windows.Forms.Button btnAddNewSkin;
        private System.Windows.Forms.ListBox lstSkinBrowse;
        private System.Windows.Forms.GroupBox grpMultiCoded;
        private System.Windows.Forms.GroupBox grpSingle;
        private System.Windows.Forms.TextBox txtSkinName;
        private System.Windows.Forms.Label label1;
        private ucSkinItem Single;
        private ucSkinItem Multiple;
        private System.Windows.Forms.WebBrowser preview;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Button btnAbout;
    }
}
