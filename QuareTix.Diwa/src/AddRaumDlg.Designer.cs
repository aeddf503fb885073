namespace QuareTix.Diwa
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    using QuareTix.DiwaCalculations;

    partial class AddRaumDlg
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddRaumDlg));
            this.RB_Badezimmer = new System.Windows.Forms.RadioButton();
            this.RB_Gaestezimmer = new System.Windows.Forms.RadioButton();
            this.BT_Cancel = new System.Windows.Forms.Button();
            this.BT_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // RB_Badezimmer
            // 
            resources.ApplyResources(this.RB_Badezimmer, "RB_Badezimmer");
            this.RB_Badezimmer.Name = "RB_Badezimmer";
            this.RB_Badezimmer.TabStop = true;
            this.RB_Badezimmer.UseVisualStyleBackColor = true;
            // 
            // RB_Gaestezimmer
            // 
            resources.ApplyResources(this.RB_Gaestezimmer, "RB_Gaestezimmer");
            this.RB_Gaestezimmer.Name = "RB_Gaestezimmer";
            this.RB_Gaestezimmer.TabStop = true;
            this.RB_Gaestezimmer.UseVisualStyleBackColor = true;
            // 
            // BT_Cancel
            // 
            resources.ApplyResources(this.BT_Cancel, "BT_Cancel");
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
            // 
            // BT_OK
            // 
            resources.ApplyResources(this.BT_OK, "BT_OK");
            this.BT_OK.Name = "BT_OK";
            this.BT_OK.UseVisualStyleBackColor = true;
            this.BT_OK.Click += new System.EventHandler(this.BT_OK_Click);
            // 
            // AddRaumDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.RB_Gaestezimmer);
            this.Controls.Add(this.RB_Badezimmer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddRaumDlg";
            this.Load += new System.EventHandler(this.AddRaumDlg_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private RadioButton RB_Badezimmer;
        private RadioButton RB_Gaestezimmer;
        private Button BT_Cancel;
        private Button BT_OK;
    }
}
