/*
 * One row of a skin item: a label, a checkbox and link for a PNG picture, and a checkbox and link
 * for CSS class text edited in frmClassEditor. User actions raise OnSkinChanged, while the
 * _IsLoading flag keeps changes made from code, through LoadOption and the property setters,
 * silent.
 */
using System;
using System.Windows.Forms;

namespace DesignSkinEditor.Views
{
    public partial class ucSkinItemOption : UserControl
    {
        #region CONSTRUCTOR

        #region EVENT OnSkinChanged

        public event EventHandler OnSkinChanged = delegate { };

        #endregion

        /// <summary>
        /// Starts true, so nothing is raised before the first LoadOption or property setter runs;
        /// each setter leaves it false afterwards, whatever it was before.
        /// </summary>
        private Boolean _IsLoading = true;
        private string _ImagePath = string.Empty;
        private string _ClassDef = string.Empty;

        public ucSkinItemOption()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the checkboxes here fires CheckedChanged, but _IsLoading keeps those changes
        /// from raising OnSkinChanged.
        /// </summary>
        public void LoadOption(Boolean UseImage, string ImgPath, Boolean UseClass, string ClassDefinition, Boolean IsCheckboxesVisible)
        {
            this._IsLoading = true;

            this.chkImg.Checked = UseImage;
            this._ImagePath = ImgPath;

            this.chkClass.Checked = UseClass;
            this._ClassDef = ClassDefinition;

            this.chkImg.Visible = IsCheckboxesVisible;
            this.chkClass.Visible = IsCheckboxesVisible;

            RefreshControls();
            this._IsLoading = false;
        }

        private void RefreshControls()
        {
            this.lnkImg.Enabled = this.chkImg.Checked;
            // The class checkbox depends on the picture checkbox, and clearing the picture clears
            // the class too. If the class box was checked, that re-enters this method through
            // chkClass_CheckedChanged, so one click can raise OnSkinChanged twice.
            this.chkClass.Enabled = this.chkImg.Checked;
            if (!this.chkImg.Checked)
                this.chkClass.Checked = false;

            this.lnkClass.Enabled = this.chkClass.Checked;

            //Refresh Preview
            if (this._IsLoading)
                return;

            RefreshPreview();
        }
        private void RefreshPreview()
        {
            this.OnSkinChanged.Invoke(this, new EventArgs());
        }

        #endregion


        #region OPTION PROPERTIES
        public Boolean UseImage
        {
            get { return this.chkImg.Checked; }
            set
            {
                this._IsLoading = true;
                this.chkImg.Checked = value;
                this._IsLoading = false;
            }
        }
        public string ImagePath
        {
            get { return this._ImagePath; }
            set
            {
                this._IsLoading = true;
                this._ImagePath = value;
                this._IsLoading = false;
            }
        }
        public Boolean UseClass
        {
            get { return this.chkClass.Checked; }
            set
            {
                this._IsLoading = true;
                this.chkClass.Checked = value;
                this._IsLoading = false;
            }
        }
        public string ClassDefinition
        {
            get { return this._ClassDef; }

            set
            {
                this._IsLoading = true;
                this._ClassDef = value;
                this._IsLoading = false;
            }
        }
        /// <summary>
        /// Keeps the bold label in step with Text.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                this.lblOption.Text = value;
                base.Text = value;
            }
        }
        #endregion


        #region EVENTI

        private void chkImg_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }
        private void lnkImg_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog of = new OpenFileDialog();

            of.Filter = "Image files (.png)|*.png";
            of.CheckFileExists = true;

            // Cancelling keeps the old path and raises nothing; choosing a file raises
            // OnSkinChanged even when it is the same file.
            if (of.ShowDialog(this) != DialogResult.OK)
                return;

            _ImagePath = of.FileName;
            RefreshPreview();
        }


        private void chkClass_CheckedChanged(object sender, EventArgs e)
        {
            RefreshControls();
        }
        private void lnkClass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmClassEditor frm = new frmClassEditor(this._ClassDef);
            frm.ShowDialog();
            // The result is kept in fields, which stay readable once the dialog is released.
            frm.Dispose();

            if (frm.WasCancelled)
                return;

            string NewClassDef = frm.GetCSSCode();
            // Unchanged text raises nothing.
            if (NewClassDef == this._ClassDef)
                return;

            this._ClassDef = NewClassDef;
            RefreshPreview();

        }

        #endregion


    }
}
