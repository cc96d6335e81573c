using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace DesignSkinEditor.Views
{
    public partial class frmClassEditor : Form
    {
        private string _CSS;

        public frmClassEditor(string css)
        {
            InitializeComponent();
            this.WasCancelled = true;
            this._CSS = css;

            this.classEditorController.InitializeProperties(css);
            this.classEditorController.OnPropertyChanged += new Controllers.ClassEditorController.PropertyChanged(classEditorController_OnPropertyChanged);
            this.propertyGrid.SelectedObject = this.classEditorController;
        }

        /// <summary>
        /// False only after OK.
        /// </summary>
        public bool WasCancelled { get; private set; }

        public string GetCSSCode()
        {
            return this._CSS;
        }

        /// <summary>
        /// Writes the declaration in place of the one already there, or after the others; an empty
        /// value removes it.
        /// </summary>
        void classEditorController_OnPropertyChanged(string CSSPropertyName, string CSSPropertyValue)
        {
            string declaration = (CSSPropertyValue.Length == 0) ? string.Empty : CSSPropertyName + ": " + CSSPropertyValue + ";\r\n";
            Regex reg = new Regex("(?<![\\w-])" + CSSPropertyName + "\\s*:[^;\\r\\n]*;?[ \\t]*(\\r?\\n)?");

            this._CSS = reg.IsMatch(this._CSS) ? reg.Replace(this._CSS, declaration, 1) : this._CSS + declaration;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.WasCancelled = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
