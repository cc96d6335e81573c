/*
 * Buffers three editor settings in private fields, which a property grid edits through the
 * annotated properties, and syncs them with the shared Models.Settings instance.
 * InitializeSettings copies the stored values into the fields, edits change only the fields, and
 * Save writes them back and calls Settings.Save. A failed save stores Settings.LastException for
 * GetLastException. A Scripts path that doesn't exist is reported through the OnException event
 * instead of being thrown, and the old value is kept.
 */
using DesignSkinEditor.Models;
using System;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.IO;

namespace DesignSkinEditor.Controllers
{
    /// <summary>
    /// Settings controller.
    /// </summary>
    public class SettingsController : Component
    {
        public delegate void ExceptionEventHandler(Exception ex);

        /// <summary>
        /// The empty default handler lets the setter invoke the event with no subscribers without a
        /// NullReferenceException.
        /// </summary>
        public event ExceptionEventHandler OnException = (Exception c) => { return; };

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Obtained once from GetInstance: InitializeSettings reads from it, and Save writes the
        /// fields into it before persisting.
        /// </summary>
        private Models.Settings _Settings = Models.Settings.GetInstance();
        /// <summary>
        /// Set only when Save fails and never cleared, so after a later successful save it can
        /// still hold the earlier failure.
        /// </summary>
        private Exception _Exception;

        private const string PATHS = "Paths";
        private const string SKIN_EDITOR = "Skin editor";

        private string _ScriptsPath = string.Empty;
        private bool _UseSameItemClasses = false;
        private bool _BackupSkinBeforeDeletion = true;

        public SettingsController()
        {
            InitializeComponent();
        }

        public SettingsController(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }
        
        [DisplayName("Path of 'Scripts' folder"), Category(PATHS), Description("Path of \\Scripts\\ folder"),
            Editor(typeof(FolderNameEditor), typeof(UITypeEditor))]
        public string ScriptsPath
        {
            get
            {
                return this._ScriptsPath;
            }
            set
            {
                // A missing directory, or a null path (Directory.Exists returns false), raises
                // OnException and returns without changing the field.
                if (!Directory.Exists(value))
                {
                    this.OnException(new Exception("The directory '" + value + "' doesn't exist")); return;
                }

                this._ScriptsPath = value;
            }
        }

        [DisplayName("Same CSS for single && multi-coded"), Category(SKIN_EDITOR), Description("Use the same css classes for single and multi-coded questions")]
        public bool UseSameItemClasses
        {
            get
            {
                return this._UseSameItemClasses;
            }
            set
            {
                this._UseSameItemClasses = value;
            }
        }

        [DisplayName("Backup skin before deletion"), Category(SKIN_EDITOR),
            Description("Set True to backup a skin before his deletion.\r\nThe backup will be a *.zip file stored in the \\SKINS\\ directory")]
        public bool BackupSkinBeforeDeletion
        {
            get
            {
                return this._BackupSkinBeforeDeletion;
            }
            set
            {
                this._BackupSkinBeforeDeletion = value;
            }
        }

        /// <summary>
        /// Call this before editing: otherwise the fields keep their defaults (empty path, false,
        /// true), and Save would overwrite the stored settings with them.
        /// </summary>
        public void InitializeSettings()
        {
            this._ScriptsPath = this._Settings.ScriptsPath;
            this._UseSameItemClasses = this._Settings.IsSameCssClasses;
            this._BackupSkinBeforeDeletion = this._Settings.IsBackupSkinBeforeDeletion;
        }

        public Exception GetLastException()
        {
            return this._Exception;
        }

        /// <summary>
        /// Save the setting to file
        /// </summary>
        /// <returns>True if the settings have been saved, false otherwise</returns>
        public bool Save()
        {
            this._Settings.ScriptsPath = this._ScriptsPath;
            this._Settings.IsSameCssClasses = this._UseSameItemClasses;
            this._Settings.IsBackupSkinBeforeDeletion = this._BackupSkinBeforeDeletion;

            // On a false result the model's LastException is copied so callers can fetch it
            // through GetLastException.
            var ok = this._Settings.Save();
            if (!ok)
                this._Exception = this._Settings.LastException;

            return ok;
        }

        protected override void Dispose(bool disposing)
        {
            // Only a managed dispose releases the container created in InitializeComponent; the
            // base class then finishes the dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
