using System.Windows.Forms;

namespace DesignSkinEditor.Views
{
    partial class ucSkinItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.ItemPress = new DesignSkinEditor.Views.ucSkinItemOption();
            this.ItemOver = new DesignSkinEditor.Views.ucSkinItemOption();
            this.ItemOff = new DesignSkinEditor.Views.ucSkinItemOption();
            this.ItemOn = new DesignSkinEditor.Views.ucSkinItemOption();
            this.SuspendLayout();
            // 
            // ItemPress
            // 
            this.ItemPress.ClassDefinition = "";
            this.ItemPress.ImagePath = "";
            this.ItemPress.Location = new System.Drawing.Point(4, 86);
            this.ItemPress.Name = "ItemPress";
            this.ItemPress.Size = new System.Drawing.Size(344, 21);
            this.ItemPress.TabIndex = 3;
            this.ItemPress.UseClass = false;
            this.ItemPress.UseImage = false;
            // 
            // ItemOver
            // 
            this.ItemOver.ClassDefinition = "";
            this.ItemOver.ImagePath = "";
            this.ItemOver.Location = new System.Drawing.Point(4, 59);
            this.ItemOver.Name = "ItemOver";
            this.ItemOver.Size = new System.Drawing.Size(344, 21);
            this.ItemOver.TabIndex = 2;
            this.ItemOver.UseClass = false;
            this.ItemOver.UseImage = false;
            // 
            // ItemOff
            // 
            this.ItemOff.ClassDefinition = "";
            this.ItemOff.ImagePath = "";
            this.ItemOff.Location = new System.Drawing.Point(4, 31);
            this.ItemOff.Name = "ItemOff";
            this.ItemOff.Size = new System.Drawing.Size(344, 21);
            this.ItemOff.TabIndex = 1;
            this.ItemOff.UseClass = false;
            this.ItemOff.UseImage = false;
            // 
            // ItemOn
            // 
            this.ItemOn.ClassDefinition = "";
            this.ItemOn.ImagePath = "";
            this.ItemOn.Location = new System.Drawing.Point(4, 4);
            this.ItemOn.Name = "ItemOn";
            this.ItemOn.Size = new System.Drawing.Size(344, 21);
            this.ItemOn.TabIndex = 0;
            this.ItemOn.UseClass = false;
            this.ItemOn.UseImage = false;
            // 
            // ucSkinItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ItemPress);
            this.Controls.Add(this.ItemOver);
            this.Controls.Add(this.ItemOff);
            this.Controls.Add(this.ItemOn);
            this.Name = "ucSkinItem";
            this.Size = new System.Drawing.Size(309, 110);
            this.ResumeLayout(false);

        }

        ucSkinItemOption ItemOn;
        ucSkinItemOption ItemOff;
        ucSkinItemOption ItemOver;
        ucSkinItemOption ItemPress;
        #endregion
    }
}
