using System;
using System.Collections;
using System.Windows.Forms;

using ElneFen.SyvonixDAL;
using ElneFen.Controller;
using System.Globalization;
using System.IO;

namespace ElneFen
{
	public partial class frmImports : Form, IDialogForm
	{
		#region Private variables

		private readonly eFormMode _formMode;
		/// <summary>
		/// These lists are the DataSource shared by every combo cell of the grid. LoadFields clears
		/// and refills them, so the cells always see the current table.
		/// </summary>
		private readonly ArrayList _fieldTypes = new ArrayList();
		private readonly ArrayList _longFields = new ArrayList();
		private readonly ArrayList _doubleFields = new ArrayList();
		private readonly ArrayList _dateFields = new ArrayList();
		private readonly ArrayList _booleanFields = new ArrayList();
		private readonly ArrayList _textFields = new ArrayList();
		private Query _mySourceQuery;
		private readonly ISyvonixList _list;

		/// <summary>
		/// contains the file path
		/// </summary>
		private string _strFilePath = string.Empty;

		/// <summary>
		/// The connection string of the selected file
		/// </summary>
		private string _strConnectionString = string.Empty;

		/// <summary>
		/// If the file is a CSV, it contains the file name, else, empty string
		/// </summary>
		private string _strCSVFileName = string.Empty;
		#endregion

		#region Constructors
		/// <summary>
		/// Create a new import dialog in import mode. This mode is used to import contacts into a new list
		/// </summary>
		/// <param name="filePathOrConnectionString">Database connection string or file path</param>
		public frmImports(string filePathOrConnectionString)
		{
			this.ExportPath = string.Empty;
			this.WasModified = false;

			InitializeComponent();
			this.FormClosing += frmImports_FormClosing;
			Translations.TranslateForm(this);
			// _formMode is assigned before Init, since the table selection made inside Init
			// already loads the fields grid, which depends on the mode.
			this._formMode = eFormMode.Import;
			this.Init(filePathOrConnectionString);
		}

		///<summary>
		/// Create a new import dialog in merge mode. In this mode, imported information is merged with an existing list
		/// </summary>
		/// <param name="list">Syvonix list object that contains the list to merge with</param>
		/// <param name="filePathOrConnectionString">Database connection string or file path</param>
		public frmImports(ISyvonixList list, string filePathOrConnectionString)
		{
			this.ExportPath = string.Empty;
			this.WasModified = false;

			this.InitializeComponent();
			this.FormClosing += frmImports_FormClosing;
			Translations.TranslateForm(this);
			// _list and _formMode must be set before Init, because Init selects a table, and
			// setting cmbSchema.SelectedItem raises SelectedIndexChanged, which runs LoadFields
			// and reads both while the constructor is still running.
			this._list = list;
			this._formMode = eFormMode.MergeData;
			this.Init(filePathOrConnectionString);
		}
		#endregion

		#region Form event

		private void frmImports_FormClosing(object sender, FormClosingEventArgs e)
		{

		}
		#endregion

		#region Private methods, runs tasks from the constructors

