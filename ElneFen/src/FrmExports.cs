/*
 * Lets the user pick list fields and a filter, then exports the list to a file chosen in a save
 * dialog. Named filters are kept as XML nodes in `_library`, mirrored index-for-index in the combo
 * box, and stored in an XML file in the settings folder; a default file with three filters is
 * written if none exists. Choosing a combo item loads its conditions into `SqlBuilder`, and New,
 * Save, Delete and Rename edit `_library` before rebuilding the combo. On Ok, the checked fields
 * and the builder's SQL go to `_list.Export`, whose `Progress` events drive the status label and
 * progress bar.
 */
using System;
using System.IO;
using System.Collections;
using ElneFen.SyvonixDAL;
using ElneFen.Controller;
using SqlConditionBuilder;
using System.Windows.Forms;
using System.Xml;

namespace ElneFen
{
	public partial class FrmExports : Form
	{
	    const string LibraryFileName = "ListerPredefinedExport.xml";
        const string XmlRoot = "PredefinedExport";
        const string XmlItemName = "Name";
        /// <summary>
        /// The list being exported: it supplies the `AskListe` table definition, progress events
        /// and the export itself.
        /// </summary>
        readonly ISyvonixList _list;
	    /// <summary>
	    /// Holds `ComboBoxItem`s whose Value is a filter's `XmlNode`, or null for a new item with
	    /// no saved conditions yet. Index i here is always combo item i, because `UpdateLibrary`
	    /// rebuilds the combo from this list.
	    /// </summary>
	    private ArrayList _library = new ArrayList();
        /// <summary>
        /// True while the last item added by New has not yet been committed; the next New click
        /// first stores its conditions or drops it.
        /// </summary>
        private bool _isNew;

		#region Constructor
	
		/// <summary>
		///  constructor
		/// </summary>
		public FrmExports(ISyvonixList list)
		{
			InitializeComponent();
		    Translations.TranslateForm(this);
            // Puts the Unselect link 10 pixels right of the Select link, since translated texts
            // can change the link widths.
            lnkUnSelectAllFields.Left = lnkSelectAllFields.Left + lnkSelectAllFields.Width + 10;
            _list = list;
            _list.Progress += ListProgress;
            SqlBuilder.Init(_list.Database["AskListe"]);
            SqlBuilder.OnValuesClick += SqlBuilder_OnValuesClick;
		}
		#endregion

		#region Control Events

