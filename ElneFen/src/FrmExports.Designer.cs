namespace ElneFen
{
	partial class FrmExports
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmExports));
			this.lstFields = new System.Windows.Forms.CheckedListBox();
			this.lblExportCode = new System.Windows.Forms.Label();
			this.chkDisplaySyvonixFields = new System.Windows.Forms.CheckBox();
			this.lnkUnSelectAllFields = new System.Windows.Forms.LinkLabel();
			this.lnkSelectAllFields = new System.Windows.Forms.LinkLabel();
			this.btnCancel = new System.Windows.Forms.Button();
			this.btnOk = new System.Windows.Forms.Button();
			this.lblPbState = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.pbState = new System.Windows.Forms.ProgressBar();
			this.panel1 = new System.Windows.Forms.Panel();
			this.SqlBuilder = new SqlConditionBuilder.SqlConditionBuilder();
			this.lblSelectPredefinedExport = new System.Windows.Forms.Label();
			this.cmbPredefinedExport = new System.Windows.Forms.ComboBox();
			this.btnNew = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.btnRename = new System.Windows.Forms.Button();
			this.chkExportCalls = new System.Windows.Forms.CheckBox();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// lstFields
			// 
			this.lstFields.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left)));
			this.lstFields.FormattingEnabled = true;
			this.lstFields.Location = new System.Drawing.Point(12, 7);
			this.lstFields.Name = "lstFields";
			this.lstFields.Size = new System.Drawing.Size(250, 424);
			this.lstFields.TabIndex = 3;
			// 
			// lblExportCode
			// 
			this.lblExportCode.AutoSize = true;
			this.lblExportCode.Location = new System.Drawing.Point(190, 121);
			this.lblExportCode.Name = "lblExportCode";
			this.lblExportCode.Size = new System.Drawing.Size(82, 13);
			this.lblExportCode.TabIndex = 4;
			this.lblExportCode.Text = "Export by State:";
			// 
			// chkDisplaySyvonixFields
			// 
			this.chkDisplaySyvonixFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.chkDisplaySyvonixFields.AutoSize = true;
			this.chkDisplaySyvonixFields.Location = new System.Drawing.Point(16, 475);
			this.chkDisplaySyvonixFields.Name = "chkDisplaySyvonixFields";
			this.chkDisplaySyvonixFields.Size = new System.Drawing.Size(122, 17);
			this.chkDisplaySyvonixFields.TabIndex = 6;
			this.chkDisplaySyvonixFields.Text = "Display system fields";
			this.chkDisplaySyvonixFields.UseVisualStyleBackColor = true;
			this.chkDisplaySyvonixFields.CheckedChanged += new System.EventHandler(this.ChkDisplaySyvonixFieldsCheckedChanged);
			// 
			// lnkUnSelectAllFields
			// 
			this.lnkUnSelectAllFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lnkUnSelectAllFields.AutoSize = true;
			this.lnkUnSelectAllFields.Location = new System.Drawing.Point(76, 447);
			this.lnkUnSelectAllFields.Name = "lnkUnSelectAllFields";
			this.lnkUnSelectAllFields.Size = new System.Drawing.Size(62, 13);
			this.lnkUnSelectAllFields.TabIndex = 5;
			this.lnkUnSelectAllFields.TabStop = true;
			this.lnkUnSelectAllFields.Text = "Unselect all";
			this.lnkUnSelectAllFields.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkUnSelectAllFieldsLinkClicked);
			// 
			// lnkSelectAllFields
			// 
			this.lnkSelectAllFields.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lnkSelectAllFields.AutoSize = true;
			this.lnkSelectAllFields.Location = new System.Drawing.Point(17, 447);
			this.lnkSelectAllFields.Name = "lnkSelectAllFields";
			this.lnkSelectAllFields.Size = new System.Drawing.Size(50, 13);
			this.lnkSelectAllFields.TabIndex = 4;
			this.lnkSelectAllFields.TabStop = true;
			this.lnkSelectAllFields.Text = "Select all";
			this.lnkSelectAllFields.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LnkSelectAllFieldsLinkClicked);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(964, 511);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 10;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.Location = new System.Drawing.Point(872, 511);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 11;
			this.btnOk.Text = "Ok";
			this.btnOk.UseVisualStyleBackColor = true;
			this.btnOk.Click += new System.EventHandler(this.BtnOkClick);
			// 
			// lblPbState
			// 
			this.lblPbState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPbState.AutoSize = true;
			this.lblPbState.Location = new System.Drawing.Point(166, 523);
			this.lblPbState.Name = "lblPbState";
			this.lblPbState.Size = new System.Drawing.Size(48, 13);
			this.lblPbState.TabIndex = 12;
			this.lblPbState.Text = "0% done";
			this.lblPbState.Visible = false;
			// 
			// lblState
			// 
			this.lblState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblState.AutoSize = true;
			this.lblState.Location = new System.Drawing.Point(7, 498);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(73, 13);
			this.lblState.TabIndex = 13;
			this.lblState.Text = "Process State";
			this.lblState.Visible = false;
			// 
			// pbState
			// 
			this.pbState.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.pbState.Location = new System.Drawing.Point(12, 523);
			this.pbState.Name = "pbState";
			this.pbState.Size = new System.Drawing.Size(148, 13);
			this.pbState.TabIndex = 14;
			this.pbState.Visible = false;
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.AutoScroll = true;
			this.panel1.Controls.Add(this.SqlBuilder);
			this.panel1.Location = new System.Drawing.Point(268, 41);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(771, 419);
			this.panel1.TabIndex = 17;
			// 
			// SqlBuilder
			// 
			this.SqlBuilder.Location = new System.Drawing.Point(12, 13);
			this.SqlBuilder.Name = "SqlBuilder";
			this.SqlBuilder.Size = new System.Drawing.Size(395, 22);
			this.SqlBuilder.TabIndex = 15;
			// 
			// lblSelectPredefinedExport
			// 
			this.lblSelectPredefinedExport.AutoSize = true;
			this.lblSelectPredefinedExport.Location = new System.Drawing.Point(268, 12);
			this.lblSelectPredefinedExport.Name = "lblSelectPredefinedExport";
			this.lblSelectPredefinedExport.Size = new System.Drawing.Size(93, 13);
			this.lblSelectPredefinedExport.TabIndex = 21;
			this.lblSelectPredefinedExport.Text = "Predefined export:";
			// 
			// cmbPredefinedExport
			// 
			this.cmbPredefinedExport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbPredefinedExport.FormattingEnabled = true;
			this.cmbPredefinedExport.Location = new System.Drawing.Point(379, 9);
			this.cmbPredefinedExport.Name = "cmbPredefinedExport";
			this.cmbPredefinedExport.Size = new System.Drawing.Size(422, 21);
			this.cmbPredefinedExport.TabIndex = 22;
			// 
			// btnNew
			// 
			this.btnNew.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnNew.Image = ((System.Drawing.Image)(resources.GetObject("btnNew.Image")));
			this.btnNew.Location = new System.Drawing.Point(808, 9);
			this.btnNew.Name = "btnNew";
			this.btnNew.Size = new System.Drawing.Size(29, 23);
			this.btnNew.TabIndex = 23;
			this.btnNew.UseVisualStyleBackColor = true;
			this.btnNew.Click += new System.EventHandler(this.BtnNewClick);
			// 
			// btnSave
			// 
			this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnSave.Image = ((System.Drawing.Image)(resources.GetObject("btnSave.Image")));
			this.btnSave.Location = new System.Drawing.Point(866, 9);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(29, 23);
			this.btnSave.TabIndex = 24;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.BtnSaveClick);
			// 
			// btnDelete
			// 
			this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnDelete.Image = ((System.Drawing.Image)(resources.GetObject("btnDelete.Image")));
			this.btnDelete.Location = new System.Drawing.Point(895, 9);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(29, 23);
			this.btnDelete.TabIndex = 25;
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.BtnDeleteClick);
			// 
			// btnRename
			// 
			this.btnRename.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.btnRename.Image = ((System.Drawing.Image)(resources.GetObject("btnRename.Image")));
			this.btnRename.Location = new System.Drawing.Point(837, 9);
			this.btnRename.Name = "btnRename";
			this.btnRename.Size = new System.Drawing.Size(29, 23);
			this.btnRename.TabIndex = 26;
			this.btnRename.UseVisualStyleBackColor = true;
			this.btnRename.Click += new System.EventHandler(this.BtnRenameClick);
			// 
			// chkExportCalls
			// 
			this.chkExportCalls.AutoSize = true;
			this.chkExportCalls.Location = new System.Drawing.Point(271, 467);
			this.chkExportCalls.Name = "chkExportCalls";
			this.chkExportCalls.Size = new System.Drawing.Size(257, 17);
			this.chkExportCalls.TabIndex = 27;
			this.chkExportCalls.Text = "Export calls (only available when export to list file)";
			this.chkExportCalls.UseVisualStyleBackColor = true;
			// 
			// FrmExports
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(1051, 546);
			this.Controls.Add(this.chkExportCalls);
			this.Controls.Add(this.btnRename);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnNew);
			this.Controls.Add(this.cmbPredefinedExport);
			this.Controls.Add(this.lblSelectPredefinedExport);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.chkDisplaySyvonixFields);
			this.Controls.Add(this.lnkUnSelectAllFields);
			this.Controls.Add(this.pbState);
			this.Controls.Add(this.lnkSelectAllFields);
			this.Controls.Add(this.lblState);
			this.Controls.Add(this.lstFields);
			this.Controls.Add(this.lblPbState);
			this.Controls.Add(this.btnOk);
			this.Controls.Add(this.btnCancel);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FrmExports";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Export List";
			this.Load += new System.EventHandler(this.FrmExportsLoad);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.Label lblExportCode;
		private System.Windows.Forms.CheckedListBox lstFields;
		private System.Windows.Forms.LinkLabel lnkUnSelectAllFields;
		private System.Windows.Forms.LinkLabel lnkSelectAllFields;
		private System.Windows.Forms.CheckBox chkDisplaySyvonixFields;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.Button btnOk;
		private System.Windows.Forms.Label lblPbState;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.ProgressBar pbState;
		private SqlConditionBuilder.SqlConditionBuilder SqlBuilder;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label lblSelectPredefinedExport;
		private System.Windows.Forms.ComboBox cmbPredefinedExport;
		private System.Windows.Forms.Button btnNew;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnDelete;
		private System.Windows.Forms.Button btnRename;
		private System.Windows.Forms.CheckBox chkExportCalls;
	}
}