		/// <summary>
		/// Intialize the form
		/// </summary>
		private void Init(string filePathOrConnectionString)
		{
			// Positions are computed here, after TranslateForm, so they follow the width of the
			// translated labels.
			this.txtFilePath.Left = this.lblDbPath.Left + lblDbPath.Width + 10;
			this.txtFilePath.Width = this.cmbDelimit.Left - (this.txtFilePath.Left + 50);

			this.lblDivide.Left = this.lnkCheck.Width + 5;
			this.lnkUncheck.Left = this.lblDivide.Left + this.lblDivide.Width + 5;

			this.lstFields.CellMouseUp += lstFields_CellMouseUp;

			switch (this._formMode)
			{
				case eFormMode.Import:
					colMatchField.HeaderText = "Field type";
					break;
				default:
					colSelected.Visible = false;
					lnkCheck.Visible = false;
					lblDivide.Visible = false;
					lnkUncheck.Visible = false;

					// Merge mode hides the link row and the mapped-fields group; the grid and its
					// group move up and grow into the freed space.
					lstFields.Top -= lnkCheck.Height;
					lstFields.Height += lnkCheck.Height;

					// The zero prefix is forced off because its check box is hidden in merge mode.
					chkPrefixWithZero.Checked = false;

					grpMappedFields.Visible = false;
					grpImportFields.Top = grpMappedFields.Top;
					grpImportFields.Height += grpMappedFields.Height;
					break;
			}

			this.lblRecordCount.Text = string.Empty;
			this.lblFieldCount.Text = string.Empty;

			if (InitConnectionString(filePathOrConnectionString) == false)
			{
				MessageBox.Show(Translations.t("ErrCnxStringEmpty"), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.Close();
				return;
			}
			this.LoadTables();
		}

		/// <summary>
		/// Returns true if the connection string for the supplied file could be computed
		/// </summary>
		/// <param name="filePathOrConnectionString">the path to the file supported at the moment</param>
		/// <returns><b>True</b> if the import file (database or spreadshet) is supported.</returns>
		private bool InitConnectionString(string filePathOrConnectionString)
		{
			// A string that starts with "provider=" in any case and is longer than that prefix is
			// used as a full OLE DB connection string; anything else is treated as a file path.
			if (filePathOrConnectionString.Length > "provider=".Length && 
				filePathOrConnectionString.ToLower().Substring(0, "provider=".Length) == "provider=")
			{
				// oledb import sql or ms access
				this.Text = Translations.t("TitleImportAccessDB");
				this.chkHeaderRow.Visible = false;
				this.HideDelimiter();

				this._strConnectionString = filePathOrConnectionString;
				return true;
			}
			
			_strFilePath = filePathOrConnectionString;
			
			// The header flag and delimiter are read from the controls at call time, so ReloadForm
			// rebuilds the string after either one changes.
			var strYesNo = chkHeaderRow.Checked ? "YES" : "NO";
			var strDelimit = this.cmbDelimit.Text;

			var fi = new FileInfo(filePathOrConnectionString);

			// The extension test is case-sensitive. An extension not listed here leaves the
			// connection string unset, so the first call returns false.
			switch (fi.Extension)
			{
				case ".lst":
				case ".mdb":
					this.Text = Translations.t("TitleImportAccessDB");
					this.chkHeaderRow.Visible = false;
					HideDelimiter();
					this._strConnectionString = string.Format(
						"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};",
						filePathOrConnectionString);
					break;
				case ".accdb":
					this.Text = Translations.t("TitleImportAccessDB");
					this.chkHeaderRow.Visible = false;
					HideDelimiter();
					this._strConnectionString = string.Format(
						"Provider=Microsoft.Ace.OLEDB.12.0;Data Source={0};",
						filePathOrConnectionString);
					break;
				case ".xls":
					this.Text = Translations.t("TitleImportExcel");
					this.HideDelimiter();
					this._strConnectionString = string.Format(
						"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=\"Excel 8.0;HDR={1};IMEX=1;\"",
						filePathOrConnectionString,
						strYesNo);
					break;
				case ".xlsx":
					this.Text = Translations.t("TitleImportExcel");
					this.HideDelimiter();
					this._strConnectionString = string.Format(
						"Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties=\"Excel 12.0;HDR={1};IMEX=1;\"",
						filePathOrConnectionString,
						strYesNo);
					break;
				case ".csv":
					this.Text = Translations.t("TitleImportCsv");
					_strCSVFileName = fi.Name;
					// For text files the data source is the folder, not the file, and the file
					// name becomes the table name, which is why it is kept in _strCSVFileName.
					this._strConnectionString = string.Format(
						"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties=\"text;HDR={1};FMT=Delimited({2})\"",
						fi.DirectoryName,
						strYesNo,
						strDelimit);
					break;
			}
			this.txtFilePath.Text = filePathOrConnectionString;

			return _strConnectionString != string.Empty;
		}

		/// <summary>
		/// Loads the tables in the combo conatining the information about imported file
		/// </summary>
		private void LoadTables()
		{
			// The current table is remembered so that a reload after a header or delimiter change
			// reselects it and reloads its fields.
			var strSelected = this.cmbSchema.SelectedIndex != -1 ? this.cmbSchema.SelectedItem.ToString() : string.Empty;
			this.cmbSchema.Items.Clear();
			if (this._mySourceQuery != null)
			{
				this._mySourceQuery.Dispose();
				this._mySourceQuery = null;
			}
			this._mySourceQuery = QueryFactory.GetQuery(_strConnectionString);
			var arrTables = this._mySourceQuery.GetTables();
			// A text file offers only its own name as a table, whatever else the folder holds.
			if (_strCSVFileName != string.Empty)
				arrTables = new[] {_strCSVFileName};
			
			foreach (var strTable in arrTables)
				this.cmbSchema.Items.Add(strTable);

			if (strSelected != string.Empty)
			{
				this.cmbSchema.SelectedItem = strSelected;
				return;
			}
			// A single table is selected at once. Otherwise GetBetterTable picks one, and an empty
			// result leaves nothing selected.
			if (this.cmbSchema.Items.Count == 1)
			{
				this.cmbSchema.SelectedItem = this.cmbSchema.Items[0];
				return;
			}

			string strSelect = GetBetterTable();
			if (strSelect != string.Empty)
				this.cmbSchema.SelectedItem = strSelect;
		}

		/// <summary>
		/// Returns the table containing the most records. If the table called "AskListe" is found, this is returned.
		/// </summary>
		/// <returns>The better table to select automatically in the import dialog</returns>
		private string GetBetterTable()
		{
			// Starting at -1 lets a table with zero records still be chosen. A table whose reader
			// is null is skipped, so the result is empty when no table can be counted.
			int intMaxCount = -1;
			string strTableMax = string.Empty;
			foreach (var item in this.cmbSchema.Items)
			{
				// This name is returned at once, without counting any table.
				if (item.ToString() == "AskListe") // Lister list format in Access
					return item.ToString();

				// The brackets let table names with spaces or punctuation be queried.
				var sql = "SELECT Count(*) AS RecordCount FROM [" + item + "];";
				var reader = this._mySourceQuery.GetReader(sql);
				if (reader != null)
				{
					int intCount = 0;
					// An empty result counts as zero records.
					if (reader.Read())
						intCount = (int) reader["RecordCount"];

					reader.Close();
					if (intCount > intMaxCount)
					{
						strTableMax = item.ToString();
						intMaxCount = intCount;
					}
				}
			}
			return strTableMax;
		}

		/// <summary>
		/// Loads the fields present in the selected table and insert them in the lstField list
		/// </summary>
		private void LoadFields()
		{
			this.cmbTelephone.Items.Clear();
			this.cmbEmail.Items.Clear();
			this.lstFields.Rows.Clear();

			// The empty first entry means "no column". VerifyInfo tests SelectedIndex < 1, so both
			// -1 and this entry count as unset.
			this.cmbTelephone.Items.Add(string.Empty);
			this.cmbEmail.Items.Add(string.Empty);

			// Load the source fields (which represents templates for the destination fields)
			var fields = this._mySourceQuery.GetFields(this.cmbSchema.SelectedItem.ToString());

			// Clear all the arrays that holds values for all the source fileds cells in the lstFields grids
			this._booleanFields.Clear();
			// Each choice list starts with an empty item so a merge cell can stay unmapped;
			// GetSelectedCount and Merge ignore empty values.
			this._booleanFields.Add(new ComboBoxItem(string.Empty, string.Empty));
			this._dateFields.Clear();
			this._dateFields.Add(new ComboBoxItem(string.Empty, string.Empty));
			this._doubleFields.Clear();
			this._doubleFields.Add(new ComboBoxItem(string.Empty, string.Empty));
			this._longFields.Clear();
			this._longFields.Add(new ComboBoxItem(string.Empty, string.Empty));
			this._textFields.Clear();
			this._textFields.Add(new ComboBoxItem(string.Empty, string.Empty));

			this._fieldTypes.Clear();

			this._fieldTypes.Add(new ComboBoxItem(eFieldType.Long, "Long"));
			this._fieldTypes.Add(new ComboBoxItem(eFieldType.Double, "Double"));
			this._fieldTypes.Add(new ComboBoxItem(eFieldType.Boolean, "Boolean"));
			this._fieldTypes.Add(new ComboBoxItem(eFieldType.Text, "Text"));
			this._fieldTypes.Add(new ComboBoxItem(eFieldType.Memo, "Memo"));
			this._fieldTypes.Add(new ComboBoxItem(eFieldType.DateTime, "Date"));

			foreach (var field in fields)
			{
				// In import mode each source column becomes a row. In merge mode the rows are the
				// list's fields, added after this loop.
				switch (this._formMode)
				{
					case eFormMode.Import:
						this.cmbTelephone.Items.Add(field.Name);
						this.cmbEmail.Items.Add(field.Name);
						this.AddListItem(field, true);
						break;

					default:
						// In merge mode the source columns fill choice lists by type, and each
						// list field's row later offers the list matching its own type. A Long
						// column appears for Long, Double and Text list fields. A Boolean, Date or
						// Double column appears for its own type and Text, and Text or Memo only
						// for Text. So a Double list field can take Double or Long columns, and a
						// Text list field any column.
						switch (field.Type)
						{
							case eFieldType.Boolean:
								this._booleanFields.Add(new ComboBoxItem(field.Name, field.Name));
								this._textFields.Add(new ComboBoxItem(field.Name, field.Name));
								break;
							case eFieldType.DateTime:
								this._dateFields.Add(new ComboBoxItem(field.Name, field.Name));
								this._textFields.Add(new ComboBoxItem(field.Name, field.Name));
								break;
							case eFieldType.Double:
								this._doubleFields.Add(new ComboBoxItem(field.Name, field.Name));
								this._textFields.Add(new ComboBoxItem(field.Name, field.Name));
								break;
							case eFieldType.Long:
								this._doubleFields.Add(new ComboBoxItem(field.Name, field.Name));
								this._longFields.Add(new ComboBoxItem(field.Name, field.Name));
								this._textFields.Add(new ComboBoxItem(field.Name, field.Name));
								break;
							case eFieldType.Text:
							case eFieldType.Memo:
								this._textFields.Add(new ComboBoxItem(field.Name, field.Name));
								break;
						}
						break;
				}
			}

			// Merge rows come from the list's "AskListe" table, so the choice lists must be
			// complete before these rows are added.
			if (this._formMode == eFormMode.MergeData)
			{
				foreach (var interviewField in this._list.Database["AskListe"].Fields)
				{
					if (interviewField.Name == "AskInterview") continue; // remove the interview column in the combo box that must not be selected by the user
					AddListItem(interviewField, true);
				}

				// checks if there are fields with the same name in destination and source lists. If yes, checks also these fields for merge
				this.AutoSelectAssociatedMergeField();
			}
			
			this.UpdateFieldStatus();
			this.lblRecordCount.Text = string.Empty;
			var strSql = "SELECT Count(*) AS RecordCount FROM [" + this.cmbSchema.SelectedItem + "];";
			var reader = this._mySourceQuery.GetReader(strSql);
			if (reader != null)
			{
				int intCount = 0;
				if (reader.Read())
					intCount = (int)reader["RecordCount"];
				reader.Close();
				// The invariant culture keeps the count in plain digits.
				this.lblRecordCount.Text = intCount.ToString(CultureInfo.InvariantCulture) + Translations.t("MsgRecords");
			}
		}

		/// <summary>
		/// Read the list of fields in lsField and checks if there are fields with the same name in destination and source lists. If yes, checks also these fields for merge
		/// </summary>
		private void AutoSelectAssociatedMergeField()
		{
			// select merge field associated with the same name if exists
			foreach (DataGridViewRow r in this.lstFields.Rows)
			{
				foreach (ComboBoxItem item in ((DataGridViewComboBoxCell)r.Cells[this.colMatchField.Index]).Items)
				{
					if (item.Value.ToString() != r.Cells[this.colFieldName.Index].Value.ToString())
						continue;

					r.Cells[this.colMatchField.Index].Value = item.Value;
				}
			}
		}

		/// <summary>
		/// Insert a field in the lstField data grid view. This field represents the source field that can be imported by the user
		/// </summary>
		/// <param name="field">The field to import</param>
		/// <param name="isSelected">True if the field should be loaded as checked by default</param>
		private void AddListItem(IDbField field, bool isSelected)
		{
			var r = new DataGridViewRow();
			var chk = new DataGridViewCheckBoxCell { Value = isSelected };

			r.Cells.Add(chk);
			var txt =  new DataGridViewTextBoxCell { Value = field.Name };

			r.Cells.Add(txt);

			if (this._formMode == eFormMode.Import)
			{
				var cmbFieldType = new DataGridViewComboBoxCell
				                       {
					                       DisplayMember = "Text",
					                       ValueMember = "Value",
					                       DataSource = _fieldTypes,
					                       Value = field.Type
				                       };
				r.Cells.Add(cmbFieldType);
			}
			if (this._formMode == eFormMode.MergeData)
			{
				// list the matching list field names associated with this field
				var cmbMergeFields = new DataGridViewComboBoxCell
				{
					DisplayMember = "Text",
					ValueMember = "Value",
				};

				// A list field of any other type gets no DataSource and so offers no choices.
				switch (field.Type)
				{
					case eFieldType.Boolean:
						cmbMergeFields.DataSource = this._booleanFields;
						break;
					case eFieldType.DateTime:
						cmbMergeFields.DataSource = this._dateFields;
						break;
					case eFieldType.Double:
						cmbMergeFields.DataSource = this._doubleFields;
						break;
					case eFieldType.Long:
						cmbMergeFields.DataSource = this._longFields;
						break;
					case eFieldType.Text:
					case eFieldType.Memo:
						cmbMergeFields.DataSource = this._textFields;
						break;
				}

				r.Cells.Add(cmbMergeFields);
			}
			
			this.lstFields.Rows.Add(r);
		}

		/// <summary>
		/// Hide the delimitation components from the form.
		/// </summary>
		private void HideDelimiter()
		{
			this.cmbDelimit.Visible = false;
			this.lblDeLimit.Visible = false;
			// Without the delimiter controls, the path box stretches to near the form's right
			// edge.
			this.txtFilePath.Width = this.Width - (this.txtFilePath.Left + 10);
		}

		/// <summary>
		/// Computes the status line indicating the current state of the form
		/// </summary>
		private void UpdateFieldStatus()
		{
			var cnt = this.GetSelectedCount();
			var tot = this.lstFields.Rows.Count;
			this.lblFieldCount.Text = string.Format("{0}/{1}", cnt, tot) + Translations.t("MsgFields");
		}

		/// <summary>
		/// Computes the total number of fields currently checked
		/// </summary>
		/// <returns></returns>
		private int GetSelectedCount()
		{
			int cnt = 0;

			if (this._formMode == eFormMode.Import)
			{
				foreach (DataGridViewRow r in this.lstFields.Rows)
				{
					// Import counts checked rows. Merge counts rows with a non-empty mapping,
					// since the check box column is hidden there.
					if ((bool) r.Cells[this.colSelected.Index].Value)
						cnt++;
				}
			}
			if (this._formMode == eFormMode.MergeData)
			{
				foreach (DataGridViewRow r in this.lstFields.Rows)
				{
					if (r.Cells[this.colMatchField.Index].Value != null
						&& r.Cells[this.colMatchField.Index].Value.ToString() != string.Empty)
						cnt++;
				}
			}
			return cnt;
		}
		#endregion

		#region Public properties

		/// <summary>
		/// Get the file path of the list created with the import
		/// </summary>
		public string ExportPath { get; private set; }

		#endregion Public properties

		#region Events

		private void lstFields_CellMouseUp(object sender, DataGridViewCellMouseEventArgs e)
		{
			// A click on a check box is committed first, so the count includes it.
			this.lstFields.CommitEdit(DataGridViewDataErrorContexts.Commit);
			this.UpdateFieldStatus();
		}

		private void btnCancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void chkHeaderRow_CheckedChanged(object sender, EventArgs e)
		{
			this.ReloadForm();
		}

		private void ReloadForm()
		{
			// Rebuilds the connection string with the current header and delimiter, then reloads
			// the tables.
			if (InitConnectionString(_strFilePath) == false)
			{
				MessageBox.Show(Translations.t("ErrCnxStringEmpty"), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				this.Close();
			}
			this.LoadTables();
		}

		private void btnImport_Click(object sender, EventArgs e)
		{
			switch (this._formMode)
			{
				case eFormMode.Import:
					this.Import();
					break;
				default:
					this.Merge();
					break;
			}
		}

		private void cmbSchema_SelectedIndexChanged(object sender, EventArgs e)
		{
			LoadFields();
		}

		private void cmbTelephone_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Picking a column as telephone also checks its row in the grid.
			if (this.cmbTelephone.SelectedIndex == -1) return;
			for (int i = 0; i < this.lstFields.Rows.Count; i++)
			{
				if (this.lstFields[this.colFieldName.Index, i].Value != this.cmbTelephone.SelectedItem) continue;
				this.lstFields[this.colSelected.Index, i].Value = true;
				this.UpdateFieldStatus();
				break;
			}
		}

		private void cmbEmail_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.cmbEmail.SelectedIndex == -1) return;
			for (int i = 0; i < this.lstFields.Rows.Count; i++)
			{
				if (this.lstFields[this.colFieldName.Index, i].Value != this.cmbEmail.SelectedItem) continue;
				this.lstFields[this.colSelected.Index, i].Value = true;
				this.UpdateFieldStatus();
				break;
			}
		}