		/// <summary>
		/// Fields are loaded first, then the filter library; the library load ends by hooking the
		/// combo's selection handler.
		/// </summary>
		void FrmExportsLoad(object sender, EventArgs e)
		{
            LoadFields();
		    LoadPredefinedExport();

		}
        void LoadPredefinedExport()
        {
            string fileLocation = Path.Combine(Locations.GetConfigurableSettingsFolderPath(), LibraryFileName);
            // Only a missing file gets the defaults; an existing file is read as it is, even if it
            // is empty of filters.
            if (!File.Exists(fileLocation))
            {
                // Arguments map as {0} root element, {1} ItemSuccess, {2} ItemNeverCall and {3}
                // ItemNoSuccess, so the default filters are written in the order never called,
                // success, no success.
                var xml = String.Format("<{0}>" +
                                    "<SQLConditions Name=\"{2}\">" +
                                    "<Conditions>" +
                                    "<Condition>" +
                                    "<Field Name=\"AskLastTelephonyResult\" Compare=\"0\" Value=\"NULL\" Display=\"NULL\" />" +
                                    "<Logic> AND </Logic>" +
                                    "</Condition>" +
                                    "<Condition>" +
                                    "<Field Name=\"AskLastWebResult\" Compare=\"0\" Value=\"NULL\" Display=\"NULL\" />" +
                                    "<Logic> AND </Logic>" +
                                    "</Condition>" +
                                    "<Condition>" +
                                    "<Field Name=\"AskCallCount\" Compare=\"0\" Value=\"0\" Display=\"0\" />" +
                                    "</Condition>" +
                                    "</Conditions>" +
                                    "</SQLConditions>" +
                                    "<SQLConditions Name=\"{1}\">" +
                                    "<Conditions>" +
                                    "<Condition>" +
                                    "<Field Name=\"AskLastTelephonyResult\" Compare=\"0\" Value=\"0\" Display=\"{1}\" />" +
                                    "<Logic> OR </Logic>" +
                                    "</Condition>" +
                                    "<Condition>" +
                                    "<Field Name=\"AskLastWebResult\" Compare=\"0\" Value=\"0\" Display=\"{1}\" />" +
                                    "</Condition>" +
                                    "</Conditions>" +
                                    "</SQLConditions>" +
                                    "<SQLConditions Name=\"{3}\">" +
                                    "<Conditions>" +
                                    "<Condition>" +
                                    "<Field Name=\"AskLastTelephonyResult\" Compare=\"1\" Value=\"0\" Display=\"{1}\" />" +
                                    "<Logic> OR </Logic>" +
                                    "</Condition>" +
                                    "<Condition>" +
                                    "<Field Name=\"AskLastWebResult\" Compare=\"1\" Value=\"0\" Display=\"{1}\" />" +
                                    "</Condition>" +
                                    "</Conditions>" +
                                    "</SQLConditions>" +
                                    "</{0}>",
                                    XmlRoot, Translations.t("ItemSuccess"), Translations.t("ItemNeverCall"),
                                    Translations.t("ItemNoSuccess"));
                using (var sw = new StreamWriter(fileLocation, false, System.Text.Encoding.UTF8))
                {
                    sw.Write(xml);
                }

            }
            
            var tempXmlDoc = new XmlDocument();
            // Each child of the root with a `Name` attribute becomes one combo entry, keeping the
            // whole node as its conditions; children without that attribute are skipped and will
            // not be written back by `SaveLibrary`.
            tempXmlDoc.Load(fileLocation);
            _library = new ArrayList();
            for (int i = 0; i < tempXmlDoc.DocumentElement.ChildNodes.Count;i++) 
            {
                var node = tempXmlDoc.DocumentElement.ChildNodes[i];
                if (node.Attributes != null && node.Attributes[XmlItemName] != null)
                    _library.Add(new ComboBoxItem(node, node.Attributes[XmlItemName].Value));
            }
            UpdateLibrary(false);
            cmbPredefinedExport.SelectedIndex = -1;
            // The handler is attached only after the fill and the reset to -1, so loading never
            // clears or fills the builder.
            cmbPredefinedExport.SelectedIndexChanged += CmbPredefinedExportSelectedIndexChanged;
        }

        void BtnSaveClick(object sender, EventArgs e)
        {
            if (cmbPredefinedExport.SelectedIndex != -1)
            {
                XmlDocument doc = new XmlDocument();
                var sql = SqlBuilder.ToXml(cmbPredefinedExport.Text);
                // An empty builder yields an empty string; the stored conditions are then left as
                // they were, but the file is still rewritten below.
                if (sql != String.Empty)
                {
                    doc.LoadXml(sql);
                    _library[cmbPredefinedExport.SelectedIndex] = new ComboBoxItem(doc.DocumentElement, cmbPredefinedExport.Text);
                    // The combo's item is replaced too, since the selection handler reads its conditions.
                    cmbPredefinedExport.Items[cmbPredefinedExport.SelectedIndex] = _library[cmbPredefinedExport.SelectedIndex];
                }

            }
            SaveLibrary();
        }

        void BtnNewClick(object sender, EventArgs e)
        {
            // Commits the pending new item before adding another, using the current selection as
            // its index: empty conditions remove it, otherwise they replace its null value.
            if (_isNew)
            {
                XmlDocument doc = new XmlDocument();
                var sql = SqlBuilder.ToXml(cmbPredefinedExport.Text);
                if (sql == String.Empty)
                {
                    _library.RemoveAt(cmbPredefinedExport.SelectedIndex);
                }
                else
                {
                    doc.LoadXml(sql);
                    _library[cmbPredefinedExport.SelectedIndex] = new ComboBoxItem(doc.DocumentElement, cmbPredefinedExport.Text);
                }
                _isNew = false;
            }
            var result = InputBox.Show(Translations.t("MsgNameOfItem"), Translations.t("TitleNameOfItem"),
                                       Translations.t("TxtNew"));
            // On cancel or an empty name nothing is added; a pending item handled above stays
            // committed or removed.
            if (result.ReturnCode != DialogResult.OK || result.Text == String.Empty) 
                return;
            _library.Add(new ComboBoxItem(null, result.Text));
            // Selecting the new last item runs the selection handler, which clears the builder and
            // stops because the item's value is null.
            UpdateLibrary(true);
            _isNew = true;
        }

