/*
 * Settings dialog on the shared property-editor form. A SettingsController loads the current
 * settings and is shown in the grid. Problems it reports through its event appear as warnings, and
 * it saves when the user accepts.
 */
using System;
using System.Windows.Forms;
using DesignSkinEditor.Controllers;

namespace DesignSkinEditor.Views
{
    public class frmSettings : frmPropertyEditor
    {
        private readonly SettingsController _Controller = new SettingsController();

        public frmSettings()
        {
            this.Text = "Settings";
            // Subscribed before InitializeSettings runs, so anything reported while loading is
            // already shown.
            this._Controller.OnException += new SettingsController.ExceptionEventHandler(settingsController_OnException);
            this._Controller.InitializeSettings();
            this.propertyGrid.SelectedObject = this._Controller;
        }

        void settingsController_OnException(Exception ex)
        {
            MessageBox.Show(ex.Message, "Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Saves the settings; a failure is shown and keeps the dialog open.
        /// </summary>
        protected override bool Accept()
        {
            if (this._Controller.Save())
                return true;

            // GetLastException holds the reason Save returned false.
            MessageBox.Show(this._Controller.GetLastException().Message, "Cannot save the settings",
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }
    }
}
