/*
 * Dialog that edits a block of CSS declarations in the shared property grid. The controller parses
 * the text passed in and shows its values. Each edit raises OnPropertyChanged, and the handler
 * rewrites the stored text, which GetCSSCode returns once the dialog closes.
 */
using System.Text.RegularExpressions;
using DesignSkinEditor.Controllers;

namespace DesignSkinEditor.Views
{
    public class frmClassEditor : frmPropertyEditor
    {
        private readonly ClassEditorController _Controller = new ClassEditorController();
        private string _CSS;

        public frmClassEditor(string css)
        {
            this.Text = "CSS class";
            this._CSS = css;

            this._Controller.InitializeProperties(css);
            this._Controller.OnPropertyChanged += new ClassEditorController.PropertyChanged(classEditorController_OnPropertyChanged);
            this.propertyGrid.SelectedObject = this._Controller;
        }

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
            // The lookbehind keeps a name from matching inside a longer one: for color,
            // background-color: White; is skipped and color: Black;\r\n is matched, together with
            // its trailing blanks and line break.
            Regex reg = new Regex("(?<![\\w-])" + CSSPropertyName + "\\s*:[^;\\r\\n]*;?[ \\t]*(\\r?\\n)?");

            // Only the first match is replaced; when nothing matches, an empty declaration appends
            // nothing.
            this._CSS = reg.IsMatch(this._CSS) ? reg.Replace(this._CSS, declaration, 1) : this._CSS + declaration;
        }
    }
}