        void BtnDeleteClick(object sender, EventArgs e)
        {
            if (cmbPredefinedExport.SelectedIndex == -1) 
                return;
            _library.RemoveAt(cmbPredefinedExport.SelectedIndex);
            // After removal the last remaining item is selected; with none left, Count - 1 gives
            // -1 and nothing is selected.
            UpdateLibrary(true);
            SaveLibrary();
        }

        void BtnRenameClick(object sender, EventArgs e)
        {
            if (cmbPredefinedExport.SelectedIndex == -1)
                return;
            var result = InputBox.Show(Translations.t("MsgNameOfItem"), Translations.t("TitleNameOfItem"),cmbPredefinedExport.Text);
            if (result.ReturnCode != DialogResult.OK || result.Text == String.Empty)
                return;
            ((ComboBoxItem)_library[cmbPredefinedExport.SelectedIndex]).Text = result.Text;
            var index = cmbPredefinedExport.SelectedIndex;
            // The combo is rebuilt so the new text shows, and the selection is set back by index,
            // which reloads that item's conditions through the selection handler.
            UpdateLibrary(false);
            cmbPredefinedExport.SelectedIndex = index;
        }

	    void UpdateLibrary(bool selectLast)
	    {
            // Binding is cleared before touching `Items`, as the item collection cannot be changed
            // while a data source is set.
            cmbPredefinedExport.DataSource = null;
            cmbPredefinedExport.Items.Clear();
            cmbPredefinedExport.ValueMember = "Value";
            cmbPredefinedExport.DisplayMember = "Text";
            for (int i = 0; i < _library.Count; i++)
                cmbPredefinedExport.Items.Add(_library[i]);
            if (selectLast)
                cmbPredefinedExport.SelectedIndex = cmbPredefinedExport.Items.Count - 1;
	    }

        void SaveLibrary()
        {
            // Writes every item that has a node, in combo order, under one root element. For
            // example, a library of three saved filters plus one fresh item from New writes only
            // the three.
            string xml = "<" + XmlRoot + ">";
            for (int i = 0; i < _library.Count; i++)
            {
                var node = ((ComboBoxItem)_library[i]).Value as XmlNode;
                if (node != null)
                    xml += node.OuterXml;
            }
            xml += "</" + XmlRoot + ">";
            using (var sw = new StreamWriter(Path.Combine(Locations.GetConfigurableSettingsFolderPath(), LibraryFileName), false, System.Text.Encoding.UTF8))
            {
                sw.Write(xml);
            }
            // Clears `_isNew` because after a save the pending item no longer needs handling on
            // the next New click.
            _isNew = false;
        }

        void CmbPredefinedExportSelectedIndexChanged(object sender, EventArgs e)
        {
            // The builder is always cleared first, so choosing nothing or a new item leaves it
            // empty.
            SqlBuilder.Clear();
            if (cmbPredefinedExport.SelectedIndex == -1)
                return;
            var query = ((ComboBoxItem)cmbPredefinedExport.Items[cmbPredefinedExport.SelectedIndex]).Value;
            if (query == null)
                return;
            SqlBuilder.FromXml((XmlNode)query);
        }

