using System.Windows.Forms;

namespace DesignSkinEditor.Views
{
    partial class ucSkinItemOption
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
            this.lblOption = new System.Windows.Forms.Label();
            this.chkImg = new System.Windows.Forms.CheckBox();
            this.lnkImg = new System.Windows.Forms.LinkLabel();
            this.chkClass = new System.Windows.Forms.CheckBox();
            this.lnkClass = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblOption
            // 
            this.lblOption.AutoSize = true;
            this.lblOption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOption.Location = new System.Drawing.Point(3, 3);
            this.lblOption.Name = "lblOption";
            this.lblOption.Size = new System.Drawing.Size(25, 13);
            this.lblOption.TabIndex = 0;
            this.lblOption.Text = "ON";
            // 
            // chkImg
            // 
            this.chkImg.AutoSize = true;
            this.chkImg.Location = new System.Drawing.Point(78, 3);
            this.chkImg.Name = "chkImg";
            this.chkImg.Size = new System.Drawing.Size(15, 14);
            this.chkImg.TabIndex = 1;
            this.chkImg.UseVisualStyleBackColor = true;
            this.chkImg.CheckedChanged += new System.EventHandler(this.chkImg_CheckedChanged);
            // 
            // lnkImg
            // 
            this.lnkImg.AutoSize = true;
            this.lnkImg.Location = new System.Drawing.Point(99, 4);
            this.lnkImg.Name = "lnkImg";
            this.lnkImg.Size = new System.Drawing.Size(79, 13);
            this.lnkImg.TabIndex = 2;
            this.lnkImg.TabStop = true;
            this.lnkImg.Text = "select a picture";
            this.lnkImg.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkImg_LinkClicked);
            // 
            // chkClass
            // 
            this.chkClass.AutoSize = true;
            this.chkClass.Location = new System.Drawing.Point(207, 4);
            this.chkClass.Name = "chkClass";
            this.chkClass.Size = new System.Drawing.Size(15, 14);
            this.chkClass.TabIndex = 3;
            this.chkClass.UseVisualStyleBackColor = true;
            this.chkClass.CheckedChanged += new System.EventHandler(this.chkClass_CheckedChanged);
            // 
            // lnkClass
            // 
            this.lnkClass.AutoSize = true;
            this.lnkClass.Location = new System.Drawing.Point(228, 4);
            this.lnkClass.Name = "lnkClass";
            this.lnkClass.Size = new System.Drawing.Size(72, 13);
            this.lnkClass.TabIndex = 4;
            this.lnkClass.TabStop = true;
            this.lnkClass.Text = "edit CSS style";
            this.lnkClass.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkClass_LinkClicked);
            // 
            // ucSkinItemOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lnkClass);
            this.Controls.Add(this.chkClass);
            this.Controls.Add(this.lnkImg);
            this.Controls.Add(this.chkImg);
            this.Controls.Add(this.lblOption);
            this.Name = "ucSkinItemOption";
            this.Size = new System.Drawing.Size(304, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private Label lblOption;
        private CheckBox chkImg;
        private LinkLabel lnkImg;
        private CheckBox chkClass;
        private LinkLabel lnkClass;
        #endregion
    }
}
