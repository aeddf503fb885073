namespace QuareTix.Diwa
{
    internal partial class PageBerechnungsvarianteView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageBerechnungsvarianteView));
            this.PNL_Normalverteilung = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.CHK_NormalverteilungVereinfacht = new System.Windows.Forms.CheckBox();
            this.RB_NL_eingeben = new System.Windows.Forms.RadioButton();
            this.RB_NL_ermitteln = new System.Windows.Forms.RadioButton();
            this.BT_Normalverteilung = new System.Windows.Forms.Button();
            this.LBL_Normalverteilung = new System.Windows.Forms.Label();
            this.IMG_Normalverteilung = new System.Windows.Forms.PictureBox();
            this.PNL_KomplexeBedarfe = new System.Windows.Forms.Panel();
            this.BT_KomplexeBedarfe = new System.Windows.Forms.Button();
            this.LBL_KomplexeBedarfe = new System.Windows.Forms.Label();
            this.IMG_KomplexeBedarfe = new System.Windows.Forms.PictureBox();
            this.PNL_SerielleBedarfe = new System.Windows.Forms.Panel();
            this.BT_SerielleBedarfe = new System.Windows.Forms.Button();
            this.LBL_SerielleBedarfe = new System.Windows.Forms.Label();
            this.IMG_SerielleBedarfe = new System.Windows.Forms.PictureBox();
            this.PNL_Tagesprofile = new System.Windows.Forms.Panel();
            this.BT_Tagesprofile = new System.Windows.Forms.Button();
            this.LBL_Tagesprofile = new System.Windows.Forms.Label();
            this.IMG_Tagesprofile = new System.Windows.Forms.PictureBox();
            this.PNL_NormalverteilungAbweichend = new System.Windows.Forms.Panel();
            this.BT_NormalverteilungAbweichend = new System.Windows.Forms.Button();
            this.LBL_NormalverteilungAbweichend = new System.Windows.Forms.Label();
            this.IMG_NormalverteilungAbweichend = new System.Windows.Forms.PictureBox();
            this.LBL_WarnungNormalverteilung = new System.Windows.Forms.Label();
            this.PNL_Normalverteilung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Normalverteilung)).BeginInit();
            this.PNL_KomplexeBedarfe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_KomplexeBedarfe)).BeginInit();
            this.PNL_SerielleBedarfe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_SerielleBedarfe)).BeginInit();
            this.PNL_Tagesprofile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Tagesprofile)).BeginInit();
            this.PNL_NormalverteilungAbweichend.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_NormalverteilungAbweichend)).BeginInit();
            this.SuspendLayout();
            // 
            // PNL_Normalverteilung
            // 
            this.PNL_Normalverteilung.Controls.Add(this.label1);
            this.PNL_Normalverteilung.Controls.Add(this.CHK_NormalverteilungVereinfacht);
            this.PNL_Normalverteilung.Controls.Add(this.RB_NL_eingeben);
            this.PNL_Normalverteilung.Controls.Add(this.RB_NL_ermitteln);
            this.PNL_Normalverteilung.Controls.Add(this.BT_Normalverteilung);
            this.PNL_Normalverteilung.Controls.Add(this.LBL_Normalverteilung);
            this.PNL_Normalverteilung.Controls.Add(this.IMG_Normalverteilung);
            resources.ApplyResources(this.PNL_Normalverteilung, "PNL_Normalverteilung");
            this.PNL_Normalverteilung.Name = "PNL_Normalverteilung";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // CHK_NormalverteilungVereinfacht
            // 
            resources.ApplyResources(this.CHK_NormalverteilungVereinfacht, "CHK_NormalverteilungVereinfacht");
            this.CHK_NormalverteilungVereinfacht.Name = "CHK_NormalverteilungVereinfacht";
            this.CHK_NormalverteilungVereinfacht.UseVisualStyleBackColor = true;
            // 
            // RB_NL_eingeben
            // 
            resources.ApplyResources(this.RB_NL_eingeben, "RB_NL_eingeben");
            this.RB_NL_eingeben.Name = "RB_NL_eingeben";
            this.RB_NL_eingeben.TabStop = true;
            this.RB_NL_eingeben.UseVisualStyleBackColor = true;
            // 
            // RB_NL_ermitteln
            // 
            resources.ApplyResources(this.RB_NL_ermitteln, "RB_NL_ermitteln");
            this.RB_NL_ermitteln.Name = "RB_NL_ermitteln";
            this.RB_NL_ermitteln.TabStop = true;
            this.RB_NL_ermitteln.UseVisualStyleBackColor = true;
            // 
            // BT_Normalverteilung
            // 
            resources.ApplyResources(this.BT_Normalverteilung, "BT_Normalverteilung");
            this.BT_Normalverteilung.Name = "BT_Normalverteilung";
            this.BT_Normalverteilung.UseVisualStyleBackColor = true;
            this.BT_Normalverteilung.Click += new System.EventHandler(this.BT_Normalverteilung_Click);
            // 
            // LBL_Normalverteilung
            // 
            resources.ApplyResources(this.LBL_Normalverteilung, "LBL_Normalverteilung");
            this.LBL_Normalverteilung.Name = "LBL_Normalverteilung";
            // 
            // IMG_Normalverteilung
            // 
            resources.ApplyResources(this.IMG_Normalverteilung, "IMG_Normalverteilung");
            this.IMG_Normalverteilung.Name = "IMG_Normalverteilung";
            this.IMG_Normalverteilung.TabStop = false;
            // 
            // PNL_KomplexeBedarfe
            // 
            this.PNL_KomplexeBedarfe.Controls.Add(this.BT_KomplexeBedarfe);
            this.PNL_KomplexeBedarfe.Controls.Add(this.LBL_KomplexeBedarfe);
            this.PNL_KomplexeBedarfe.Controls.Add(this.IMG_KomplexeBedarfe);
            resources.ApplyResources(this.PNL_KomplexeBedarfe, "PNL_KomplexeBedarfe");
            this.PNL_KomplexeBedarfe.Name = "PNL_KomplexeBedarfe";
            // 
            // BT_KomplexeBedarfe
            // 
            resources.ApplyResources(this.BT_KomplexeBedarfe, "BT_KomplexeBedarfe");
            this.BT_KomplexeBedarfe.Name = "BT_KomplexeBedarfe";
            this.BT_KomplexeBedarfe.UseVisualStyleBackColor = true;
            this.BT_KomplexeBedarfe.Click += new System.EventHandler(this.BT_KomplexeBedarfe_Click);
            // 
            // LBL_KomplexeBedarfe
            // 
            resources.ApplyResources(this.LBL_KomplexeBedarfe, "LBL_KomplexeBedarfe");
            this.LBL_KomplexeBedarfe.Name = "LBL_KomplexeBedarfe";
            // 
            // IMG_KomplexeBedarfe
            // 
            resources.ApplyResources(this.IMG_KomplexeBedarfe, "IMG_KomplexeBedarfe");
            this.IMG_KomplexeBedarfe.Name = "IMG_KomplexeBedarfe";
            this.IMG_KomplexeBedarfe.TabStop = false;
            // 
            // PNL_SerielleBedarfe
            // 
            this.PNL_SerielleBedarfe.Controls.Add(this.BT_SerielleBedarfe);
            this.PNL_SerielleBedarfe.Controls.Add(this.LBL_SerielleBedarfe);
            this.PNL_SerielleBedarfe.Controls.Add(this.IMG_SerielleBedarfe);
            resources.ApplyResources(this.PNL_SerielleBedarfe, "PNL_SerielleBedarfe");
            this.PNL_SerielleBedarfe.Name = "PNL_SerielleBedarfe";
            // 
            // BT_SerielleBedarfe
            // 
            resources.ApplyResources(this.BT_SerielleBedarfe, "BT_SerielleBedarfe");
            this.BT_SerielleBedarfe.Name = "BT_SerielleBedarfe";
            this.BT_SerielleBedarfe.UseVisualStyleBackColor = true;
            this.BT_SerielleBedarfe.Click += new System.EventHandler(this.BT_SerielleBedarfe_Click);
            // 
            // LBL_SerielleBedarfe
            // 
            resources.ApplyResources(this.LBL_SerielleBedarfe, "LBL_SerielleBedarfe");
            this.LBL_SerielleBedarfe.Name = "LBL_SerielleBedarfe";
            // 
            // IMG_SerielleBedarfe
            // 
            resources.ApplyResources(this.IMG_SerielleBedarfe, "IMG_SerielleBedarfe");
            this.IMG_SerielleBedarfe.Name = "IMG_SerielleBedarfe";
            this.IMG_SerielleBedarfe.TabStop = false;
            // 
            // PNL_Tagesprofile
            // 
            this.PNL_Tagesprofile.Controls.Add(this.BT_Tagesprofile);
            this.PNL_Tagesprofile.Controls.Add(this.LBL_Tagesprofile);
            this.PNL_Tagesprofile.Controls.Add(this.IMG_Tagesprofile);
            resources.ApplyResources(this.PNL_Tagesprofile, "PNL_Tagesprofile");
            this.PNL_Tagesprofile.Name = "PNL_Tagesprofile";
            // 
            // BT_Tagesprofile
            // 
            resources.ApplyResources(this.BT_Tagesprofile, "BT_Tagesprofile");
            this.BT_Tagesprofile.Name = "BT_Tagesprofile";
            this.BT_Tagesprofile.UseVisualStyleBackColor = true;
            this.BT_Tagesprofile.Click += new System.EventHandler(this.BT_Tagesprofile_Click);
            // 
            // LBL_Tagesprofile
            // 
            resources.ApplyResources(this.LBL_Tagesprofile, "LBL_Tagesprofile");
            this.LBL_Tagesprofile.Name = "LBL_Tagesprofile";
            // 
            // IMG_Tagesprofile
            // 
            resources.ApplyResources(this.IMG_Tagesprofile, "IMG_Tagesprofile");
            this.IMG_Tagesprofile.Name = "IMG_Tagesprofile";
            this.IMG_Tagesprofile.TabStop = false;
            // 
            // PNL_NormalverteilungAbweichend
            // 
            this.PNL_NormalverteilungAbweichend.Controls.Add(this.BT_NormalverteilungAbweichend);
            this.PNL_NormalverteilungAbweichend.Controls.Add(this.LBL_NormalverteilungAbweichend);
            this.PNL_NormalverteilungAbweichend.Controls.Add(this.IMG_NormalverteilungAbweichend);
            resources.ApplyResources(this.PNL_NormalverteilungAbweichend, "PNL_NormalverteilungAbweichend");
            this.PNL_NormalverteilungAbweichend.Name = "PNL_NormalverteilungAbweichend";
            // 
            // BT_NormalverteilungAbweichend
            // 
            resources.ApplyResources(this.BT_NormalverteilungAbweichend, "BT_NormalverteilungAbweichend");
            this.BT_NormalverteilungAbweichend.Name = "BT_NormalverteilungAbweichend";
            this.BT_NormalverteilungAbweichend.UseVisualStyleBackColor = true;
            this.BT_NormalverteilungAbweichend.Click += new System.EventHandler(this.BT_NormalverteilungAbweichend_Click);
            // 
            // LBL_NormalverteilungAbweichend
            // 
            resources.ApplyResources(this.LBL_NormalverteilungAbweichend, "LBL_NormalverteilungAbweichend");
            this.LBL_NormalverteilungAbweichend.Name = "LBL_NormalverteilungAbweichend";
            // 
            // IMG_NormalverteilungAbweichend
            // 
            resources.ApplyResources(this.IMG_NormalverteilungAbweichend, "IMG_NormalverteilungAbweichend");
            this.IMG_NormalverteilungAbweichend.Name = "IMG_NormalverteilungAbweichend";
            this.IMG_NormalverteilungAbweichend.TabStop = false;
            // 
            // LBL_WarnungNormalverteilung
            // 
            resources.ApplyResources(this.LBL_WarnungNormalverteilung, "LBL_WarnungNormalverteilung");
            this.LBL_WarnungNormalverteilung.Name = "LBL_WarnungNormalverteilung";
            // 
            // PageBerechnungsvarianteView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LBL_WarnungNormalverteilung);
            this.Controls.Add(this.PNL_SerielleBedarfe);
            this.Controls.Add(this.PNL_Tagesprofile);
            this.Controls.Add(this.PNL_NormalverteilungAbweichend);
            this.Controls.Add(this.PNL_KomplexeBedarfe);
            this.Controls.Add(this.PNL_Normalverteilung);
            this.Name = "PageBerechnungsvarianteView";
            this.PNL_Normalverteilung.ResumeLayout(false);
            this.PNL_Normalverteilung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Normalverteilung)).EndInit();
            this.PNL_KomplexeBedarfe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IMG_KomplexeBedarfe)).EndInit();
            this.PNL_SerielleBedarfe.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IMG_SerielleBedarfe)).EndInit();
            this.PNL_Tagesprofile.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Tagesprofile)).EndInit();
            this.PNL_NormalverteilungAbweichend.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IMG_NormalverteilungAbweichend)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel PNL_Normalverteilung;
        private System.Windows.Forms.PictureBox IMG_Normalverteilung;
        private System.Windows.Forms.Button BT_Normalverteilung;
        private System.Windows.Forms.Label LBL_Normalverteilung;
        private System.Windows.Forms.Panel PNL_KomplexeBedarfe;
        private System.Windows.Forms.Button BT_KomplexeBedarfe;
        private System.Windows.Forms.Label LBL_KomplexeBedarfe;
        private System.Windows.Forms.PictureBox IMG_KomplexeBedarfe;
        private System.Windows.Forms.Panel PNL_SerielleBedarfe;
        private System.Windows.Forms.Button BT_SerielleBedarfe;
        private System.Windows.Forms.Label LBL_SerielleBedarfe;
        private System.Windows.Forms.PictureBox IMG_SerielleBedarfe;
        private System.Windows.Forms.Panel PNL_Tagesprofile;
        private System.Windows.Forms.Button BT_Tagesprofile;
        private System.Windows.Forms.Label LBL_Tagesprofile;
        private System.Windows.Forms.PictureBox IMG_Tagesprofile;
        private System.Windows.Forms.Panel PNL_NormalverteilungAbweichend;
        private System.Windows.Forms.Button BT_NormalverteilungAbweichend;
        private System.Windows.Forms.Label LBL_NormalverteilungAbweichend;
        private System.Windows.Forms.PictureBox IMG_NormalverteilungAbweichend;
        private System.Windows.Forms.RadioButton RB_NL_eingeben;
        private System.Windows.Forms.RadioButton RB_NL_ermitteln;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox CHK_NormalverteilungVereinfacht;
        private System.Windows.Forms.Label LBL_WarnungNormalverteilung;
    }
}
