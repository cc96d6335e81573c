using System;
using System.Windows.Forms;

namespace DesignSkinEditor.Views
{
    /// <summary>
    /// A dialog editing one object in a property grid, closed with OK or Cancel.
    /// </summary>
    public partial class frmPropertyEditor : Form
    {
        public frmPropertyEditor()
        {
            InitializeComponent();
            this.WasCancelled = true;
        }

        /// <summary>
        /// False only after OK.
        /// </summary>
        public bool WasCancelled { get; private set; }

        /// <summary>
        /// Called on OK; the dialog stays open when it returns false.
        /// </summary>
        protected virtual bool Accept()
        {
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (!this.Accept())
                return;

            this.WasCancelled = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
