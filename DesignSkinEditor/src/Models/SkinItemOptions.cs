using System.Web.Script.Serialization;

namespace DesignSkinEditor.Models
{
    /// <summary>
    /// One option of a skin item (Image, Class or Style) with its definition for each state.
    /// </summary>
    public class SkinItemOptions : ISkinItemOptions
    {
        /// <summary>
        /// The parameterless constructor lets the script reader fill an option by its names.
        /// </summary>
        public SkinItemOptions() : this(string.Empty)
        {
        }

        public SkinItemOptions(string Name)
        {
            this.Name = Name;
            this.DefinitionOn = string.Empty;
            this.DefinitionOff = string.Empty;
            this.DefinitionOver = string.Empty;
            this.DefinitionPress = string.Empty;
        }

        public string Name { get; set; }

        public bool Enable { get; set; }
        public string DefinitionOn { get; set; }
        public string DefinitionOff { get; set; }

        public bool Over { get; set; }
        public string DefinitionOver { get; set; }

        public bool Press { get; set; }
        public string DefinitionPress { get; set; }

        public string ToJavaScript()
        {
            return new JavaScriptSerializer().Serialize(this);
        }

        public ISkinItemOptions GetCopy()
        {
            return (ISkinItemOptions)this.MemberwiseClone();
        }

        public ISkinItemOptions GetCopy(string Name)
        {
            SkinItemOptions copy = (SkinItemOptions)this.MemberwiseClone();
            copy.Name = Name;
            return copy;
        }
    }
}