		private void cmbDelimit_SelectedIndexChanged(object sender, EventArgs e)
		{
			this.ReloadForm();
		}

		private void lnkCheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			for (int i = 0; i < this.lstFields.Rows.Count; i++)
			{
				this.lstFields[this.colSelected.Index, i].Value = true;
			}
			this.UpdateFieldStatus();
		}

		private void lnkUncheck_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			for (int i = 0; i < this.lstFields.Rows.Count; i++)
			{
				// Deselect All keeps the rows chosen as telephone and email checked, so those
				// columns stay in the import.
				if (this.cmbTelephone.SelectedItem != this.lstFields[this.colFieldName.Index, i].Value
					&& this.cmbEmail.SelectedItem != this.lstFields[this.colFieldName.Index, i].Value)
				{
					this.lstFields[this.colSelected.Index, i].Value = false;
				}
			}
			this.UpdateFieldStatus();
		}
		#endregion

		#region Import

		private void Import()
		{
			if (!this.VerifyInfo())
				return;

			var dlg = new SaveFileDialog {DefaultExt = ".lst", Filter = Translations.t("FilterOpenList")};
			var ret = dlg.ShowDialog();
			if (ret != DialogResult.OK)
				return;
			this.ExportPath = dlg.InitialDirectory + dlg.FileName;

			// An existing file is deleted first so the new list is created from scratch. If it
			// cannot be deleted, the import stops before any control is disabled.
			if (File.Exists(this.ExportPath))
			{
				try
				{
					File.Delete(this.ExportPath);
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message, Translations.t("ErrCannotReplaceFile"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}
			}
			// Both the failure and the success path below call EndImport, which enables the
			// controls again.
			this.BeginImport();
			var fields = new ArrayList();
			var matchField = new ArrayList();
			foreach (DataGridViewRow r in this.lstFields.Rows)
			{
				if ((bool) r.Cells[this.colSelected.Index].Value)
				{
					fields.Add(r.Cells[this.colFieldName.Index].Value.ToString());
					// fields and matchField are filled together, so the same index holds a source
					// column and its chosen type.
					matchField.Add(r.Cells[this.colMatchField.Index].Value);
				}
			}

			var lst = ListFactory.GetList();
			lst.Progress += this.Lst_Progress;

			string strTelephone = this.cmbTelephone.SelectedIndex == -1 ? string.Empty : this.cmbTelephone.SelectedItem.ToString();
			string strEmail = this.cmbEmail.SelectedIndex == -1 ? string.Empty : this.cmbEmail.SelectedItem.ToString();

			bool bRet = lst.CreateNew(this.ExportPath, this._strConnectionString, this.cmbSchema.SelectedItem.ToString(), fields,
									  matchField, strTelephone, strEmail, chkPrefixWithZero.Checked);
			
			if (bRet == false)
			{
				MessageBox.Show(Translations.t("ErrDuringImport") + lst.LastException.Message, Translations.t("TitleErrDuringImport"),
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.EndImport();
				return;
			}
			this.EndImport();
			// OK and WasModified tell the caller that the import succeeded and that ExportPath
			// holds the new list's path.
			this.DialogResult = DialogResult.OK;
			this.WasModified = true;
			this.Close();
		}

		private void Merge()
		{
			if (!this.VerifyInfo())
				return;
			
			this.BeginImport();
			// The key is the list field name and the value is the source column mapped to it;
			// unmapped rows are left out.
			var hash = new Hashtable();
			foreach (DataGridViewRow r in this.lstFields.Rows)
			{
				if (r.Cells[this.colMatchField.Index].Value!= null && r.Cells[this.colMatchField.Index].Value.ToString() != string.Empty)
					hash.Add(r.Cells[this.colFieldName.Index].Value.ToString(), r.Cells[this.colMatchField.Index].Value.ToString());
			}

			// The list belongs to the caller, so the handler is removed again once the merge ends.
			this._list.Progress += this.Lst_Progress;
			if (this._list.MergeList(this._strConnectionString, this.cmbSchema.SelectedItem.ToString(), hash, false) == false)
			{
				this._list.Progress -= this.Lst_Progress;
				MessageBox.Show(Translations.t("ErrDuringImport") + this._list.LastException.Message, Translations.t("TitleErrDuringImport"),
					MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				this.EndImport();
				return;
			}
			this._list.Progress -= this.Lst_Progress;
			this.EndImport();
			this.DialogResult = DialogResult.OK;
			this.WasModified = true;
			this.Close();
		}

		/// <summary>
		/// The import runs on the UI thread, so Update repaints at once; otherwise nothing would be
		/// drawn until it ends. Percentage must stay within 0..100, the range set in BeginImport,
		/// or ProgressBar.Value throws.
		/// </summary>
		private void Lst_Progress(object sender, EventProgressArgs e)
		{
			this.lblImportStatus.Text = e.Text;
			this.prcImport.Value = e.Percentage;
			this.lblPercImport.Text = e.Percentage.ToString(CultureInfo.InvariantCulture) + "%";
			Update();
		}

		/// <summary>
		/// Ensures that a minimum of checks are done before importing
		/// </summary>
		/// <returns></returns>
		private bool VerifyInfo()
		{
			if (this.GetSelectedCount() == 0)
			{
				MessageBox.Show(Translations.t("MsgSelAtLeastOneField"), Translations.t("ErrIncompleteInfo"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			// In import mode a telephone or email column must be picked; an index of 0 is the
			// empty entry.
			if (this._formMode == eFormMode.Import && this.cmbTelephone.SelectedIndex < 1 && this.cmbEmail.SelectedIndex < 1)
			{
				MessageBox.Show(Translations.t("MsgSelTelOrEmail"), Translations.t("ErrIncompleteInfo"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				return false;
			}
			if (this._formMode == eFormMode.MergeData)
			{
				bool blnTelephone = false;
				bool blnEmail = false;
				// In merge mode the list's AskTelephone or AskEmail field must be mapped to a
				// non-empty source column.
				foreach (DataGridViewRow r in this.lstFields.Rows)
				{
					if (r.Cells[this.colFieldName.Index].Value.ToString() == "AskTelephone" && r.Cells[this.colMatchField.Index].Value != null)
						blnTelephone = r.Cells[this.colMatchField.Index].Value.ToString() != string.Empty;
					else if (r.Cells[this.colFieldName.Index].Value.ToString() == "AskEmail" && r.Cells[this.colMatchField.Index].Value != null)
						blnEmail = r.Cells[this.colMatchField.Index].Value.ToString() != string.Empty;
				}
				if (!blnTelephone && !blnEmail)
				{
					MessageBox.Show(Translations.t("MsgSelTelOrEmail"), Translations.t("ErrIncompleteInfo"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Changes the state of controls in the form before import because the import may be slow
		/// </summary>
		private void BeginImport()
		{
			// Only top-level controls are visited; disabling a group box also disables the
			// controls inside it. The progress controls stay enabled so they keep updating.
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl.Name == "txtFilePath" || ctrl.Name == "lblImportStatus"
					|| ctrl.Name == "lblPercImport" || ctrl.Name == "prcImport")
					continue;

				ctrl.Enabled = false;
			}

			this.prcImport.Maximum = 100;
			this.prcImport.Value = 0;
			this.prcImport.Visible = true;
			this.lblPercImport.Text = "0%";
			this.lblPercImport.Visible = true;
			this.lblImportStatus.Text = Translations.t("StatePrepareImport");
			this.lblImportStatus.Visible = true;

			this.Update();
		}

		/// <summary>
		/// Restore the initial state of the form after import
		/// </summary>
		private void EndImport()
		{
			foreach (Control ctrl in this.Controls)
			{
				if (ctrl.Name == "txtFilePath" || ctrl.Name == "lblImportStatus"
					|| ctrl.Name == "lblPercImport" || ctrl.Name == "prcImport")
					continue;

				ctrl.Enabled = true;
			}
			this.prcImport.Visible = false;
			this.lblPercImport.Visible = false;
			this.lblImportStatus.Visible = false;

			this.Update();
		}

		#endregion Import

		#region IDialogForm Members

		public bool WasModified { get; private set; }

		#endregion IDialogForm Members

		/// <summary>
		///  Represents the form mode, either import mode of merge mode
		/// </summary>
		private enum eFormMode
		{
			/// <summary>
			/// The form is in import mode. This mode is used to import contacts into a new list
			/// </summary>
			Import = 0,

			/// <summary>
			/// The form is in merge mode. In this mode, imported information is merged with an existing list
			/// </summary>
			MergeData = 1
		}
	}
}