	    void SqlBuilder_OnValuesClick(object sender, ref SqlConditionBuilder.ValuesClickEvent e)
	    {
            // For the two result fields the builder's own value picker is replaced by the
            // result-code dialog, matching the field to telephony or web call states.
            if (e.CurrentField.Name == "AskLastTelephonyResult" || e.CurrentField.Name == "AskLastWebResult")
            {
                var stateType = e.CurrentField.Name == "AskLastTelephonyResult"?eStateType.TelephonyCallExecution:eStateType.WebCallExecution;
                e.StopPropagation = true;
                var frm = new frmResultCodes(e.Values, stateType);
                frm.ShowDialog(this);
                // Closing the dialog without changes leaves the values the builder already had.
                if (!frm.WasModified) 
                    return;
                e.Values = frm.GetSelectedResultsCodes();
                e.ValuesDisplay = frm.GetSelectedResultDisplayNames();
            }
	    }

	    void LoadFields()
	    {
	        // Maps each shown field name to its checked state so a rebuild keeps the user's
	        // choices.
	        var old = new Hashtable();
	        if (lstFields.Items.Count > 0)
	        {
	            for (int i = 0; i < lstFields.Items.Count; i++)
	            {
	                old.Add(lstFields.Items[i], lstFields.GetItemChecked(i));
	            }
            }
            lstFields.Items.Clear();


	        var fields = _list.Database["AskListe"].Fields;
	        var systemFields = ListFactory.GetListStructure()["AskListe"].Fields;
            
	        foreach (var field in fields)
	        {
	            // A field is shown if system fields are displayed, if it is not a system field of
	            // the `AskListe` structure, or if it is one of the three named fields that are
	            // always shown.
	            if (chkDisplaySyvonixFields.Checked || !systemFields.ContainsKey(field.Name) ||
                    (field.Name == "AskInterview" || field.Name == "AskTelephone" || field.Name == "AskEmail"))
	            {
                    // Fields not seen before start checked. For example, turning system fields off
                    // drops them from the list and from the map, so turning them on again shows
                    // them all checked.
                    bool check = true;
                    if (old.ContainsKey(field.Name))
	                    check = (bool)old[field.Name];   
	                lstFields.Items.Add(field.Name, check);
	            }
	        }
	    }

        void ChkDisplaySyvonixFieldsCheckedChanged(object sender, EventArgs e)
        {
            LoadFields();
        }

		#endregion 

	    void ListProgress(object sender, EventProgressArgs e)
		{
			lblState.Text = e.Text;
			// `ProgressBar.Value` throws outside its range, so `Percentage` must stay within 0 to
			// 100, the bar's default range.
			pbState.Value = e.Percentage;
			lblPbState.Text = e.Percentage + Translations.t("StatePrctDone");
			//// Refresh the display
			Update();
		}

        void LnkSelectAllFieldsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetAllFieldsValues(true);
        }

        void LnkUnSelectAllFieldsLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SetAllFieldsValues(false);
        }

        void SetAllFieldsValues(bool value)
        {
            for (int i = 0; i < lstFields.Items.Count; i++)
            {
                lstFields.SetItemChecked(i, value);
            }
        }

        void BtnOkClick(object sender, EventArgs e)
        {
            // Cancelling the save dialog leaves the form open with no export done.
            var dlg = new SaveFileDialog() { AddExtension = true, Filter = Translations.t("FilterExport"), DefaultExt = ".lst" };
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            lblState.Text = Translations.t("StatePrepareExport");
            lblState.Visible = true;
            //// Initialise the progress bar and make it visible.
            pbState.Value = 0;
            pbState.Visible = true;
            lblPbState.Text = "0" + Translations.t("StatePrctDone");
            lblPbState.Visible = true;

            string fileName = dlg.FileName;

            // Field names are taken in list order from the checked items only.
            ArrayList fields = new ArrayList();
            foreach (var item in lstFields.CheckedItems)
            {
                fields.Add(item.ToString());
            }

            //// Export the list after setting up list specific criteria
            if (!_list.Export(fileName, fields, SqlBuilder.GetSQLSelect(), SqlBuilder.GetSQLSelectCount(), chkExportCalls.Checked, false))
            {
                // On failure the progress bar and percent label are hidden, the error message is
                // shown, and the form stays open for another try.
                pbState.Visible = false;
                lblPbState.Visible = false;
                MessageBox.Show(_list.LastException.Message);
                return;
            }

            // Ok has no `DialogResult`, so the form is closed here and only after a successful
            // export.
            Close();
        }
	}
}
