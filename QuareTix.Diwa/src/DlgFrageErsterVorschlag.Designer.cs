namespace QuareTix.Diwa
{
    partial class DlgFrageErsterVorschlag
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgFrageErsterVorschlag));
            this.label1 = new System.Windows.Forms.Label();
            this.RB_Volumen = new System.Windows.Forms.RadioButton();
            this.RB_Leistung = new System.Windows.Forms.RadioButton();
            this.BT_Close = new System.Windows.Forms.Button();
            this.LBL_HinweisKonfiguration = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TXT_StartwertVolumen = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.TXT_StartwertLeistung = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.BT_ResetStartVolumen = new System.Windows.Forms.Button();
            this.BT_ResetStartLeistung = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // RB_Volumen
            // 
            resources.ApplyResources(this.RB_Volumen, "RB_Volumen");
            this.RB_Volumen.Name = "RB_Volumen";
            this.RB_Volumen.TabStop = true;
            this.RB_Volumen.UseVisualStyleBackColor = true;
            this.RB_Volumen.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // RB_Leistung
            // 
            resources.ApplyResources(this.RB_Leistung, "RB_Leistung");
            this.RB_Leistung.Name = "RB_Leistung";
            this.RB_Leistung.TabStop = true;
            this.RB_Leistung.UseVisualStyleBackColor = true;
            this.RB_Leistung.CheckedChanged += new System.EventHandler(this.RB_CheckedChanged);
            // 
            // BT_Close
            // 
            resources.ApplyResources(this.BT_Close, "BT_Close");
            this.BT_Close.Name = "BT_Close";
            this.BT_Close.UseVisualStyleBackColor = true;
            this.BT_Close.Click += new System.EventHandler(this.BT_Close_Click);
            // 
            // LBL_HinweisKonfiguration
            // 
            resources.ApplyResources(this.LBL_HinweisKonfiguration, "LBL_HinweisKonfiguration");
            this.LBL_HinweisKonfiguration.ForeColor = System.Drawing.Color.RoyalBlue;
            this.LBL_HinweisKonfiguration.Name = "LBL_HinweisKonfiguration";
            this.LBL_HinweisKonfiguration.Click += new System.EventHandler(this.LBL_HinweisKonfiguration_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // TXT_StartwertVolumen
            // 
            resources.ApplyResources(this.TXT_StartwertVolumen, "TXT_StartwertVolumen");
            this.TXT_StartwertVolumen.Name = "TXT_StartwertVolumen";
            this.TXT_StartwertVolumen.TextChanged += new System.EventHandler(this.TXT_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // TXT_StartwertLeistung
            // 
            resources.ApplyResources(this.TXT_StartwertLeistung, "TXT_StartwertLeistung");
            this.TXT_StartwertLeistung.Name = "TXT_StartwertLeistung";
            this.TXT_StartwertLeistung.TextChanged += new System.EventHandler(this.TXT_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // BT_ResetStartVolumen
            // 
            resources.ApplyResources(this.BT_ResetStartVolumen, "BT_ResetStartVolumen");
            this.BT_ResetStartVolumen.Name = "BT_ResetStartVolumen";
            this.BT_ResetStartVolumen.UseVisualStyleBackColor = true;
            this.BT_ResetStartVolumen.Click += new System.EventHandler(this.BT_ResetStartVolumen_Click);
            // 
            // BT_ResetStartLeistung
            // 
            resources.ApplyResources(this.BT_ResetStartLeistung, "BT_ResetStartLeistung");
            this.BT_ResetStartLeistung.Name = "BT_ResetStartLeistung";
            this.BT_ResetStartLeistung.UseVisualStyleBackColor = true;
            this.BT_ResetStartLeistung.Click += new System.EventHandler(this.BT_ResetStartLeistung_Click);
            // 
            // DlgFrageErsterVorschlag
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.BT_ResetStartLeistung);
            this.Controls.Add(this.BT_ResetStartVolumen);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.TXT_StartwertLeistung);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.TXT_StartwertVolumen);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.LBL_HinweisKonfiguration);
            this.Controls.Add(this.BT_Close);
            this.Controls.Add(this.RB_Leistung);
            this.Controls.Add(this.RB_Volumen);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgFrageErsterVorschlag";
            this.Load += new System.EventHandler(this.DlgFrageErsterVorschlag_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton RB_Volumen;
        private System.Windows.Forms.RadioButton RB_Leistung;
        private System.Windows.Forms.Button BT_Close;
        private System.Windows.Forms.Label LBL_HinweisKonfiguration;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TXT_StartwertVolumen;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox TXT_StartwertLeistung;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button BT_ResetStartVolumen;
        private System.Windows.Forms.Button BT_ResetStartLeistung;
    }
}
