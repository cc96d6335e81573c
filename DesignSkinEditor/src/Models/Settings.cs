/*
 * Keeps the editor's settings as one shared object. GetInstance reads that object once from
 * Settings.xml in the user's application-data folder, and Save writes its current values back to
 * the same path, giving false and LastException instead of throwing.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace DesignSkinEditor.Models
{
    /// <summary>
    /// Settings of the skin editor, shared by the whole program and stored in the user's
    /// application-data folder.
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Null until the first GetInstance call, after which every call returns this same object.
        /// </summary>
        private static Settings _Instance;

        private static string FilePath
        {
            get
            {
                return Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                                                 "DesignSkinEditor"), "Settings.xml");
            }
        }

        public string ScriptsPath { get; set; }
        public bool IsSameCssClasses { get; set; }
        public bool IsBackupSkinBeforeDeletion { get; set; }

        [XmlIgnore]
        public Exception LastException { get; private set; }

        public Settings()
        {
            this.ScriptsPath = string.Empty;
            // A deserialized file overrides these defaults; IsSameCssClasses stays false.
            this.IsBackupSkinBeforeDeletion = true;
        }

        /// <summary>
        /// Loads the settings file once; a missing or unreadable file gives the defaults.
        /// </summary>
        public static Settings GetInstance()
        {
            if (_Instance != null)
                return _Instance;

            // Set before the read, so a missing file or bad XML leaves these defaults in place.
            _Instance = new Settings();
            try
            {
                using (FileStream fs = File.OpenRead(FilePath))
                    _Instance = (Settings)new XmlSerializer(typeof(Settings)).Deserialize(fs);
            }
            catch { }

            return _Instance;
        }

        public bool Save()
        {
            try
            {
                // The folder may not exist before the first save.
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                using (FileStream fs = File.Create(FilePath))
                    new XmlSerializer(typeof(Settings)).Serialize(fs, this);

                return true;
            }
            catch (Exception ex)
            {
                this.LastException = ex;
                return false;
            }
        }
    }
}
