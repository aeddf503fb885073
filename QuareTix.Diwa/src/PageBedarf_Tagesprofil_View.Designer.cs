namespace QuareTix.Diwa
{
    partial class PageBedarf_Tagesprofil_View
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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageBedarf_Tagesprofil_View));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TXT_Zapftemperatur = new System.Windows.Forms.TextBox();
            this.BT_SelectProfil = new System.Windows.Forms.Button();
            this.LBL_GewaehltesZapfprofil = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.RB_Skalierung_Gesamtbedarf = new System.Windows.Forms.RadioButton();
            this.TXT_Skalierung_Gesamtbedarf = new System.Windows.Forms.TextBox();
            this.TXT_Skalierung_Faktor = new System.Windows.Forms.TextBox();
            this.RB_Skalierung_Faktor = new System.Windows.Forms.RadioButton();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.TXT_Zapftemperatur);
            this.groupBox1.Controls.Add(this.BT_SelectProfil);
            this.groupBox1.Controls.Add(this.LBL_GewaehltesZapfprofil);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // TXT_Zapftemperatur
            // 
            resources.ApplyResources(this.TXT_Zapftemperatur, "TXT_Zapftemperatur");
            this.TXT_Zapftemperatur.Name = "TXT_Zapftemperatur";
            this.TXT_Zapftemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_Zapftemperatur.Leave += new System.EventHandler(this.EditLeave);
            // 
            // BT_SelectProfil
            // 
            resources.ApplyResources(this.BT_SelectProfil, "BT_SelectProfil");
            this.BT_SelectProfil.Name = "BT_SelectProfil";
            this.BT_SelectProfil.UseVisualStyleBackColor = true;
            this.BT_SelectProfil.Click += new System.EventHandler(this.BT_SelectProfil_Click);
            // 
            // LBL_GewaehltesZapfprofil
            // 
            resources.ApplyResources(this.LBL_GewaehltesZapfprofil, "LBL_GewaehltesZapfprofil");
            this.LBL_GewaehltesZapfprofil.Name = "LBL_GewaehltesZapfprofil";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.RB_Skalierung_Gesamtbedarf);
            this.groupBox2.Controls.Add(this.TXT_Skalierung_Gesamtbedarf);
            this.groupBox2.Controls.Add(this.TXT_Skalierung_Faktor);
            this.groupBox2.Controls.Add(this.RB_Skalierung_Faktor);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // RB_Skalierung_Gesamtbedarf
            // 
            resources.ApplyResources(this.RB_Skalierung_Gesamtbedarf, "RB_Skalierung_Gesamtbedarf");
            this.RB_Skalierung_Gesamtbedarf.Name = "RB_Skalierung_Gesamtbedarf";
            this.RB_Skalierung_Gesamtbedarf.TabStop = true;
            this.RB_Skalierung_Gesamtbedarf.UseVisualStyleBackColor = true;
            this.RB_Skalierung_Gesamtbedarf.CheckedChanged += new System.EventHandler(this.RB_Skalierung_CheckChanged);
            // 
            // TXT_Skalierung_Gesamtbedarf
            // 
            resources.ApplyResources(this.TXT_Skalierung_Gesamtbedarf, "TXT_Skalierung_Gesamtbedarf");
            this.TXT_Skalierung_Gesamtbedarf.Name = "TXT_Skalierung_Gesamtbedarf";
            this.TXT_Skalierung_Gesamtbedarf.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_Skalierung_Gesamtbedarf.Leave += new System.EventHandler(this.EditLeave);
            // 
            // TXT_Skalierung_Faktor
            // 
            resources.ApplyResources(this.TXT_Skalierung_Faktor, "TXT_Skalierung_Faktor");
            this.TXT_Skalierung_Faktor.Name = "TXT_Skalierung_Faktor";
            this.TXT_Skalierung_Faktor.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_Skalierung_Faktor.Leave += new System.EventHandler(this.EditLeave);
            // 
            // RB_Skalierung_Faktor
            // 
            resources.ApplyResources(this.RB_Skalierung_Faktor, "RB_Skalierung_Faktor");
            this.RB_Skalierung_Faktor.Name = "RB_Skalierung_Faktor";
            this.RB_Skalierung_Faktor.TabStop = true;
            this.RB_Skalierung_Faktor.UseVisualStyleBackColor = true;
            this.RB_Skalierung_Faktor.CheckedChanged += new System.EventHandler(this.RB_Skalierung_CheckChanged);
            // 
            // PageBedarf_Tagesprofil_View
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Name = "PageBedarf_Tagesprofil_View";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TXT_Zapftemperatur;
        private System.Windows.Forms.Button BT_SelectProfil;
        private System.Windows.Forms.Label LBL_GewaehltesZapfprofil;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton RB_Skalierung_Gesamtbedarf;
        private System.Windows.Forms.TextBox TXT_Skalierung_Gesamtbedarf;
        private System.Windows.Forms.TextBox TXT_Skalierung_Faktor;
        private System.Windows.Forms.RadioButton RB_Skalierung_Faktor;
    }
}
