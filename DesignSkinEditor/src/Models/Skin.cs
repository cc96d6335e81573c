using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web.Script.Serialization;

namespace DesignSkinEditor.Models
{
    /// <summary>
    /// A skin is the folder SKINS\{Name}\ under the scripts path, holding {Name}.js, {Name}.css and
    /// the state pictures. It is edited in a working folder SKINS\tmp_...\ of its own.
    /// </summary>
    public class Skin : ISkin
    {
        /// <summary>
        /// The folder the skin stands in on disk; null until it is saved.
        /// </summary>
        private string _SavedName;
        /// <summary>
        /// The SKINS folder the skin was read from or created in, where it is saved and removed.
        /// </summary>
        private readonly string _RootDirectory = RootDirectory;
        private readonly string _TempName = "tmp_" + Guid.NewGuid().ToString("N");

        public Skin(string Name)
        {
            this.Name = Name;
            this.Single = new SkinItem("single");
            this.Multiple = new SkinItem("multiple");

            // The script named after the folder marks it as a temporary skin to clean.
            this.TempDirectory = RootDirectory + this._TempName + @"\";
            Directory.CreateDirectory(this.TempDirectory);
            File.WriteAllText(this.TempDirectory + this._TempName + ".js", this.ToJavaScript());
        }

        public static string RootDirectory
        {
            get { return Settings.GetInstance().ScriptsPath + @"\SKINS\"; }
        }

        public string Name { get; set; }
        public ISkinItem Single { get; set; }
        public ISkinItem Multiple { get; set; }
        public Exception LastException { get; private set; }
        public string TempDirectory { get; private set; }

        /// <summary>
        /// Reads the saved skin {Name} back, with working copies of its pictures.
        /// </summary>
        public static Skin Load(string Name)
        {
            Skin skin = new Skin(Name) { _SavedName = Name };
            string folder = RootDirectory + Name + @"\";

            foreach (string picture in Directory.GetFiles(folder, "*.png"))
                File.Copy(picture, skin.TempDirectory + Path.GetFileName(picture), true);

            string script = File.ReadAllText(folder + Name + ".js");
            int start = script.IndexOf('{');
            IDictionary<string, object> data = (IDictionary<string, object>)new JavaScriptSerializer()
                .DeserializeObject(script.Substring(start, script.LastIndexOf('}') - start + 1));

            skin.Single = SkinItem.FromJavaScript("single", data["single"], skin.TempDirectory);
            skin.Multiple = SkinItem.FromJavaScript("multiple", data["multiple"], skin.TempDirectory);
            return skin;
        }

        public string ToJavaScript()
        {
            return "var skin = {\"single\":" + this.Single.ToJavaScript() + ",\"multiple\":" + this.Multiple.ToJavaScript() + "};\r\n";
        }

        public string ToCSS()
        {
            return this.Single.ToCSS(this.Name) + this.Multiple.ToCSS(this.Name);
        }

        /// <summary>
        /// Writes the working script and a page showing every state of both items, and returns the
        /// page's path.
        /// </summary>
        public string GeneratePreview()
        {
            File.WriteAllText(this.TempDirectory + this._TempName + ".js", this.ToJavaScript());

            StringBuilder html = new StringBuilder("<html><head><style>\r\n");
            html.Append(this.ToCSS()).Append("</style></head><body>\r\n");
            foreach (ISkinItem item in new[] { this.Single, this.Multiple })
            {
                html.AppendFormat("<p>{0}</p>\r\n", item.Name);
                foreach (string state in new[] { "On", "Off", "Over", "Press" })
                    html.AppendFormat("<div class=\"{0}_{1}_{2}\">{2}</div>\r\n", this.Name, item.Name, state);
            }
            html.Append("</body></html>\r\n");

            string page = this.TempDirectory + "preview.html";
            File.WriteAllText(page, html.ToString());
            return page;
        }

        /// <summary>
        /// Writes SKINS\{Name}\; a skin renamed since its last save moves its folder first.
        /// </summary>
        public bool Save()
        {
            try
            {
                string folder = this._RootDirectory + this.Name;
                if (this._SavedName != this.Name && Directory.Exists(folder))
                    throw new IOException("The skin '" + this.Name.Replace("_", " ") + "' already exists");

                if (this._SavedName != null && this._SavedName != this.Name && Directory.Exists(this._RootDirectory + this._SavedName))
                {
                    Directory.Move(this._RootDirectory + this._SavedName, folder);
                    File.Delete(folder + @"\" + this._SavedName + ".js");
                    File.Delete(folder + @"\" + this._SavedName + ".css");
                }

                Directory.CreateDirectory(folder);
                foreach (string picture in Directory.GetFiles(this.TempDirectory, "*.png"))
                    File.Copy(picture, folder + @"\" + Path.GetFileName(picture), true);

                File.WriteAllText(folder + @"\" + this.Name + ".js", this.ToJavaScript());
                File.WriteAllText(folder + @"\" + this.Name + ".css", this.ToCSS());
                this._SavedName = this.Name;
                return true;
            }
            catch (Exception ex)
            {
                this.LastException = ex;
                return false;
            }
        }

        /// <summary>
        /// Removes the folder the skin was last read or saved under, after a zip backup of it beside
        /// the folder when the settings ask for one. A skin never saved has nothing to remove.
        /// </summary>
        public bool Delete()
        {
            try
            {
                string folder = this._RootDirectory + this._SavedName;
                if (this._SavedName == null || !Directory.Exists(folder))
                    return true;

                if (Settings.GetInstance().IsBackupSkinBeforeDeletion)
                {
                    IFileCompression zip = new ZipCompression() { CompressFilePath = folder + ".zip" };
                    if (!zip.CompressDirectory(folder))
                    {
                        this.LastException = zip.LastException;
                        return false;
                    }
                }

                Directory.Delete(folder, true);
                return true;
            }
            catch (Exception ex)
            {
                this.LastException = ex;
                return false;
            }
        }

        public ISkin GetCopy()
        {
            Skin copy = (Skin)this.MemberwiseClone();
            copy.Single = this.Single.GetCopy();
            copy.Multiple = this.Multiple.GetCopy();
            return copy;
        }
    }
}
