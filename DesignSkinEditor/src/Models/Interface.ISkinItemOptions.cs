/*
 * A named option set with on and off CSS definitions, an Enable flag, and flagged over and press
 * definitions, plus a copy method that takes a name.
 */
namespace DesignSkinEditor.Models
{
    public interface ISkinItemOptions : IJavaScriptSerializer, ICloneable<ISkinItemOptions>
    {
        string Name { get; }

        bool Enable { get; set; }
        string DefinitionOn { get; set; }
        string DefinitionOff { get; set; }

        bool Over { get; set; }
        string DefinitionOver { get; set; }

        bool Press { get; set; }
        string DefinitionPress { get; set; }

        ISkinItemOptions GetCopy(string Name);
    }
}
