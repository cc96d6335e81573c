using System.IO;

namespace DesignSkinEditor.Models
{
    public static class SkinFactory
    {
        private static ISkin _LastSkin;

        public static ISkin GetSkin(string Name)
        {
            _LastSkin = Skin.Load(Name);
            return _LastSkin;
        }

        /// <summary>
        /// An unsaved skin named New_Skin, or New_Skin_2, 3... when that folder exists.
        /// </summary>
        public static ISkin GetNewSkin()
        {
            string name = "New_Skin";
            for (int i = 2; Directory.Exists(Skin.RootDirectory + name); i++)
                name = "New_Skin_" + i;

            return new Skin(name);
        }

        /// <summary>
        /// The preview of the skin last read by GetSkin, which is read again under another name.
        /// </summary>
        public static string GeneratesPreview(string Name)
        {
            if (_LastSkin == null || _LastSkin.Name != Name)
                GetSkin(Name);

            return _LastSkin.GeneratePreview();
        }
    }
}
