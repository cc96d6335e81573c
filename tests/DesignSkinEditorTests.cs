/*
 * xUnit tests that drive the skin editor's forms, skins, settings and CSS editing against a
 * throwaway scripts folder in the temp directory. Each test gets a fresh folder with a SKINS
 * subfolder. The constructor points the shared Settings instance and XDG_CONFIG_HOME at that
 * folder, and Dispose deletes it. Because Settings is shared and forms are shown on the test
 * thread, parallel runs are turned off for the assembly. Helpers find controls by name, save blank
 * skins, write a small picture and answer modal dialogs from a timer.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DesignSkinEditor.Controllers;
using DesignSkinEditor.Models;
using DesignSkinEditor.Views;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class DesignSkinEditorTests : IDisposable
    {
        /// <summary>
        /// xUnit creates one instance per test, so each test gets its own folder and never sees
        /// another test's skins.
        /// </summary>
        private readonly string _Scripts = Path.Combine(Path.GetTempPath(), "skins_" + Guid.NewGuid().ToString("N"));
        private readonly string _Skins;

        public DesignSkinEditorTests()
        {
            this._Skins = Path.Combine(this._Scripts, "SKINS");
            Directory.CreateDirectory(this._Skins);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", this._Scripts);
            // Settings outlives a single test, so every test starts from these values, which also
            // undoes whatever the previous test changed.
            Settings st = Settings.GetInstance();
            st.ScriptsPath = this._Scripts;
            st.IsSameCssClasses = false;
            st.IsBackupSkinBeforeDeletion = true;
        }

        public void Dispose()
        {
            // Cleared before the folder is removed, so the next test sets its own.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", null);
            Directory.Delete(this._Scripts, true);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Searches all nested controls; a missing name throws on [0] and fails the test.
            return (T)parent.Controls.Find(name, true)[0];
        }

        private ISkin SavedSkin(string name)
        {
            // Saves a blank skin under the current ScriptsPath. Names carry underscores where the
            // list and the name box show spaces, as with Dark_Blue and Dark Blue below.
            ISkin skin = SkinFactory.GetNewSkin();
            skin.Name = name;
            Assert.True(skin.Save());
            return skin;
        }

        private string Picture()
        {
            // Writes a 4 by 4 PNG into the scripts folder for the tests that pick a picture.
            string path = Path.Combine(this._Scripts, "pick.png");
            using (Bitmap bmp = new Bitmap(4, 4))
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        /// <summary>
        /// Answers the next modal dialog with this title from a timer that runs inside its message
        /// loop, as a user would.
        /// </summary>
        private static void OnDialog(string title, Action<Form> answer)
        {
            // A Windows Forms timer ticks on the test thread's message loop, which ShowDialog
            // keeps pumping. Every 20 ms it looks for an open modal form with this title.
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Text == title);
                if (dialog == null)
                    return;
                // Disposed before answering, so each call answers only one dialog, even if the
                // answer opens another dialog with the same title.
                timer.Dispose();
                answer(dialog);
            };
            timer.Start();
        }

        private frmSkinEditor EditorOn(string skinListEntry)
        {
            frmSkinEditor form = new frmSkinEditor();
            // Shown, and the entry is selected by its display text; IndexOf gives -1 for an
            // unknown entry, which clears the selection.
            form.Show();
            ListBox list = Find<ListBox>(form, "lstSkinBrowse");
            list.SelectedIndex = list.Items.IndexOf(skinListEntry);
            return form;
        }

        [Fact]
        public void ListsOnlyFoldersHoldingTheirScript()
        {
            // Only Dark_Blue holds a script, so the empty NoScript folder is left out of the list.
            this.SavedSkin("Dark_Blue");
            Directory.CreateDirectory(Path.Combine(this._Skins, "NoScript"));

            using (frmSkinEditor form = new frmSkinEditor())
            {
                ListBox list = Find<ListBox>(form, "lstSkinBrowse");
                Assert.Equal(new object[] { "Dark Blue" }, list.Items.Cast<object>().ToArray());
            }
        }

        [Fact]
        public void SelectingASkinLoadsItsNameAndWritesThePreview()
        {
            this.SavedSkin("Dark_Blue");

            using (frmSkinEditor form = this.EditorOn("Dark Blue"))
            {
                Assert.Equal("Dark Blue", Find<TextBox>(form, "txtSkinName").Text);
                // Single fails the test unless exactly one preview.html exists anywhere under
                // SKINS.
                string preview = Directory.GetFiles(this._Skins, "preview.html", SearchOption.AllDirectories).Single();
                Assert.Contains(".Dark_Blue_single_On", File.ReadAllText(preview));
            }
        }

        [Fact]
        public void PickedPictureIsCopiedAndSavedUnderItsStateName()
        {
            this.SavedSkin("Dark_Blue");

            using (frmSkinEditor form = this.EditorOn("Dark Blue"))
            {
                ucSkinItemOption on = Find<ucSkinItemOption>(Find<ucSkinItem>(form, "Multiple"), "ItemOn");
                // The picture is picked from outside the skin; saving copies it under the state's
                // own name.
                on.ImagePath = this.Picture();
                Find<CheckBox>(on, "chkImg").Checked = true;
                Find<Button>(form, "btnSave").PerformClick();
            }

            string folder = Path.Combine(this._Skins, "Dark_Blue");
            Assert.True(File.Exists(Path.Combine(folder, "CheckOn.png")));
            // The script and the stylesheet both refer to the copy by that name, not to pick.png.
            Assert.Contains("\"DefinitionOn\":\"CheckOn.png\"", File.ReadAllText(Path.Combine(folder, "Dark_Blue.js")));
            Assert.Contains("url('CheckOn.png')", File.ReadAllText(Path.Combine(folder, "Dark_Blue.css")));
        }

        [Fact]
        public void ClassOfOneItemGoesToTheOtherWithSameCss()
        {
            this.SavedSkin("Dark_Blue");
            // Turned on after the constructor's reset, for this test only.
            Settings.GetInstance().IsSameCssClasses = true;

            using (frmSkinEditor form = this.EditorOn("Dark Blue"))
            {
                ucSkinItemOption on = Find<ucSkinItemOption>(Find<ucSkinItem>(form, "Single"), "ItemOn");
                CheckBox multipleImg = Find<CheckBox>(Find<ucSkinItemOption>(Find<ucSkinItem>(form, "Multiple"), "ItemOn"), "chkImg");
                multipleImg.Checked = true;
                // With IsSameCssClasses on, a class entered on Single is expected on Multiple as
                // well, as the assertions after saving check.
                Find<CheckBox>(on, "chkImg").Checked = true;
                on.ClassDefinition = "color: Red;\r\n";
                Find<CheckBox>(on, "chkClass").Checked = true;
                // A later change on the other item keeps the copied class.
                multipleImg.Checked = false;
                multipleImg.Checked = true;
                Find<Button>(form, "btnSave").PerformClick();
            }

            ISkin saved = SkinFactory.GetSkin("Dark_Blue");
            Assert.Equal("color: Red;\r\n", saved.Single.Class.DefinitionOn);
            Assert.Equal("color: Red;\r\n", saved.Multiple.Class.DefinitionOn);
        }

        [Fact]
        public void CancelledSavePromptKeepsTheListAndEditorTogether()
        {
            this.SavedSkin("Dark_Blue");
            this.SavedSkin("Ocean");
            // Sand is saved into a second scripts folder, so after the path change the list there
            // holds only Sand.
            string other = Path.Combine(this._Scripts, "Other");
            Settings.GetInstance().ScriptsPath = other;
            this.SavedSkin("Sand");
            Settings.GetInstance().ScriptsPath = this._Scripts;

            using (frmSkinEditor form = this.EditorOn("Dark Blue"))
            {
                ListBox list = Find<ListBox>(form, "lstSkinBrowse");
                TextBox name = Find<TextBox>(form, "txtSkinName");

                // Cancel at Add moves no selection, so the next click still asks and loads its skin.
                name.Text = "Changed";
                // Registered before the click that opens the prompt; Cancel leaves everything as
                // it was.
                OnDialog("Confirm", dialog => dialog.DialogResult = DialogResult.Cancel);
                Find<Button>(form, "btnAddNewSkin").PerformClick();
                // No discards the change, so selecting Ocean loads it.
                OnDialog("Confirm", dialog => dialog.DialogResult = DialogResult.No);
                list.SelectedIndex = list.Items.IndexOf("Ocean");
                Assert.Equal("Ocean", name.Text);

                // Cancel after a path change keeps the pending skin; it is saved later into no row of the rebuilt list.
                name.Text = "Changed";
                // The Settings dialog is answered by setting the path on the controller in its
                // grid and pressing OK; the Confirm prompt that follows is cancelled.
                OnDialog("Settings", dialog =>
                {
                    ((SettingsController)Find<PropertyGrid>(dialog, "propertyGrid").SelectedObject).ScriptsPath = other;
                    Find<Button>(dialog, "btnOK").PerformClick();
                });
                OnDialog("Confirm", dialog => dialog.DialogResult = DialogResult.Cancel);
                Find<Button>(form, "btnSettings").PerformClick();
                // Yes saves the pending skin before row 0 is loaded.
                OnDialog("Confirm", dialog => dialog.DialogResult = DialogResult.Yes);
                list.SelectedIndex = 0;
                Assert.Equal(new object[] { "Sand" }, list.Items.Cast<object>().ToArray());
                Assert.Equal("Sand", name.Text);
            }

            // The skin renamed to Changed is saved into the first scripts folder, where it was
            // read from, and not into Other.
            Assert.True(File.Exists(Path.Combine(this._Skins, "Changed", "Changed.js")));
        }

        [Fact]
        public void SavingUnderANewNameMovesTheSkin()
        {
            this.SavedSkin("Dark_Blue");

            using (frmSkinEditor form = this.EditorOn("Dark Blue"))
            {
                // Renaming and saving moves the skin: the old folder is gone and the new one holds
                // only files named after the new name.
                Find<TextBox>(form, "txtSkinName").Text = "Ocean";
                Find<Button>(form, "btnSave").PerformClick();
                Assert.Equal(new object[] { "Ocean" }, Find<ListBox>(form, "lstSkinBrowse").Items.Cast<object>().ToArray());
            }

            Assert.False(Directory.Exists(Path.Combine(this._Skins, "Dark_Blue")));
            Assert.Equal(new[] { "Ocean.css", "Ocean.js" },
                         Directory.GetFiles(Path.Combine(this._Skins, "Ocean")).Select(Path.GetFileName).OrderBy(f => f).ToArray());
        }

        [Fact]
        public void SavingOverAnotherSkinIsRefused()
        {
            this.SavedSkin("Dark_Blue");
            ISkin other = this.SavedSkin("Ocean");

            // Ocean is renamed onto an existing skin. Save fails with the reason in LastException,
            // and Ocean's folder stays.
            other.Name = "Dark_Blue";
            Assert.False(other.Save());
            Assert.Contains("already exists", other.LastException.Message);
            Assert.True(Directory.Exists(Path.Combine(this._Skins, "Ocean")));
        }

        [Fact]
        public void RemovingAfterARefusedRenameDeletesOnlyTheSkinsOwnFolder()
        {
            ISkin skin = this.SavedSkin("Dark_Blue");
            this.SavedSkin("Ocean");

            skin.Name = "Ocean";
            // After the refused rename, Delete still acts on Dark_Blue's own folder: its backup is
            // Dark_Blue.zip, and Ocean keeps its files with no backup made.
            Assert.False(skin.Save());
            Assert.True(skin.Delete());

            Assert.False(Directory.Exists(Path.Combine(this._Skins, "Dark_Blue")));
            Assert.True(File.Exists(Path.Combine(this._Skins, "Dark_Blue.zip")));
            Assert.False(File.Exists(Path.Combine(this._Skins, "Ocean.zip")));
            Assert.Equal(new[] { "Ocean.css", "Ocean.js" },
                         Directory.GetFiles(Path.Combine(this._Skins, "Ocean")).Select(Path.GetFileName).OrderBy(f => f).ToArray());
        }

        [Fact]
        public void SkinIsSavedInTheScriptsFolderItWasReadFrom()
        {
            this.SavedSkin("Dark_Blue");
            ISkin skin = SkinFactory.GetSkin("Dark_Blue");
            string other = Path.Combine(this._Scripts, "Other");
            // The path changes after the skin was read; Save still writes into the folder the skin
            // came from.
            Settings.GetInstance().ScriptsPath = other;

            skin.Single.Style.Enable = true;
            skin.Single.Style.DefinitionOn = "color: Red;";
            Assert.True(skin.Save());

            Assert.Contains("color: Red;", File.ReadAllText(Path.Combine(this._Skins, "Dark_Blue", "Dark_Blue.js")));
            Assert.False(Directory.Exists(Path.Combine(other, "SKINS", "Dark_Blue")));
        }

        [Fact]
        public void NewSkinIsListedAndSaved()
        {
            this.SavedSkin("New_Skin");

            using (frmSkinEditor form = new frmSkinEditor())
            {
                form.Show();
                // New_Skin is already taken, so the added skin is numbered and selected in the
                // list.
                Find<Button>(form, "btnAddNewSkin").PerformClick();
                Assert.Equal("New Skin 2", Find<ListBox>(form, "lstSkinBrowse").SelectedItem);
                Find<Button>(form, "btnSave").PerformClick();
            }

            Assert.True(File.Exists(Path.Combine(this._Skins, "New_Skin_2", "New_Skin_2.js")));
        }

        [Fact]
        public void DeletingKeepsAZipBackupOnlyWhenSet()
        {
            ISkin kept = this.SavedSkin("Dark_Blue");
            ISkin dropped = this.SavedSkin("Ocean");

            Assert.True(kept.Delete());
            // The backup setting is read at deletion time, so Dark_Blue is zipped and Ocean is
            // not.
            Settings.GetInstance().IsBackupSkinBeforeDeletion = false;
            Assert.True(dropped.Delete());

            Assert.False(Directory.Exists(Path.Combine(this._Skins, "Dark_Blue")));
            Assert.False(Directory.Exists(Path.Combine(this._Skins, "Ocean")));
            Assert.False(File.Exists(Path.Combine(this._Skins, "Ocean.zip")));
            // Entries are named relative to the skin folder, so the script sits at the root of the
            // archive as Dark_Blue.js.
            using (var zip = System.IO.Compression.ZipFile.OpenRead(Path.Combine(this._Skins, "Dark_Blue.zip")))
                Assert.Contains(zip.Entries, e => e.FullName == "Dark_Blue.js");
        }

        [Fact]
        public void ScriptRoundTripKeepsOptionsAndPointsPicturesAtWorkingCopies()
        {
            ISkin skin = SkinFactory.GetNewSkin();
            skin.Name = "Dark_Blue";
            // The picture sits in the skin's working copy under its state name, while the
            // definition names another path.
            File.Copy(this.Picture(), skin.TempDirectory + "RadioOver.png");
            skin.Single.Image.Over = true;
            skin.Single.Image.DefinitionOver = "/elsewhere/pick.png";
            skin.Multiple.Style.Press = true;
            skin.Multiple.Style.DefinitionPress = "border: 1px \"solid\";";
            Assert.True(skin.Save());

            ISkin read = SkinFactory.GetSkin("Dark_Blue");
            Assert.True(read.Single.Image.Over);
            // Reading points the picture at the working copy of the re-read skin, which exists;
            // states left unset read back as empty text.
            Assert.Equal(read.TempDirectory + "RadioOver.png", read.Single.Image.DefinitionOver);
            Assert.True(File.Exists(read.Single.Image.DefinitionOver));
            Assert.Equal("", read.Single.Image.DefinitionOn);
            Assert.True(read.Multiple.Style.Press);
            // The quotes in the style survive being written to the script and read back.
            Assert.Equal("border: 1px \"solid\";", read.Multiple.Style.DefinitionPress);
            Assert.Equal("Style", read.Multiple.Style.Name);
        }

        [Fact]
        public void ClosingRemovesOnlyTemporarySkins()
        {
            this.SavedSkin("Dark_Blue");
            // A folder with the tmp_ prefix that is not a skin must survive closing the editor.
            Directory.CreateDirectory(Path.Combine(this._Skins, "tmp_notaskin"));

            // Closing a form that was opened with Show also disposes it, so no using block is
            // needed.
            this.EditorOn("Dark Blue").Close();

            Assert.Equal(new[] { "Dark_Blue", "tmp_notaskin" },
                         Directory.GetDirectories(this._Skins).Select(Path.GetFileName).OrderBy(d => d).ToArray());
        }

        [Fact]
        public void SettingsRefuseAMissingPathAndSaveTheRest()
        {
            SettingsController controller = new SettingsController();
            Exception reported = null;
            controller.OnException += ex => reported = ex;
            controller.InitializeSettings();

            // A missing folder is refused: the exception arrives through OnException and
            // ScriptsPath keeps the constructor's value. The other two settings still change, and
            // Save stores them.
            controller.ScriptsPath = Path.Combine(this._Scripts, "missing");
            controller.UseSameItemClasses = true;
            controller.BackupSkinBeforeDeletion = false;

            Assert.NotNull(reported);
            Assert.Equal(this._Scripts, controller.ScriptsPath);
            Assert.True(controller.Save());
            Assert.True(Settings.GetInstance().IsSameCssClasses);
            Assert.False(Settings.GetInstance().IsBackupSkinBeforeDeletion);
        }

        [Fact]
        public void ClassEditorReadsEachDeclarationByItsOwnName()
        {
            ClassEditorController controller = new ClassEditorController();
            // background-color comes before color, so reading Blue shows that color is matched by
            // its own name and not inside background-color.
            controller.InitializeProperties("background-color: #FF0000;\r\ncolor: Blue;\r\nfont-size: 14px;\r\nfont-weight: bold;\r\ncursor: pointer;\r\ndirection: rtl;\r\n");

            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), controller.BackColor.ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), controller.ForeColor.ToArgb());
            Assert.Equal(14f, controller.Font.Size);
            Assert.Equal(GraphicsUnit.Pixel, controller.Font.Unit);
            Assert.True(controller.Font.Bold);
            Assert.Equal(ClassEditorController.CSSCusors.Pointer, controller.Cursor);
            Assert.Equal(RightToLeft.Yes, controller.RightToLeft);

            // A fraction, as the Font setter writes it, is read back whole; a keyword keeps the size.
            controller.InitializeProperties("font-size: 10.5px;\r\n");
            Assert.Equal(10.5f, controller.Font.Size);
            Assert.Equal(GraphicsUnit.Pixel, controller.Font.Unit);
            controller.InitializeProperties("font-size: medium;\r\n");
            Assert.Equal(10.5f, controller.Font.Size);
        }

        [Fact]
        public void ClassEditorWritesReplacesAndRemovesDeclarations()
        {
            using (frmClassEditor form = new frmClassEditor("background-color: White;\r\ncolor: Black;\r\n"))
            {
                ClassEditorController controller = (ClassEditorController)Find<PropertyGrid>(form, "propertyGrid").SelectedObject;

                controller.ForeColor = Color.Red;
                controller.Cursor = ClassEditorController.CSSCusors.Wait;
                controller.Font = new Font(controller.Font, FontStyle.Underline | FontStyle.Strikeout);
                // color is replaced in place, while cursor and text-decoration are new and
                // appended in the order they were set; underline with strikeout is written as
                // line-through underline.
                Assert.Equal("background-color: White;\r\ncolor: Red;\r\ncursor: wait;\r\ntext-decoration: line-through underline;\r\n", form.GetCSSCode());

                // Setting None removes the cursor declaration, line break included.
                controller.Cursor = ClassEditorController.CSSCusors.None;
                Assert.Equal("background-color: White;\r\ncolor: Red;\r\ntext-decoration: line-through underline;\r\n", form.GetCSSCode());
            }
        }
    }
}
