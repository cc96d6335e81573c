/*
 * A skin item with Image, Class and Style option sets, rendered as JavaScript and as CSS for a
 * skin name.
 */
namespace DesignSkinEditor.Models
{
    public interface ISkinItem : IJavaScriptSerializer, ICloneable<ISkinItem>
    {
        string Name { get; }

        ISkinItemOptions Image { get; set; }
        ISkinItemOptions Class { get; set; }
        ISkinItemOptions Style { get; set; }

        string ToCSS(string SkinName);
    }
}
