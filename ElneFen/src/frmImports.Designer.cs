namespace ElneFen
{
	partial class frmImports
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.txtFilePath = new System.Windows.Forms.TextBox();
			this.lblDbPath = new System.Windows.Forms.Label();
			this.cmbSchema = new System.Windows.Forms.ComboBox();
			this.lblTable = new System.Windows.Forms.Label();
			this.grpImportFields = new System.Windows.Forms.GroupBox();
			this.lstFields = new System.Windows.Forms.DataGridView();
			this.colSelected = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.colFieldName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colMatchField = new System.Windows.Forms.DataGridViewComboBoxColumn();
			this.lblFieldCount = new System.Windows.Forms.Label();
			this.lnkUncheck = new System.Windows.Forms.LinkLabel();
			this.lblDivide = new System.Windows.Forms.Label();
			this.lnkCheck = new System.Windows.Forms.LinkLabel();
			this.btnImport = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.cmbDelimit = new System.Windows.Forms.ComboBox();
			this.lblDeLimit = new System.Windows.Forms.Label();
			this.grpMappedFields = new System.Windows.Forms.GroupBox();
			this.chkPrefixWithZero = new System.Windows.Forms.CheckBox();
			this.cmbEmail = new System.Windows.Forms.ComboBox();
			this.cmbTelephone = new System.Windows.Forms.ComboBox();
			this.lblEmail = new System.Windows.Forms.Label();
			this.lblTelephone = new System.Windows.Forms.Label();
			this.chkHeaderRow = new System.Windows.Forms.CheckBox();
			this.prcImport = new System.Windows.Forms.ProgressBar();
			this.lblImportStatus = new System.Windows.Forms.Label();
			this.lblPercImport = new System.Windows.Forms.Label();
			this.lblRecordCount = new System.Windows.Forms.Label();
			this.grpImportFields.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstFields)).BeginInit();
			this.grpMappedFields.SuspendLayout();
			this.SuspendLayout();
			// 
			// txtFilePath
			// 
			this.txtFilePath.Location = new System.Drawing.Point(124, 9);
			this.txtFilePath.Name = "txtFilePath";
			this.txtFilePath.ReadOnly = true;
			this.txtFilePath.Size = new System.Drawing.Size(196, 20);
			this.txtFilePath.TabIndex = 0;
			// 
			// lblDbPath
			// 
			this.lblDbPath.AutoSize = true;
			this.lblDbPath.Location = new System.Drawing.Point(12, 12);
			this.lblDbPath.Name = "lblDbPath";
			this.lblDbPath.Size = new System.Drawing.Size(56, 13);
			this.lblDbPath.TabIndex = 1;
			this.lblDbPath.Text = "Database:";
			// 
			// cmbSchema
			// 
			this.cmbSchema.FormattingEnabled = true;
			this.cmbSchema.Location = new System.Drawing.Point(71, 46);
			this.cmbSchema.Name = "cmbSchema";
			this.cmbSchema.Size = new System.Drawing.Size(249, 21);
			this.cmbSchema.TabIndex = 2;
			this.cmbSchema.SelectedIndexChanged += new System.EventHandler(this.cmbSchema_SelectedIndexChanged);
			// 
			// lblTable
			// 
			this.lblTable.AutoSize = true;
			this.lblTable.Location = new System.Drawing.Point(12, 50);
			this.lblTable.Name = "lblTable";
			this.lblTable.Size = new System.Drawing.Size(37, 13);
			this.lblTable.TabIndex = 3;
			this.lblTable.Text = "Table:";
			// 
			// grpImportFields
			// 
			this.grpImportFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.grpImportFields.Controls.Add(this.lstFields);
			this.grpImportFields.Controls.Add(this.lblFieldCount);
			this.grpImportFields.Controls.Add(this.lnkUncheck);
			this.grpImportFields.Controls.Add(this.lblDivide);
			this.grpImportFields.Controls.Add(this.lnkCheck);
			this.grpImportFields.Location = new System.Drawing.Point(15, 199);
			this.grpImportFields.Name = "grpImportFields";
			this.grpImportFields.Size = new System.Drawing.Size(409, 252);
			this.grpImportFields.TabIndex = 4;
			this.grpImportFields.TabStop = false;
			// 
			// lstFields
			// 
			this.lstFields.AllowUserToAddRows = false;
			this.lstFields.AllowUserToDeleteRows = false;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.lstFields.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
			this.lstFields.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.lstFields.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			this.lstFields.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lstFields.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSelected,
            this.colFieldName,
            this.colMatchField});
			this.lstFields.Location = new System.Drawing.Point(7, 30);
			this.lstFields.MultiSelect = false;
			this.lstFields.Name = "lstFields";
			this.lstFields.RowHeadersVisible = false;
			this.lstFields.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.lstFields.Size = new System.Drawing.Size(396, 200);
			this.lstFields.TabIndex = 8;
			// 
			// colSelected
			// 
			this.colSelected.Frozen = true;
			this.colSelected.HeaderText = "";
			this.colSelected.Name = "colSelected";
			this.colSelected.Width = 25;
			// 
			// colFieldName
			// 
			this.colFieldName.HeaderText = "Field name";
			this.colFieldName.Name = "colFieldName";
			this.colFieldName.ReadOnly = true;
			this.colFieldName.Width = 160;
			// 
			// colMatchField
			// 
			this.colMatchField.HeaderText = "Merge to";
			this.colMatchField.Name = "colMatchField";
			this.colMatchField.Width = 180;
			// 
			// lblFieldCount
			// 
			this.lblFieldCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblFieldCount.AutoSize = true;
			this.lblFieldCount.Location = new System.Drawing.Point(8, 233);
			this.lblFieldCount.Name = "lblFieldCount";
			this.lblFieldCount.Size = new System.Drawing.Size(52, 13);
			this.lblFieldCount.TabIndex = 7;
			this.lblFieldCount.Text = "nbr fields.";
			// 
			// lnkUncheck
			// 
			this.lnkUncheck.AutoSize = true;
			this.lnkUncheck.Location = new System.Drawing.Point(90, 13);
			this.lnkUncheck.Name = "lnkUncheck";
			this.lnkUncheck.Size = new System.Drawing.Size(63, 13);
			this.lnkUncheck.TabIndex = 6;
			this.lnkUncheck.TabStop = true;
			this.lnkUncheck.Text = "Deselect All";
			this.lnkUncheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkUncheck_LinkClicked);
			// 
			// lblDivide
			// 
			this.lblDivide.AutoSize = true;
			this.lblDivide.Location = new System.Drawing.Point(72, 13);
			this.lblDivide.Name = "lblDivide";
			this.lblDivide.Size = new System.Drawing.Size(12, 13);
			this.lblDivide.TabIndex = 5;
			this.lblDivide.Text = "/";
			// 
			// lnkCheck
			// 
			this.lnkCheck.AutoSize = true;
			this.lnkCheck.Location = new System.Drawing.Point(5, 13);
			this.lnkCheck.Name = "lnkCheck";
			this.lnkCheck.Size = new System.Drawing.Size(51, 13);
			this.lnkCheck.TabIndex = 4;
			this.lnkCheck.TabStop = true;
			this.lnkCheck.Text = "Select All";
			this.lnkCheck.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkCheck_LinkClicked);
			// 
			// btnImport
			// 
			this.btnImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnImport.Location = new System.Drawing.Point(276, 474);
			this.btnImport.Name = "btnImport";
			this.btnImport.Size = new System.Drawing.Size(75, 23);
			this.btnImport.TabIndex = 5;
			this.btnImport.Text = "Import";
			this.btnImport.UseVisualStyleBackColor = true;
			this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(357, 474);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// cmbDelimit
			// 
			this.cmbDelimit.FormattingEnabled = true;
			this.cmbDelimit.Items.AddRange(new object[] {
            ";",
            "<TAB>",
            ","});
			this.cmbDelimit.Location = new System.Drawing.Point(326, 9);
			this.cmbDelimit.Name = "cmbDelimit";
			this.cmbDelimit.Size = new System.Drawing.Size(45, 21);
			this.cmbDelimit.TabIndex = 8;
			this.cmbDelimit.Text = ";";
			this.cmbDelimit.SelectedIndexChanged += new System.EventHandler(this.cmbDelimit_SelectedIndexChanged);
			// 
			// lblDeLimit
			// 
			this.lblDeLimit.AutoSize = true;
			this.lblDeLimit.Location = new System.Drawing.Point(377, 12);
			this.lblDeLimit.Name = "lblDeLimit";
			this.lblDeLimit.Size = new System.Drawing.Size(47, 13);
			this.lblDeLimit.TabIndex = 9;
			this.lblDeLimit.Text = "Delimiter";
			// 
			// grpMappedFields
			// 
			this.grpMappedFields.Controls.Add(this.chkPrefixWithZero);
			this.grpMappedFields.Controls.Add(this.cmbEmail);
			this.grpMappedFields.Controls.Add(this.cmbTelephone);
			this.grpMappedFields.Controls.Add(this.lblEmail);
			this.grpMappedFields.Controls.Add(this.lblTelephone);
			this.grpMappedFields.Location = new System.Drawing.Point(15, 105);
			this.grpMappedFields.Name = "grpMappedFields";
			this.grpMappedFields.Size = new System.Drawing.Size(409, 88);
			this.grpMappedFields.TabIndex = 10;
			this.grpMappedFields.TabStop = false;
			this.grpMappedFields.Text = "Mapped Fields";
			// 
			// chkPrefixWithZero
			// 
			this.chkPrefixWithZero.AutoSize = true;
			this.chkPrefixWithZero.Location = new System.Drawing.Point(14, 65);
			this.chkPrefixWithZero.Name = "chkPrefixWithZero";
			this.chkPrefixWithZero.Size = new System.Drawing.Size(164, 17);
			this.chkPrefixWithZero.TabIndex = 4;
			this.chkPrefixWithZero.Text = "Prefix phone number with \"0\"";
			this.chkPrefixWithZero.UseVisualStyleBackColor = true;
			// 
			// cmbEmail
			// 
			this.cmbEmail.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbEmail.FormattingEnabled = true;
			this.cmbEmail.Location = new System.Drawing.Point(104, 37);
			this.cmbEmail.Name = "cmbEmail";
			this.cmbEmail.Size = new System.Drawing.Size(299, 21);
			this.cmbEmail.TabIndex = 3;
			this.cmbEmail.SelectedIndexChanged += new System.EventHandler(this.cmbEmail_SelectedIndexChanged);
			// 
			// cmbTelephone
			// 
			this.cmbTelephone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbTelephone.FormattingEnabled = true;
			this.cmbTelephone.Location = new System.Drawing.Point(104, 12);
			this.cmbTelephone.Name = "cmbTelephone";
			this.cmbTelephone.Size = new System.Drawing.Size(299, 21);
			this.cmbTelephone.TabIndex = 2;
			this.cmbTelephone.SelectedIndexChanged += new System.EventHandler(this.cmbTelephone_SelectedIndexChanged);
			// 
			// lblEmail
			// 
			this.lblEmail.AutoSize = true;
			this.lblEmail.Location = new System.Drawing.Point(11, 37);
			this.lblEmail.Name = "lblEmail";
			this.lblEmail.Size = new System.Drawing.Size(35, 13);
			this.lblEmail.TabIndex = 1;
			this.lblEmail.Text = "Email:";
			// 
			// lblTelephone
			// 
			this.lblTelephone.AutoSize = true;
			this.lblTelephone.Location = new System.Drawing.Point(11, 16);
			this.lblTelephone.Name = "lblTelephone";
			this.lblTelephone.Size = new System.Drawing.Size(61, 13);
			this.lblTelephone.TabIndex = 0;
			this.lblTelephone.Text = "Telephone:";
			// 
			// chkHeaderRow
			// 
			this.chkHeaderRow.AutoSize = true;
			this.chkHeaderRow.Checked = true;
			this.chkHeaderRow.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkHeaderRow.Location = new System.Drawing.Point(15, 82);
			this.chkHeaderRow.Name = "chkHeaderRow";
			this.chkHeaderRow.Size = new System.Drawing.Size(120, 17);
			this.chkHeaderRow.TabIndex = 11;
			this.chkHeaderRow.Text = "First line has header";
			this.chkHeaderRow.UseVisualStyleBackColor = true;
			this.chkHeaderRow.CheckedChanged += new System.EventHandler(this.chkHeaderRow_CheckedChanged);
			// 
			// prcImport
			// 
			this.prcImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.prcImport.Location = new System.Drawing.Point(29, 486);
			this.prcImport.Name = "prcImport";
			this.prcImport.Size = new System.Drawing.Size(174, 11);
			this.prcImport.TabIndex = 12;
			this.prcImport.Visible = false;
			// 
			// lblImportStatus
			// 
			this.lblImportStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblImportStatus.AutoSize = true;
			this.lblImportStatus.Location = new System.Drawing.Point(29, 454);
			this.lblImportStatus.Name = "lblImportStatus";
			this.lblImportStatus.Size = new System.Drawing.Size(67, 13);
			this.lblImportStatus.TabIndex = 13;
			this.lblImportStatus.Text = "Import status";
			this.lblImportStatus.Visible = false;
			// 
			// lblPercImport
			// 
			this.lblPercImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.lblPercImport.AutoSize = true;
			this.lblPercImport.Location = new System.Drawing.Point(210, 486);
			this.lblPercImport.Name = "lblPercImport";
			this.lblPercImport.Size = new System.Drawing.Size(21, 13);
			this.lblPercImport.TabIndex = 14;
			this.lblPercImport.Text = "0%";
			this.lblPercImport.Visible = false;
			// 
			// lblRecordCount
			// 
			this.lblRecordCount.AutoSize = true;
			this.lblRecordCount.Location = new System.Drawing.Point(326, 50);
			this.lblRecordCount.Name = "lblRecordCount";
			this.lblRecordCount.Size = new System.Drawing.Size(63, 13);
			this.lblRecordCount.TabIndex = 17;
			this.lblRecordCount.Text = "nbr records.";
			// 
			// frmImports
			// 
			this.AcceptButton = this.btnImport;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(444, 509);
			this.Controls.Add(this.lblRecordCount);
			this.Controls.Add(this.lblPercImport);
			this.Controls.Add(this.lblImportStatus);
			this.Controls.Add(this.prcImport);
			this.Controls.Add(this.chkHeaderRow);
			this.Controls.Add(this.grpMappedFields);
			this.Controls.Add(this.lblDeLimit);
			this.Controls.Add(this.cmbDelimit);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.grpImportFields);
			this.Controls.Add(this.btnImport);
			this.Controls.Add(this.lblTable);
			this.Controls.Add(this.cmbSchema);
			this.Controls.Add(this.lblDbPath);
			this.Controls.Add(this.txtFilePath);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmImports";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "frmImport";
			this.grpImportFields.ResumeLayout(false);
			this.grpImportFields.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.lstFields)).EndInit();
			this.grpMappedFields.ResumeLayout(false);
			this.grpMappedFields.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox txtFilePath;
		private System.Windows.Forms.Label lblDbPath;
		private System.Windows.Forms.ComboBox cmbSchema;
		private System.Windows.Forms.Label lblTable;
		private System.Windows.Forms.GroupBox grpImportFields;
		private System.Windows.Forms.Button btnImport;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.ComboBox cmbDelimit;
		private System.Windows.Forms.Label lblDeLimit;
		private System.Windows.Forms.GroupBox grpMappedFields;
		private System.Windows.Forms.ComboBox cmbEmail;
		private System.Windows.Forms.ComboBox cmbTelephone;
		private System.Windows.Forms.Label lblEmail;
		private System.Windows.Forms.Label lblTelephone;
		private System.Windows.Forms.LinkLabel lnkUncheck;
		private System.Windows.Forms.Label lblDivide;
		private System.Windows.Forms.LinkLabel lnkCheck;
		private System.Windows.Forms.CheckBox chkHeaderRow;
		private System.Windows.Forms.ProgressBar prcImport;
		private System.Windows.Forms.Label lblImportStatus;
		private System.Windows.Forms.Label lblPercImport;
		private System.Windows.Forms.Label lblFieldCount;
		private System.Windows.Forms.Label lblRecordCount;
		private System.Windows.Forms.DataGridView lstFields;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colSelected;
		private System.Windows.Forms.DataGridViewTextBoxColumn colFieldName;
		private System.Windows.Forms.DataGridViewComboBoxColumn colMatchField;
		private System.Windows.Forms.CheckBox chkPrefixWithZero;
	}
}
