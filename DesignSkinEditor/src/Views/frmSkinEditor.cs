using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DesignSkinEditor.Models;

namespace DesignSkinEditor.Views
{
    public partial class frmSkinEditor : Form
    {
        private ISkin _CurrentSkin;
        private int _LastSelectedIndex = -1;
        private bool _wasChanged,
                     _closeAfterSave,
            _PreventCyclicalCalls;
        private string _SkinsRootDirectory = string.Empty;

        public frmSkinEditor()
        {
            InitializeComponent();
            // With this set, Esc presses Close, and the resulting Application.Exit still passes
            // through FormClosing and its save prompt.
            CancelButton = this.btnClose;

            this.LoadSkinLists();

            this.FormClosing += new FormClosingEventHandler(frmSkinEditor_FormClosing);
        }

        void frmSkinEditor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing is cancelled when the user cancels the save prompt or the save fails.
            // Temporary skins are removed only when the form really closes.
            if (!this.ValidateBeforeChangeSkin())
                e.Cancel = true;

            if (!e.Cancel)
                this.CleanTemporaryFiles();
        }

        private void LoadSkinLists()
        {
            this.EnableMainPanel(false);
            Settings st = Settings.GetInstance();
            // No index into the old list is kept; a pending change waits for the next prompt.
            this._LastSelectedIndex = -1;
            this.lstSkinBrowse.Items.Clear();

            // The root must end with a backslash: paths are built as root + folder.
            this._SkinsRootDirectory = st.ScriptsPath + @"\SKINS\";

            // Execution continues after the message. The missing folder then surfaces as
            // DirectoryNotFoundException, which is swallowed and leaves the list empty.
            if (!Directory.Exists(this._SkinsRootDirectory))
                MessageBox.Show("Cannot found the skins directory, please verify your settings.");

            try
            {
                foreach (string path in Directory.GetDirectories(this._SkinsRootDirectory))
                {
                    string skinName = Path.GetFileName(path);

                    // We will check if the directory with the file type is a temporary folder.
                    // If so, we will skip it, since only the skin with full qualification
                    // are shown on the skins browser. 
                    if (skinName.StartsWith("tmp_", StringComparison.Ordinal))
                        continue;
                    // Only folders that contain a script named after the folder count as skins.
                    // For example, folder Dark_Blue with Dark_Blue.js is listed as "Dark Blue".
                    if (!File.Exists(path + @"\" + skinName + ".js"))
                        continue;

                    skinName = skinName.Replace("_", " ");
                    this.lstSkinBrowse.Items.Add(skinName);
                }
            }
            catch (DirectoryNotFoundException)
            { }
        }

        private void lstSkinBrowse_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every programmatic change of SelectedIndex sets this flag first, so the one
            // SelectedIndexChanged it raises is absorbed here and the flag cleared, without
            // prompting or reloading the skin.
            if (this._PreventCyclicalCalls)
            {
                this._PreventCyclicalCalls = false;
                return;
            }

            if (this.lstSkinBrowse.SelectedIndex == this._LastSelectedIndex)
                return;

            if (!this.ValidateBeforeChangeSkin())
                return;

            // Save the last selected index to compare when the user to load a new skin
            this._LastSelectedIndex = this.lstSkinBrowse.SelectedIndex;

            // A cleared selection empties the editor and the preview and leaves nothing pending.
            if (this.lstSkinBrowse.SelectedIndex == -1)
            {
                this.ClearEditor();
                return;
            }

            string skinName = this.lstSkinBrowse.SelectedItem.ToString();
            skinName = skinName.Replace(" ", "_");

            this._CurrentSkin = SkinFactory.GetSkin(skinName);

            this.InitSkin(false);
        }

        void InitSkin(bool isNew)
        {
            string tempPath = string.Empty;

            // Existing skins get their preview from the factory by name. A new skin has no saved
            // files, so it generates its own preview.
            if (!isNew)
                tempPath = SkinFactory.GeneratesPreview(this._CurrentSkin.Name);
            else
                tempPath = this._CurrentSkin.GeneratePreview();

            this.preview.Navigate(tempPath);

            this.txtSkinName.Text = this._CurrentSkin.Name.Replace("_", " ");

            this.Single.LoadItem(this._CurrentSkin.Single, this._CurrentSkin.TempDirectory);
            this.Single.OnSkinChanged += new ucSkinItem.SkinItemEvent(Single_OnSkinChanged);

            this.Multiple.LoadItem(this._CurrentSkin.Multiple, this._CurrentSkin.TempDirectory);
            this.Multiple.OnSkinChanged += new ucSkinItem.SkinItemEvent(Multiple_OnSkinChanged);

            // This must come after the name is written to txtSkinName, because that raises
            // TextChanged, which sets _wasChanged to true. A new skin stays marked as changed, and
            // a loaded one starts clean.
            this._wasChanged = isNew;

            this.EnableMainPanel(true);
        }

        private bool ValidateBeforeChangeSkin()
        {
            if (this._wasChanged)
            {
                DialogResult res = MessageBox.Show("The skin was changed. Do you want to save the modification?",
                                                    "Confirm", MessageBoxButtons.YesNoCancel,
                                                    MessageBoxIcon.Question);

                if (res == DialogResult.Cancel)
                {
                    // If the user cancels or the save fails, the list goes back to the skin still
                    // being edited. The flag stops that reselection from running this validation
                    // again; a selection that does not move raises no event, so it sets no flag.
                    this._PreventCyclicalCalls = this.lstSkinBrowse.SelectedIndex != this._LastSelectedIndex;
                    this.lstSkinBrowse.SelectedIndex = this._LastSelectedIndex;
                    return false;
                }

                if (res == DialogResult.Yes && !this.Save())
                {
                    this._PreventCyclicalCalls = this.lstSkinBrowse.SelectedIndex != this._LastSelectedIndex;
                    this.lstSkinBrowse.SelectedIndex = this._LastSelectedIndex;
                    return false;
                }
            }

            // The current skin's temporary folder is discarded on every switch, whether or not it
            // was saved. Delete errors are ignored.
            if (this._CurrentSkin != null && this._CurrentSkin.TempDirectory.Length > 0)
            {
                try
                {
                    Directory.Delete(this._CurrentSkin.TempDirectory, true);
                }
                catch { }
            }

            // Cleaning all "changes" pendants, 
            // will remove all skin that have just been created, but not saved.
            if (this._LastSelectedIndex != -1)
            {
                // List text is turned back into a folder name by replacing spaces with
                // underscores.
                string skinDir = this.lstSkinBrowse.Items[this._LastSelectedIndex]
                                                   .ToString()
                                                   .Replace(" ", "_");

                if (!Directory.Exists(this._SkinsRootDirectory + skinDir))
                    this.lstSkinBrowse.Items.Remove(skinDir.Replace("_", " "));
            }

            return true;
        }

        void Multiple_OnSkinChanged(object sender, ucSkinItem.SkinItemEventArgs e)
        {
            this.SkinChanged("multiple", sender, e);
        }

        void Single_OnSkinChanged(object sender, ucSkinItem.SkinItemEventArgs e)
        {
            this.SkinChanged("single", sender, e);
        }

        private void SkinChanged(string ItemName, object sender, ucSkinItem.SkinItemEventArgs e)
        {
            Settings st = Settings.GetInstance();

            bool UseSameClass = st.IsSameCssClasses;
            ISkinItem ItemFromControl = ((ucSkinItem)sender).SkinItem;
            // This snapshot is taken before the model is overwritten, so it is compared with the
            // control's item to find which state toggle the user changed.
            ISkinItem lastSkinItem = ItemName == "single" ?
                                        this._CurrentSkin.Single.GetCopy() :
                                        this._CurrentSkin.Multiple.GetCopy();

            // Refresh SkinItem property
            if (ItemName == "single")
            {
                this._CurrentSkin.Single = ItemFromControl.GetCopy();

                // When both items share classes, one event handles only one state, in the order
                // Enable, Over, Press. Toggling Enable pulls both On and Off definitions from the
                // other item.
                if (UseSameClass)
                {
                    // copy needs to execute in any case, so it bypass the checking
                    if (e.AllowClassCopy)
                    {
                        this.CopyClassFromSingle(sender, e);
                    }
                    else if (lastSkinItem.Class.Enable != ItemFromControl.Class.Enable)
                    {
                        this._CurrentSkin.Single.Class.DefinitionOn = this._CurrentSkin.Multiple.Class.DefinitionOn;
                        this.Single.SetClassDefinition("On", this._CurrentSkin.Multiple.Class.DefinitionOn);

                        this._CurrentSkin.Single.Class.DefinitionOff = this._CurrentSkin.Multiple.Class.DefinitionOff;
                        this.Single.SetClassDefinition("Off", this._CurrentSkin.Multiple.Class.DefinitionOff);
                    }
                    else if (lastSkinItem.Class.Over != ItemFromControl.Class.Over)
                    {
                        this._CurrentSkin.Single.Class.DefinitionOver = this._CurrentSkin.Multiple.Class.DefinitionOver;
                        this.Single.SetClassDefinition("Over", this._CurrentSkin.Multiple.Class.DefinitionOver);
                    }
                    else if (lastSkinItem.Class.Press != ItemFromControl.Class.Press)
                    {
                        this._CurrentSkin.Single.Class.DefinitionPress = this._CurrentSkin.Multiple.Class.DefinitionPress;
                        this.Single.SetClassDefinition("Press", this._CurrentSkin.Multiple.Class.DefinitionPress);
                    }
                }
            }
            else if (ItemName == "multiple")
            {
                this._CurrentSkin.Multiple = ItemFromControl.GetCopy();

                if (UseSameClass)
                {
                    // copy needs to execute in any case, so it bypass the checking
                    if (e.AllowClassCopy)
                    {
                        this.CopyClassFromMultiple(sender, e);
                    }
                    else if (lastSkinItem.Class.Enable != ItemFromControl.Class.Enable)
                    {
                        this._CurrentSkin.Multiple.Class.DefinitionOn = this._CurrentSkin.Single.Class.DefinitionOn;
                        this.Multiple.SetClassDefinition("On", this._CurrentSkin.Single.Class.DefinitionOn);

                        this._CurrentSkin.Multiple.Class.DefinitionOff = this._CurrentSkin.Single.Class.DefinitionOff;
                        this.Multiple.SetClassDefinition("Off", this._CurrentSkin.Single.Class.DefinitionOff);
                    }
                    else if (lastSkinItem.Class.Over != ItemFromControl.Class.Over)
                    {
                        this._CurrentSkin.Multiple.Class.DefinitionOver = this._CurrentSkin.Single.Class.DefinitionOver;
                        this.Multiple.SetClassDefinition("Over", this._CurrentSkin.Single.Class.DefinitionOver);
                    }
                    else if (lastSkinItem.Class.Press != ItemFromControl.Class.Press)
                    {
                        this._CurrentSkin.Multiple.Class.DefinitionPress = this._CurrentSkin.Single.Class.DefinitionPress;
                        this.Multiple.SetClassDefinition("Press", this._CurrentSkin.Single.Class.DefinitionPress);
                    }
                }
            }

            this._wasChanged = true;
            this.btnSave.Enabled = true;

            // Ensure that de preview is updated with the latest changes
            string tempHtml = this._CurrentSkin.GeneratePreview();
            this.preview.Navigate(tempHtml);
        }

        private void CopyClassFromSingle(object sender, ucSkinItem.SkinItemEventArgs e)
        {
            // The other item's control gets the copy too, so a later change there keeps it.
            if (e.OptionName == "On")
            {
                this._CurrentSkin.Multiple.Class.DefinitionOn = this._CurrentSkin.Single.Class.DefinitionOn;

                this.Multiple.SetClassDefinition(e.OptionName, this._CurrentSkin.Single.Class.DefinitionOn);
            }
            else if (e.OptionName == "Off")
            {
                this._CurrentSkin.Multiple.Class.DefinitionOff = this._CurrentSkin.Single.Class.DefinitionOff;
                this.Multiple.SetClassDefinition(e.OptionName, this._CurrentSkin.Single.Class.DefinitionOff);
            }
            else if (e.OptionName == "Over")
            {
                this._CurrentSkin.Multiple.Class.DefinitionOver = this._CurrentSkin.Single.Class.DefinitionOver;
                this.Multiple.SetClassDefinition(e.OptionName, this._CurrentSkin.Single.Class.DefinitionOver);
            }
            else if (e.OptionName == "Press")
            {
                this._CurrentSkin.Multiple.Class.DefinitionPress = this._CurrentSkin.Single.Class.DefinitionPress;
                this.Multiple.SetClassDefinition(e.OptionName, this._CurrentSkin.Single.Class.DefinitionPress);
            }
        }

        private void CopyClassFromMultiple(object sender, ucSkinItem.SkinItemEventArgs e)
        {
            if (e.OptionName == "On")
            {
                this._CurrentSkin.Single.Class.DefinitionOn = this._CurrentSkin.Multiple.Class.DefinitionOn;

                //// Refresh the Single skin item
                this.Single.SetClassDefinition(e.OptionName, this._CurrentSkin.Multiple.Class.DefinitionOn);
            }
            else if (e.OptionName == "Off")
            {
                this._CurrentSkin.Single.Class.DefinitionOff = this._CurrentSkin.Multiple.Class.DefinitionOff;
                //// Refresh the Single skin item
                this.Single.SetClassDefinition(e.OptionName, this._CurrentSkin.Multiple.Class.DefinitionOff);
            }
            else if (e.OptionName == "Over")
            {
                this._CurrentSkin.Single.Class.DefinitionOver = this._CurrentSkin.Multiple.Class.DefinitionOver;
                //// Refresh the Single skin item
                this.Single.SetClassDefinition(e.OptionName, this._CurrentSkin.Multiple.Class.DefinitionOver);
            }
            else if (e.OptionName == "Press")
            {
                this._CurrentSkin.Single.Class.DefinitionPress = this._CurrentSkin.Multiple.Class.DefinitionPress;

                ////// Refresh the Single skin item
                this.Single.SetClassDefinition(e.OptionName, this._CurrentSkin.Multiple.Class.DefinitionPress);
            }
        }

        private void txtSkinName_TextChanged(object sender, EventArgs e)
        {
            this._wasChanged = true;
            this.btnSave.Enabled = true;
        }

        private bool Save()
        {
            bool success = false;
            // Folder and file names use underscores where the list shows spaces. For example, "My
            // Skin" is saved as My_Skin.
            this._CurrentSkin.Name = this.txtSkinName.Text.Replace(" ", "_");

            success = this._CurrentSkin.Save();

            if (!success)
            {
                string message = "The skin was not saved.\r\n" +
                                 "An unknown error occured!";

                if (this._CurrentSkin.LastException != null)
                    message = "The skin was not saved.\r\n" + this._CurrentSkin.LastException.Message;

                MessageBox.Show(message, "Cannot save the skin",
                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else
            {
                this._wasChanged = false;
                this.btnSave.Enabled = false;
                // The entry being edited keeps the name with spaces, as typed. A skin left pending
                // from a list that was rebuilt has no entry.
                if (this._LastSelectedIndex != -1)
                    this.lstSkinBrowse.Items[this._LastSelectedIndex] = this.txtSkinName.Text;
            }

            if (this._closeAfterSave && success)
                Application.Exit();

            return success;
        }

        #region Methods

        private void EnableMainPanel(bool Enable)
        {
            foreach (Control ctrl in this.splitContainer1.Panel2.Controls)
            {
                // Close and About keep their state, so they can still be used while no skin is
                // selected.
                if (ctrl.Name.Equals("btnClose") || ctrl.Name.Equals("btnAbout"))
                    continue;

                // Save stays disabled whenever nothing is pending, even when the panel is being
                // enabled.
                if (ctrl.Name == "btnSave" && !this._wasChanged)
                {
                    ctrl.Enabled = false;
                    continue;
                }

                ctrl.Enabled = Enable;
            }
        }

        private void ClearEditor()
        {
            this.txtSkinName.Text = string.Empty;
            this._wasChanged = false;
            this.EnableMainPanel(false);

            this.preview.Navigate("about:blank");
        }

        private void CleanTemporaryFiles()
        {
            string SkinsDirectory = Settings.GetInstance().ScriptsPath + @"\SKINS\";

            if (!Directory.Exists(SkinsDirectory))
                return;

            foreach (string dir in Directory.GetDirectories(SkinsDirectory))
            {
                string skinDirectory = Path.GetFileName(dir);

                // Only tmp_ folders that also hold their matching script are deleted. Other
                // folders under the root are never touched.
                if (!skinDirectory.StartsWith("tmp_", StringComparison.Ordinal) ||
                    !File.Exists(dir + @"\" + skinDirectory + ".js"))
                    continue; // Directory is not a temporary skin

                try
                {
                    Directory.Delete(dir, true);
                }
                catch { }
            }
        }

        #endregion

        #region Buttons Click

        private void btnSave_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void btnAddNewSkin_Click(object sender, EventArgs e)
        {
            if (!this.ValidateBeforeChangeSkin())
                return;

            this._CurrentSkin = SkinFactory.GetNewSkin();

            this.lstSkinBrowse.Items.Add(this._CurrentSkin.Name.Replace("_", " "));

            // Ensure that the selected index will not be cleaned
            this._PreventCyclicalCalls = true;

            // This move will force the the last index already saved to null before start 
            // another skin, since the last lastindex was updated by action executed
            // by the selection.
            this._LastSelectedIndex = this.lstSkinBrowse.Items.Count - 1;
            this.lstSkinBrowse.SelectedIndex = this._LastSelectedIndex;

            this.InitSkin(true);
        }

        private void btnRemoveSkin_Click(object sender, EventArgs e)
        {
            if (this._CurrentSkin == null || this._LastSelectedIndex == -1)
                return;

            // Only skins that already have a folder on disk ask for confirmation. An unsaved new
            // skin is removed without a prompt.
            // The selected entry names the folder the skin stands in, even after a refused rename.
            string skinName = this.lstSkinBrowse.Items[this._LastSelectedIndex].ToString();
            if (Directory.Exists(this._SkinsRootDirectory + skinName.Replace(" ", "_")))
            {
                if (MessageBox.Show(string.Format("Do you really want to remove the skin '{0}'?\r\nTHIS OPERATION IS IRREVERSIBLE",
                                                  skinName), "Confirm",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                    return;
            }

            if (!this._CurrentSkin.Delete())
            {
                string msg = "Cannot delete the skin.\r\nUnknown error";

                if (this._CurrentSkin.LastException != null)
                    msg = this._CurrentSkin.LastException.Message;

                MessageBox.Show(msg);
                return;
            }

            // The deleted skin must not trigger a save prompt when the next selection is made.
            this._wasChanged = false;

            // Ensure that the selected index will not be cleaned
            this._PreventCyclicalCalls = true;

            // Delete the row, aftrer delete the skin
            this.lstSkinBrowse.Items.RemoveAt(this._LastSelectedIndex);

            // Clean the selection, to avoid saving the last one modified, when the "Save" button is pressed.
            this.lstSkinBrowse.SelectedIndex = -1;

            // The last index is going to be removed, but how the CleanSelection make it not
            // called, we have to clean up the last selected index manually
            if (this._LastSelectedIndex != -1)
                this._LastSelectedIndex = -1;

            // Likewise the editor is left as the handler leaves a cleared selection.
            this.ClearEditor();
        }

        private void btnSettings_Click(object sender, EventArgs e)
        {
            frmSettings frmS = new frmSettings() { StartPosition = FormStartPosition.CenterParent };
            frmS.ShowDialog();

            if (frmS.WasCancelled)
                return;

            string path = Settings.GetInstance().ScriptsPath + @"\SKINS\";

            // if the SkinDirectory was changed, then reload the skin list
            if (!path.Equals(this._SkinsRootDirectory))
            {
                // Clearing the selection goes through the normal handler, so pending changes are
                // offered for saving before the list is rebuilt. Any difference in the path
                // string, including case, triggers a reload.
                this.lstSkinBrowse.SelectedIndex = -1;
                this.LoadSkinLists();
            }
        }

        private void btnAbout_Click(object sender, EventArgs e)
        {
            frmAbout frmA = new frmAbout();
            frmA.ShowDialog();
        }

        #endregion
    }
}
