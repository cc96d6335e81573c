/*
 * About dialog. The label is filled after InitializeComponent has created it, using the version
 * read from the assembly at run time, and OK closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace DesignSkinEditor.Views
{
    public partial class frmAbout : Form
    {
        public frmAbout()
        {
            InitializeComponent();
            this.lblProduct.Text = "Skin Editor " + Application.ProductVersion + "\r\n\r\n" +
                                   "Edits the skins of single- and multi-coded questions.";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
