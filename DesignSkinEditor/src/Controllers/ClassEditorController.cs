/*
 * Keeps the style of one CSS class as .NET values (colors, font, cursor and text direction) and
 * translates between them and CSS text in both directions. InitializeProperties reads a CSS
 * snippet, matching each known property name with a regular expression, and writes the fields
 * directly, so it raises no events. Each public setter instead stores its value and raises
 * OnPropertyChanged with a CSSSelector property name and the value as CSS text, for a subscriber
 * to apply to its own copy of the code. The nested CSSCusorsString converts the cursor enum to and
 * from its CSS keywords for both paths.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DesignSkinEditor.Views;

namespace DesignSkinEditor.Controllers
{
    /// <summary>
    /// Questa classe può essere utilizzata per gestire le proprietà in CSS.
    /// </summary>
    public partial class ClassEditorController : Component
    {
        #region Constructor

        /// <summary>
        /// Used when the component is created without a container; InitializeComponent only sets up
        /// the components container that Dispose later releases.
        /// </summary>
        public ClassEditorController()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding this component to the container ties its disposal to the container's.
        /// </summary>
        public ClassEditorController(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
        }

        #endregion

        #region DELEGATES

        #region Delegate OnPropertyChanged

        /// <summary>
        /// Subscribers receive a CSS property name, one of the CSSSelector values, and the value as
        /// CSS text; an empty value stands for no setting, as with a regular weight or an inherited
        /// direction.
        /// </summary>
        public delegate void PropertyChanged(string CSSPropertyName, string CSSPropertyValue);
        /// <summary>
        /// Starting with an empty delegate means Invoke always has a target, even when nobody has
        /// subscribed.
        /// </summary>
        public event PropertyChanged OnPropertyChanged = delegate { };

        #endregion

        #endregion

        #region VARIABILI PRIVATE


        /// <summary>
        /// Category given to every public property, so a property grid shows them as one group.
        /// </summary>
        private const string APPEARENCE = "Appearence";

        private Color _BackColor = Color.White;
        private Color _ForeColor = Color.Black;
        /// <summary>
        /// Initial font is Arial, size 10 in Pixel units. The field owns its Font:
        /// InitializeProperties disposes it before replacing it.
        /// </summary>
        private Font _Font = new Font(new FontFamily("Arial"), 10, FontStyle.Regular, GraphicsUnit.Pixel);
        private System.Windows.Forms.RightToLeft _RightToLeft = System.Windows.Forms.RightToLeft.Inherit;
        /// <summary>
        /// None maps to an empty CSS value, so a fresh controller reports no cursor.
        /// </summary>
        private CSSCusors _Cursor = CSSCusors.None;

        #endregion


        #region PROPERTIES PUBLIC

        /// <summary>
        /// The foreground color of the text
        /// </summary>
        [Category(APPEARENCE)]
        [Description("The foreground color of the text")]
        public Color ForeColor
        {
            get { return _ForeColor; }
            set 
            {
                this._ForeColor = value;
                // ColorTranslator.ToHtml gives a named color by its name, such as White, and other
                // colors as #RRGGBB, with the alpha channel dropped.
                this.OnPropertyChanged.Invoke(CSSSelector.FORE_COLOR, ColorTranslator.ToHtml(this._ForeColor));
            }
        }

        /// <summary>
        /// The background color used by the css class
        /// </summary>
        [Category(APPEARENCE), DisplayName("Background-color")]
        [Description("The background color used by the css class")]
        public Color BackColor
        {
            get { return _BackColor; }
            set 
            { 
                this._BackColor = value;
                // Same conversion as ForeColor, sent under the background-color name.
                this.OnPropertyChanged.Invoke(CSSSelector.BACK_COLOR, ColorTranslator.ToHtml(this._BackColor));
            }
        }

        /// <summary>
        /// The cursor that appears when the pointer moves over the text
        /// </summary>
        [Category(APPEARENCE)]
        [Description("The cursor that appears when the pointer moves over the text")]
        public CSSCusors Cursor
        {
            get { return this._Cursor; }
            set
            {
                this._Cursor = value;
                // Cursor None is sent as an empty string, as is any value outside the enum.
                this.OnPropertyChanged.Invoke(CSSSelector.CURSOR, CSSCusorsString.ToString(this._Cursor));
            }
        }

        /// <summary>
        /// The font used by the css class
        /// </summary>
        [Category(APPEARENCE)]
        [Description("The font used by the css class")]
        public Font Font
        {
            get { return _Font; }
            set
            {
                // Old and new fonts are compared aspect by aspect, and one event is raised for
                // each aspect that differs; assigning an equal font raises nothing.
                Font fOld = this._Font;
                this._Font = value;

                if (fOld.FontFamily.Name != this._Font.FontFamily.Name)
                    this.OnPropertyChanged.Invoke(CSSSelector.FONT_FAMILY, this._Font.FontFamily.Name);

                // A regular weight is sent as an empty value rather than a keyword such as normal;
                // the same holds for a regular style below.
                if (fOld.Bold != this._Font.Bold)
                    this.OnPropertyChanged.Invoke(CSSSelector.FONT_WEIGHT, (this._Font.Bold) ? "bold" : string.Empty);

                if (fOld.Italic != this._Font.Italic)
                    this.OnPropertyChanged.Invoke(CSSSelector.FONT_STYLE, (this._Font.Italic) ? "italic" : string.Empty);

                // Only a change of size triggers this, so a change of unit alone, such as 10pt to
                // 10px, sends no font-size value.
                if (fOld.Size != this._Font.Size)
                {
                    // Units other than these four, such as Display, World or Document, fall back
                    // to pt.
                    string unit = "pt";
                    if (this._Font.Unit == GraphicsUnit.Millimeter) unit = "mm";
                    if (this._Font.Unit == GraphicsUnit.Pixel) unit = "px";
                    if (this._Font.Unit == GraphicsUnit.Point) unit = "pt";
                    if (this._Font.Unit == GraphicsUnit.Inch) unit = "in";

                    // ToString uses the current culture, so the comma swap makes the separator a
                    // dot: size 10.5 in Point becomes "10.5pt", 14 in Pixel becomes "14px".
                    this.OnPropertyChanged.Invoke(CSSSelector.FONT_SIZE, this._Font.Size.ToString().Replace(",", ".") + unit);
                }

                // Both flags feed one text-decoration value, so a change to either resends the
                // whole value.
                if (fOld.Strikeout != this._Font.Strikeout || fOld.Underline != this._Font.Underline)
                {
                    // Strikeout alone gives "line-through", underline alone " underline" with a
                    // leading space, both "line-through underline", and neither an empty string.
                    string decoration = string.Empty;
                    if (this._Font.Strikeout)
                        decoration +="line-through";
                    if (this._Font.Underline)
                        decoration +=" underline";
                    
                    this.OnPropertyChanged.Invoke(CSSSelector.TEXT_DECORATION, decoration);
                }
            }
        }

        /// <summary>
        /// Indicates whether the text should draw right-to-left for RTL languages
        /// </summary>
        [Category(APPEARENCE), DisplayName("Right-To-Left")]
        [Description("Indicates whether the text should draw right-to-left for RTL languages")]
       public System.Windows.Forms.RightToLeft RightToLeft
        {
            get { return this._RightToLeft; }
            set
            {
                this._RightToLeft = value;

                // Inherit, or any other value, sends an empty direction.
                string direction = string.Empty;
                if (this._RightToLeft == System.Windows.Forms.RightToLeft.No)
                    direction = "ltr";
                if (this._RightToLeft == System.Windows.Forms.RightToLeft.Yes)
                    direction = "rtl";

                this.OnPropertyChanged.Invoke(CSSSelector.DIRECTION, direction);
            }
        }


        #endregion

        #region INITIALIZE

        /// <summary>
        /// Loads the fields from CSS text without raising OnPropertyChanged, so subscribers are not
        /// told of the loaded values. Properties missing from the code keep their current value,
        /// except the four font styles, which start off and turn on only when declared.
        /// </summary>
        public void InitializeProperties(string CSSCode)
        {
            // Order decides nothing here: each name is matched on its own against the whole code.
            string[] SELECTOR = { CSSSelector.BACK_COLOR, CSSSelector.CURSOR, CSSSelector.DIRECTION, CSSSelector.FONT_FAMILY, CSSSelector.FONT_SIZE, CSSSelector.FONT_STYLE, CSSSelector.FONT_WEIGHT, CSSSelector.FORE_COLOR, CSSSelector.TEXT_DECORATION};
            
            //reset font properties
            string sFontName = this._Font.FontFamily.Name;
            // Family, size and unit start from the current font, so a snippet that omits them
            // keeps them.
            float nFontSize  = this._Font.Size;
            GraphicsUnit nFontUnit = this._Font.Unit;
            Boolean bUnderline = false;
            Boolean bFontWeight = false;
            Boolean bFontStyle = false;
            Boolean bStrikeOut = false;

            //avanzo con il codice
            foreach (string sSel in SELECTOR)
            {
                // A declaration is read only when ';' or a line break ends it, and the first match
                // of the whole property name wins, so "color" is not read out of
                // "background-color". For example, "font-size: 14px;" yields "14px" after trimming
                // and lowercasing.
                System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(string.Format("(?<![\\w-]){0}\\s*:(.*?)[;\\r\\n]", sSel));
                System.Text.RegularExpressions.Match m = reg.Match(CSSCode);
                if (m.Success)
                {
                    // Group 1 is the text between the colon and the terminator; for example
                    // "color: #FF0000;" gives "#ff0000".
                    string sProp = m.Groups[1].Value.Trim().ToLower();
                    
                    switch (sSel)
                    {
                        case CSSSelector.BACK_COLOR:
                            // A value FromHtml cannot read throws and is ignored, keeping the
                            // previous color.
                            try { this._BackColor = ColorTranslator.FromHtml(sProp); }
                            catch { }
                            break;

                        case CSSSelector.FORE_COLOR:
                            try { this._ForeColor = ColorTranslator.FromHtml(sProp); }
                            catch { }
                            break;
                        
                        case CSSSelector.CURSOR:
                            // Matching is exact on the lowercased value; unknown keywords give
                            // None.
                            this._Cursor = CSSCusorsString.FromString(sProp);
                            break;

                        case CSSSelector.DIRECTION:
                            // Any other direction value keeps the current setting.
                            if (sProp == "rtl") this._RightToLeft = System.Windows.Forms.RightToLeft.Yes;
                            if (sProp == "ltr") this._RightToLeft = System.Windows.Forms.RightToLeft.No;
                            break;

                        case CSSSelector.FONT_FAMILY:
                            // The name is passed on as matched, lowercased and with any quotes
                            // still in place.
                            sFontName = sProp;
                            break;

                        case CSSSelector.FONT_SIZE:
                            // Only the first number counts, so "14px" gives size 14 in Pixel
                            // units. A keyword with no number, such as "medium", keeps the current
                            // size and unit.
                            float nSize = ExtractNumber(sProp);
                            if (nSize > 0)
                            {
                                nFontSize = nSize;
                                nFontUnit = GetUnit(sProp);
                            }
                            break;

                        case CSSSelector.FONT_STYLE:
                            // Only the exact keyword counts: "italic" turns italic on, while
                            // "oblique" or "normal" turns it off.
                            bFontStyle = (sProp == "italic");
                            break;

                        case CSSSelector.FONT_WEIGHT:
                            // Numeric weights such as 700 are not bold; only the keyword bold is.
                            bFontWeight = (sProp == "bold");
                            break;

                        case CSSSelector.TEXT_DECORATION:
                            // Substring tests let both keywords appear in one value, in either
                            // order, such as "underline line-through".
                            bUnderline = (sProp.IndexOf("underline") != -1);
                            bStrikeOut = (sProp.IndexOf("line-through") != -1);
                            break;
                    }
                }
            }

            // The styles are gathered first, so only the final Font is made, and the one it replaces
            // is released.
            FontStyle style = FontStyle.Regular;
            if (bFontWeight)
                style |= FontStyle.Bold;

            if (bFontStyle)
                style |= FontStyle.Italic;

            if (bUnderline)
                style |= FontStyle.Underline;

            if (bStrikeOut)
                style |= FontStyle.Strikeout;

            //final font
            Font fFinal = new Font(sFontName, nFontSize, style, nFontUnit);
            this._Font.Dispose();
            this._Font = fFinal;
        }

        /// <summary>
        /// Returns the first unsigned number in the text: "12.5pt" gives 12.5, and a minus sign is
        /// skipped, so "-3px" gives 3.
        /// </summary>
        private float ExtractNumber(string Text)
        {
            // Text with no digits yields 0. A fraction is read with a dot, as the Font setter writes it.
            float nFontSize = 0;
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex(@"([0-9]+(\.[0-9]+)?)");
            System.Text.RegularExpressions.Match m = reg.Match(Text);

            if (m.Success)
                float.TryParse(m.Groups[1].Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out nFontSize);

            return nFontSize;
        }

        /// <summary>
        /// Whatever follows the leading number must be exactly one of the four units; anything else
        /// gives Point.
        /// </summary>
        private GraphicsUnit GetUnit(string Text)
        {
            // The prefix pattern can match nothing, so Success is always true and group 1 is the
            // rest of the text: "12.5mm" leaves "mm" (Millimeter), "1.2em" leaves "em" (Point),
            // and "14 px" leaves " px", also Point.
            System.Text.RegularExpressions.Regex reg = new System.Text.RegularExpressions.Regex("[0-9.]*(.*)");
            System.Text.RegularExpressions.Match m = reg.Match(Text);

            if (m.Success)
            {
                string unit = m.Groups[1].Value.ToLower();

                if (unit == "px") return GraphicsUnit.Pixel;
                if (unit == "pt") return GraphicsUnit.Point;
                if (unit == "mm") return GraphicsUnit.Millimeter;
                if (unit == "in") return GraphicsUnit.Inch;
            }

            return GraphicsUnit.Point;
        }
        #endregion

        #region PRIVATE TYPES

        /// <summary>
        /// Property names shared by the setters' events and the parser; being constants, they also
        /// serve as case labels in InitializeProperties.
        /// </summary>
        private sealed class CSSSelector
        {
            public const string BACK_COLOR = "background-color";
            public const string CURSOR = "cursor";
            public const string FORE_COLOR = "color";
            public const string FONT_FAMILY = "font-family";
            public const string FONT_SIZE = "font-size";
            public const string FONT_WEIGHT = "font-weight";
            public const string FONT_STYLE = "font-style";
            public const string TEXT_DECORATION = "text-decoration";

            public const string DIRECTION = "direction";
        }

        /// <summary>
        /// Cursor choices exposed by the Cursor property; each member maps to one keyword in
        /// CSSCusorsString.
        /// </summary>
        public enum CSSCusors
        { 
            None = 0, 
            Auto, 
            Crosshair, 
            Default, 
            EastResize,
            Help,
            Move,
            NorthResize,
            NorthEastResize,
            NorthWestResize,
            Pointer,
            Progress,
            SouthResize,
            SouthEastResize,
            SouthWestResize,
            Text,
            WestResize,
            Wait
        };

        /// <summary>
        /// Keyword table for CSSCusors, one constant per enum member; None uses the empty string,
        /// so None round-trips through ToString and FromString.
        /// </summary>
        private sealed class CSSCusorsString
        {
            public const string NONE = "";
            public const string AUTO = "auto";
            public const string CROSSHAIR = "crosshair";
            public const string DEFAULT = "default";
            public const string E_RESIZE = "e-resize";
            public const string HELP = "help";
            public const string MOVE = "move";
            public const string N_RESIZE = "n-resize";
            public const string NE_RESIZE = "ne-resize";
            public const string NW_RESIZE = "nw-resize";
            public const string POINTER = "pointer";
            public const string PROGRESS = "progress";
            public const string S_RESIZE = "s-resize";
            public const string SE_RESIZE = "se-resize";
            public const string SW_RESIZE = "sw-resize";
            public const string TEXT = "text";
            public const string W_RESIZE = "w-resize";
            public const string WAIT = "wait";


            /// <summary>
            /// A static helper taking the enum, separate from object.ToString; values outside the
            /// enum give an empty string.
            /// </summary>
            public static string ToString(CSSCusors Selected)
            {
                switch (Selected)
                {
                    case CSSCusors.None:
                        return NONE;

                    case CSSCusors.Auto:
                        return AUTO;

                    case CSSCusors.Crosshair:
                        return CROSSHAIR;

                    case CSSCusors.Default:
                        return DEFAULT;

                    case CSSCusors.EastResize:
                        return E_RESIZE;

                    case CSSCusors.Help:
                        return HELP;

                    case CSSCusors.Move:
                        return MOVE;

                    case CSSCusors.NorthResize:
                        return N_RESIZE;

                    case CSSCusors.NorthEastResize:
                        return NE_RESIZE;

                    case CSSCusors.NorthWestResize:
                        return NW_RESIZE;

                    case CSSCusors.Pointer:
                        return POINTER;

                    case CSSCusors.Progress:
                        return PROGRESS;

                    case CSSCusors.SouthResize:
                        return S_RESIZE;

                    case CSSCusors.SouthEastResize:
                        return SE_RESIZE;

                    case CSSCusors.SouthWestResize:
                        return SW_RESIZE;

                    case CSSCusors.Text:
                        return TEXT;

                    case CSSCusors.WestResize:
                        return W_RESIZE;

                    case CSSCusors.Wait:
                        return WAIT;

                    default:
                        return string.Empty;
                }
            }

            /// <summary>
            /// Case-sensitive match against the lowercase keywords, which suits the lowercased text
            /// from InitializeProperties; anything unknown gives None.
            /// </summary>
            public static CSSCusors FromString(string Selected)
            {
                switch (Selected)
                {
                    case NONE:
                        return CSSCusors.None;

                    case AUTO:
                        return CSSCusors.Auto;

                    case CROSSHAIR:
                        return CSSCusors.Crosshair;

                    case DEFAULT:
                        return CSSCusors.Default;

                    case E_RESIZE:
                        return CSSCusors.EastResize;

                    case HELP:
                        return CSSCusors.Help;

                    case MOVE:
                        return CSSCusors.Move;

                    case N_RESIZE:
                        return CSSCusors.NorthResize;

                    case NE_RESIZE:
                        return CSSCusors.NorthEastResize;

                    case NW_RESIZE:
                        return CSSCusors.NorthWestResize;

                    case POINTER:
                        return CSSCusors.Pointer;

                    case PROGRESS:
                        return CSSCusors.Progress;

                    case S_RESIZE:
                        return CSSCusors.SouthResize;

                    case SE_RESIZE:
                        return CSSCusors.SouthEastResize;

                    case SW_RESIZE:
                        return CSSCusors.SouthWestResize;

                    case TEXT:
                        return CSSCusors.Text;

                    case W_RESIZE:
                        return CSSCusors.WestResize;

                    case WAIT:
                        return CSSCusors.Wait;

                    default:
                        return CSSCusors.None;
                }
            }
        }

        #endregion
    }
}
