using System;
using System.Windows.Forms;

namespace DesignSkinEditor.Views
{
    public partial class frmSettings : Form
    {
        public frmSettings()
        {
            InitializeComponent();
            this.WasCancelled = true;

            this.settingsController.OnException += new Controllers.SettingsController.ExceptionEventHandler(settingsController_OnException);
            this.settingsController.InitializeSettings();
            this.propertyGrid.SelectedObject = this.settingsController;
        }

        /// <summary>
        /// False only after the settings were saved with OK.
        /// </summary>
        public bool WasCancelled { get; private set; }

        void settingsController_OnException(Exception ex)
        {
            MessageBox.Show(ex.Message, "Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.settingsController.Save())
            {
                MessageBox.Show(this.settingsController.GetLastException().Message, "Cannot save the settings",
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            this.WasCancelled = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
