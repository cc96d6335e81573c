/*
 * Shows the four states of one skin item, ON, OFF, OVER and PRESS, as ucSkinItemOption rows and
 * keeps them in step with an ISkinItem model. LoadItem must come first: it stores the model and a
 * temporary folder and fills each row, and every later handler reads the model. When a row reports
 * a change, OptionChange writes that row's picture and CSS settings back to the model, copies a
 * newly chosen picture into the temporary folder, and raises OnSkinChanged with the state name.
 * SetClassDefinition goes the other way, pushing CSS text into one row and the model at once.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DesignSkinEditor.Controllers;

namespace DesignSkinEditor.Views
{
    public partial class ucSkinItem : UserControl
    {
        #region Constructor

        public ucSkinItem()
        {
            InitializeComponent();

            //ON
            this.ItemOn.Text = "ON";
            // Each row gets its own handler so that OptionChange knows which state fired, since
            // rows raise a plain EventArgs.
            this.ItemOn.OnSkinChanged += new EventHandler(ItemOn_OnSkinChanged);

            //OFF
            this.ItemOff.Text = "OFF";
            this.ItemOff.OnSkinChanged += new EventHandler(ItemOff_OnSkinChanged);

            //OVER
            this.ItemOver.Text = "OVER";
            this.ItemOver.OnSkinChanged += new EventHandler(ItemOver_OnSkinChanged);

            //PRESS
            this.ItemPress.Text = "PRESS";
            this.ItemPress.OnSkinChanged += new EventHandler(ItemPress_OnSkinChanged);
        }



        #endregion

        #region EVENT OnSkinChanged

        public class SkinItemEventArgs : EventArgs
        {
            /// <summary>
            /// AllowClassCopy tells the handler whether the state's CSS text changed; OptionName is
            /// On, Off, Over or Press.
            /// </summary>
            public SkinItemEventArgs(Boolean AllowClassCopy, string OptionName)
            {
                this._AllowClassCopy = AllowClassCopy;
                this._OptionName = OptionName;
            }

            private Boolean _AllowClassCopy = false;
            private string _OptionName = string.Empty;

            public Boolean AllowClassCopy
            {
                get { return this._AllowClassCopy; }
            }
            public string OptionName
            {
                get { return this._OptionName; }
            }

        }
        public delegate void SkinItemEvent(object sender, SkinItemEventArgs e);
        /// <summary>
        /// The empty delegate lets OnSkinChanged be invoked with no subscriber.
        /// </summary>
        public event SkinItemEvent OnSkinChanged = delegate { };

        #endregion

        #region PROPERTIES

        private Models.ISkinItem _SkinItem = null;
        /// <summary>
        /// Joined to a file name by plain concatenation in CopyFile, so it needs a trailing
        /// directory separator.
        /// </summary>
        private string _TempDir = string.Empty;

        public void LoadItem(Models.ISkinItem SkinItem, string TempDir)
        {
            this._SkinItem = SkinItem;
            this._TempDir = TempDir;

            // On and Off share the model's Image.Enable and Class.Enable flags. Off is loaded with
            // hidden checkboxes, so its flags follow the On row.
            this.ItemOn.LoadOption(this._SkinItem.Image.Enable, this._SkinItem.Image.DefinitionOn, this._SkinItem.Class.Enable, this._SkinItem.Class.DefinitionOn, true);
            this.ItemOff.LoadOption(this._SkinItem.Image.Enable, this._SkinItem.Image.DefinitionOff, this._SkinItem.Class.Enable, this._SkinItem.Class.DefinitionOff, false);
            this.ItemOver.LoadOption(this._SkinItem.Image.Over, this._SkinItem.Image.DefinitionOver, this._SkinItem.Class.Over, this._SkinItem.Class.DefinitionOver, true);
            this.ItemPress.LoadOption(this._SkinItem.Image.Press, this._SkinItem.Image.DefinitionPress, this._SkinItem.Class.Press, this._SkinItem.Class.DefinitionPress, true);
        }
        public Models.ISkinItem SkinItem
        {
            get { return this._SkinItem; }
        }

        #endregion

        #region PUBLIC METHOD

        /// <summary>
        /// Names other than On, Off, Over and Press, including other casings, change nothing. The
        /// row's setter raises no event, so this does not loop back through OptionChange.
        /// </summary>
        public void SetClassDefinition(string OptionName, string ClassDefinition)
        {
            if (OptionName == "On")
            {
                this.ItemOn.ClassDefinition = ClassDefinition;
                this._SkinItem.Class.DefinitionOn = ClassDefinition;
            }
            else if (OptionName == "Off")
            {
                this.ItemOff.ClassDefinition = ClassDefinition;
                this._SkinItem.Class.DefinitionOff = ClassDefinition;
            }
            else if (OptionName == "Over")
            {
                this.ItemOver.ClassDefinition = ClassDefinition;
                this._SkinItem.Class.DefinitionOver = ClassDefinition;
            }
            else if (OptionName == "Press")
            {
                this.ItemPress.ClassDefinition = ClassDefinition;
                this._SkinItem.Class.DefinitionPress = ClassDefinition;
            }
        }

        #endregion

        #region EVENTS ItemOption

        private void ItemPress_OnSkinChanged(object sender, EventArgs e)
        {
            OptionChange("Press", sender);
        }
        private void ItemOver_OnSkinChanged(object sender, EventArgs e)
        {
            OptionChange("Over", sender);
        }
        private void ItemOff_OnSkinChanged(object sender, EventArgs e)
        {
            OptionChange("Off", sender);
        }
        private void ItemOn_OnSkinChanged(object sender, EventArgs e)
        {
            OptionChange("On", sender);
        }
        private void OptionChange(string OptionName, object sender)
        {
            // The sender is always one of the four rows wired in the constructor.
            ucSkinItemOption ItemOption = (ucSkinItemOption)sender;

            string OldImgDef = string.Empty;
            string OldClassDef = string.Empty;

            #region SetImage & CSS Class

            switch (OptionName)
            {
                // On owns the shared enable flags: they are mirrored onto the Off row, and the
                // Off, Over and Press rows can be used only while On uses a picture. Those row
                // setters raise no event, so no nested OptionChange runs.
                case "On":
                    {
                        OldImgDef = this._SkinItem.Image.DefinitionOn;
                        this._SkinItem.Image.Enable = ItemOption.UseImage;
                        // The model keeps the path the user chose; the copy in the temporary
                        // folder is made afterwards by CopyFile.
                        this._SkinItem.Image.DefinitionOn = ItemOption.ImagePath;

                        this._SkinItem.Class.Enable = ItemOption.UseClass;
                        OldClassDef = this._SkinItem.Class.DefinitionOn;
                        this._SkinItem.Class.DefinitionOn = ItemOption.ClassDefinition;

                        this.ItemOff.UseImage = ItemOption.UseImage;
                        this.ItemOff.UseClass = ItemOption.UseClass;
                        this.ItemOff.Enabled  = ItemOption.UseImage;
                        this.ItemOver.Enabled = ItemOption.UseImage;
                        this.ItemPress.Enabled = ItemOption.UseImage;
                    }
                    break;

                case "Off":
                    {
                        // Off only stores its definitions; its enable flags come from the On row.
                        OldImgDef = this._SkinItem.Image.DefinitionOff;
                        this._SkinItem.Image.DefinitionOff = ItemOption.ImagePath;
                        OldClassDef = this._SkinItem.Class.DefinitionOff;
                        this._SkinItem.Class.DefinitionOff = ItemOption.ClassDefinition;
                    }
                    break;

                case "Over":
                    {
                        OldImgDef = this._SkinItem.Image.DefinitionOver;
                        this._SkinItem.Image.Over = ItemOption.UseImage;
                        this._SkinItem.Image.DefinitionOver = ItemOption.ImagePath;

                        this._SkinItem.Class.Over = ItemOption.UseClass;
                        OldClassDef = this._SkinItem.Class.DefinitionOver;
                        this._SkinItem.Class.DefinitionOver = ItemOption.ClassDefinition;
                    }
                    break;

                case "Press":
                    {
                        OldImgDef = this._SkinItem.Image.DefinitionPress;
                        this._SkinItem.Image.Press = ItemOption.UseImage;
                        this._SkinItem.Image.DefinitionPress = ItemOption.ImagePath;

                        this._SkinItem.Class.Press = ItemOption.UseClass;
                        OldClassDef = this._SkinItem.Class.DefinitionPress;
                        this._SkinItem.Class.DefinitionPress = ItemOption.ClassDefinition;
                    }
                    break;
            }
            #endregion

            //Copy File
            if (OldImgDef != ItemOption.ImagePath)
            {
                // Runs only when the path differs from the model's earlier one, so picking the
                // same picture again or only toggling a checkbox skips the copy. AllowClassCopy
                // below is likewise true only when the CSS text differs from the model's earlier
                // text.
                CopyFile(ItemOption.ImagePath, OptionName);
            }

            //Check Class copy
            Boolean AllowClassCopy = (OldClassDef != ItemOption.ClassDefinition);

            //Raise event
            this.OnSkinChanged.Invoke(this, new SkinItemEventArgs(AllowClassCopy, OptionName));
        }

        #endregion

        #region HELPER

        private void CopyFile(string ImagePath, string ImageName)
        {
            if (ImagePath.Length == 0)
                return;

            // A model named single gets Radio file names and any other name Check; for example the
            // Over state gives RadioOver.png or CheckOver.png.
            string format = (this._SkinItem.Name == "single") ? "Radio{0}.png" : "Check{0}.png";
            string TargetImg = this._TempDir + string.Format(format, ImageName);
            // Skips copying a file onto itself, which happens when the row already points at its
            // target in the folder.
            if (TargetImg == ImagePath)
                return;

            try
            {
                // Overwrites an earlier picture for the same state. A failed copy is shown, and the
                // caller still raises OnSkinChanged.
                File.Copy(ImagePath, TargetImg, true);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Cannot copy the picture", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

    }
}
