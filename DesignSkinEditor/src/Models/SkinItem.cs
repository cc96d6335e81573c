using System.Collections.Generic;
using System.Text;
using System.Web.Script.Serialization;

namespace DesignSkinEditor.Models
{
    /// <summary>
    /// The look of the answers of one kind of question: "single" or "multiple".
    /// </summary>
    public class SkinItem : ISkinItem
    {
        private static readonly string[] STATES = { "On", "Off", "Over", "Press" };

        public SkinItem(string Name)
        {
            this.Name = Name;
            this.Image = new SkinItemOptions("Image");
            this.Class = new SkinItemOptions("Class");
            this.Style = new SkinItemOptions("Style");
        }

        public string Name { get; private set; }

        public ISkinItemOptions Image { get; set; }
        public ISkinItemOptions Class { get; set; }
        public ISkinItemOptions Style { get; set; }

        /// <summary>
        /// The file of a state's picture, as ucSkinItem names it: Radio{State}.png for "single",
        /// Check{State}.png otherwise.
        /// </summary>
        public string PictureName(string State)
        {
            return string.Format((this.Name == "single") ? "Radio{0}.png" : "Check{0}.png", State);
        }

        /// <summary>
        /// A copy of Image whose set definitions name the state pictures in Folder.
        /// </summary>
        public ISkinItemOptions GetPictures(string Folder)
        {
            ISkinItemOptions pictures = this.Image.GetCopy();
            if (pictures.DefinitionOn.Length > 0) pictures.DefinitionOn = Folder + this.PictureName("On");
            if (pictures.DefinitionOff.Length > 0) pictures.DefinitionOff = Folder + this.PictureName("Off");
            if (pictures.DefinitionOver.Length > 0) pictures.DefinitionOver = Folder + this.PictureName("Over");
            if (pictures.DefinitionPress.Length > 0) pictures.DefinitionPress = Folder + this.PictureName("Press");
            return pictures;
        }

        /// <summary>
        /// The script names the pictures as they stand in the skin's folder.
        /// </summary>
        public string ToJavaScript()
        {
            return "{\"Image\":" + this.GetPictures(string.Empty).ToJavaScript() +
                   ",\"Class\":" + this.Class.ToJavaScript() +
                   ",\"Style\":" + this.Style.ToJavaScript() + "}";
        }

        /// <summary>
        /// Reads an item written by ToJavaScript; its pictures point at the copies in PictureFolder.
        /// </summary>
        public static SkinItem FromJavaScript(string Name, object Data, string PictureFolder)
        {
            JavaScriptSerializer js = new JavaScriptSerializer();
            IDictionary<string, object> options = (IDictionary<string, object>)Data;
            SkinItem item = new SkinItem(Name)
            {
                Image = js.ConvertToType<SkinItemOptions>(options["Image"]),
                Class = js.ConvertToType<SkinItemOptions>(options["Class"]),
                Style = js.ConvertToType<SkinItemOptions>(options["Style"])
            };
            item.Image = item.GetPictures(PictureFolder);
            return item;
        }

        /// <summary>
        /// One rule a state, .{SkinName}_{Name}_{State}: the picture, then the class and style
        /// declarations, each when it is set for that state. Off follows the Enable flags of On.
        /// </summary>
        public string ToCSS(string SkinName)
        {
            StringBuilder css = new StringBuilder();
            foreach (string state in STATES)
            {
                css.AppendFormat(".{0}_{1}_{2} {{\r\n", SkinName, this.Name, state);
                if (IsSet(this.Image, state) && Definition(this.Image, state).Length > 0)
                    css.AppendFormat("background: url('{0}') no-repeat left center;\r\npadding-left: 20px;\r\n", this.PictureName(state));
                if (IsSet(this.Class, state))
                    css.Append(Definition(this.Class, state));
                if (IsSet(this.Style, state))
                    css.Append(Definition(this.Style, state));
                css.Append("}\r\n");
            }
            return css.ToString();
        }

        private static bool IsSet(ISkinItemOptions Option, string State)
        {
            return (State == "Over") ? Option.Over : (State == "Press") ? Option.Press : Option.Enable;
        }

        private static string Definition(ISkinItemOptions Option, string State)
        {
            switch (State)
            {
                case "On": return Option.DefinitionOn;
                case "Off": return Option.DefinitionOff;
                case "Over": return Option.DefinitionOver;
                default: return Option.DefinitionPress;
            }
        }

        public ISkinItem GetCopy()
        {
            return new SkinItem(this.Name) { Image = this.Image.GetCopy(), Class = this.Class.GetCopy(), Style = this.Style.GetCopy() };
        }
    }
}
