#pragma warning disable CS1591
namespace QuareTix.Diwa {
	partial class PageSystemtypView {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows.Forms Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageSystemtypView));
			this.GRP_Systemtyp = new System.Windows.Forms.GroupBox();
			this.RB_Speicherladesystem = new System.Windows.Forms.RadioButton();
			this.RB_Frischwasserstation = new System.Windows.Forms.RadioButton();
			this.RB_Speichersystem = new System.Windows.Forms.RadioButton();
			this.GRP_Vorwaermstufe = new System.Windows.Forms.GroupBox();
			this.RB_Vorwaermung_1Speicher = new System.Windows.Forms.RadioButton();
			this.RB_Vorwaermung_2Speicher = new System.Windows.Forms.RadioButton();
			this.RB_Vorwaermung_Keine = new System.Windows.Forms.RadioButton();
			this.GRP_DatenVorwaermung = new System.Windows.Forms.GroupBox();
			this.PIC_Beladungsleistung = new System.Windows.Forms.PictureBox();
			this.label2 = new System.Windows.Forms.Label();
			this.TXT_Vorwaermstufe_Volumen = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.TXT_Vorwaermstufe_Leistung = new System.Windows.Forms.TextBox();
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.TXT_Vorwaermung_Temperatur = new System.Windows.Forms.TextBox();
			this.LBL_Vorwaermstufe_Temperatur = new System.Windows.Forms.Label();
			this.label16 = new System.Windows.Forms.Label();
			this.TXT_Vorwaermung_Heizwassertemperatur = new System.Windows.Forms.TextBox();
			this.label17 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.TXT_Vorwaermung_VerzoegerungWaermeerzeuger = new System.Windows.Forms.TextBox();
			this.LBL_VerzoegerungWaermeerzeuger = new System.Windows.Forms.Label();
			this.label14 = new System.Windows.Forms.Label();
			this.TXT_Vorwaermung_VerzoegerungSpeicher = new System.Windows.Forms.TextBox();
			this.label15 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.TXT_Vorwaermung_MaxLeistung = new System.Windows.Forms.TextBox();
			this.LBL_GrundKeineVorwaermung = new System.Windows.Forms.Label();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.CHK_Vorwaermung_AnfangsDurchgeladen = new System.Windows.Forms.CheckBox();
			this.GRP_Systemtyp.SuspendLayout();
			this.GRP_Vorwaermstufe.SuspendLayout();
			this.GRP_DatenVorwaermung.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.PIC_Beladungsleistung)).BeginInit();
			this.SuspendLayout();
			// 
			// GRP_Systemtyp
			// 
			this.GRP_Systemtyp.Controls.Add(this.RB_Speicherladesystem);
			this.GRP_Systemtyp.Controls.Add(this.RB_Frischwasserstation);
			this.GRP_Systemtyp.Controls.Add(this.RB_Speichersystem);
			resources.ApplyResources(this.GRP_Systemtyp, "GRP_Systemtyp");
			this.GRP_Systemtyp.Name = "GRP_Systemtyp";
			this.GRP_Systemtyp.TabStop = false;
			// 
			// RB_Speicherladesystem
			// 
			resources.ApplyResources(this.RB_Speicherladesystem, "RB_Speicherladesystem");
			this.RB_Speicherladesystem.Name = "RB_Speicherladesystem";
			this.RB_Speicherladesystem.TabStop = true;
			this.RB_Speicherladesystem.UseVisualStyleBackColor = true;
			this.RB_Speicherladesystem.CheckedChanged += new System.EventHandler(this.RB_Speichersystem_CheckedChanged);
			// 
			// RB_Frischwasserstation
			// 
			resources.ApplyResources(this.RB_Frischwasserstation, "RB_Frischwasserstation");
			this.RB_Frischwasserstation.Name = "RB_Frischwasserstation";
			this.RB_Frischwasserstation.TabStop = true;
			this.RB_Frischwasserstation.UseVisualStyleBackColor = true;
			this.RB_Frischwasserstation.CheckedChanged += new System.EventHandler(this.RB_Speichersystem_CheckedChanged);
			// 
			// RB_Speichersystem
			// 
			resources.ApplyResources(this.RB_Speichersystem, "RB_Speichersystem");
			this.RB_Speichersystem.Name = "RB_Speichersystem";
			this.RB_Speichersystem.TabStop = true;
			this.RB_Speichersystem.UseVisualStyleBackColor = true;
			this.RB_Speichersystem.CheckedChanged += new System.EventHandler(this.RB_Speichersystem_CheckedChanged);
			// 
			// GRP_Vorwaermstufe
			// 
			this.GRP_Vorwaermstufe.Controls.Add(this.RB_Vorwaermung_1Speicher);
			this.GRP_Vorwaermstufe.Controls.Add(this.RB_Vorwaermung_2Speicher);
			this.GRP_Vorwaermstufe.Controls.Add(this.RB_Vorwaermung_Keine);
			resources.ApplyResources(this.GRP_Vorwaermstufe, "GRP_Vorwaermstufe");
			this.GRP_Vorwaermstufe.Name = "GRP_Vorwaermstufe";
			this.GRP_Vorwaermstufe.TabStop = false;
			// 
			// RB_Vorwaermung_1Speicher
			// 
			resources.ApplyResources(this.RB_Vorwaermung_1Speicher, "RB_Vorwaermung_1Speicher");
			this.RB_Vorwaermung_1Speicher.Name = "RB_Vorwaermung_1Speicher";
			this.RB_Vorwaermung_1Speicher.TabStop = true;
			this.RB_Vorwaermung_1Speicher.UseVisualStyleBackColor = true;
			this.RB_Vorwaermung_1Speicher.Click += new System.EventHandler(this.RB_Vorwaermung_Click);
			// 
			// RB_Vorwaermung_2Speicher
			// 
			resources.ApplyResources(this.RB_Vorwaermung_2Speicher, "RB_Vorwaermung_2Speicher");
			this.RB_Vorwaermung_2Speicher.Name = "RB_Vorwaermung_2Speicher";
			this.RB_Vorwaermung_2Speicher.TabStop = true;
			this.RB_Vorwaermung_2Speicher.UseVisualStyleBackColor = true;
			this.RB_Vorwaermung_2Speicher.Click += new System.EventHandler(this.RB_Vorwaermung_Click);
			// 
			// RB_Vorwaermung_Keine
			// 
			resources.ApplyResources(this.RB_Vorwaermung_Keine, "RB_Vorwaermung_Keine");
			this.RB_Vorwaermung_Keine.Name = "RB_Vorwaermung_Keine";
			this.RB_Vorwaermung_Keine.TabStop = true;
			this.RB_Vorwaermung_Keine.UseVisualStyleBackColor = true;
			this.RB_Vorwaermung_Keine.Click += new System.EventHandler(this.RB_Vorwaermung_Click);
			// 
			// GRP_DatenVorwaermung
			// 
			this.GRP_DatenVorwaermung.Controls.Add(this.CHK_Vorwaermung_AnfangsDurchgeladen);
			this.GRP_DatenVorwaermung.Controls.Add(this.PIC_Beladungsleistung);
			this.GRP_DatenVorwaermung.Controls.Add(this.label1);
			this.GRP_DatenVorwaermung.Controls.Add(this.TXT_Vorwaermung_MaxLeistung);
			this.GRP_DatenVorwaermung.Controls.Add(this.label16);
			this.GRP_DatenVorwaermung.Controls.Add(this.TXT_Vorwaermung_Heizwassertemperatur);
			this.GRP_DatenVorwaermung.Controls.Add(this.label17);
			this.GRP_DatenVorwaermung.Controls.Add(this.label9);
			this.GRP_DatenVorwaermung.Controls.Add(this.TXT_Vorwaermung_VerzoegerungWaermeerzeuger);
			this.GRP_DatenVorwaermung.Controls.Add(this.LBL_VerzoegerungWaermeerzeuger);
			this.GRP_DatenVorwaermung.Controls.Add(this.label14);
			this.GRP_DatenVorwaermung.Controls.Add(this.TXT_Vorwaermung_VerzoegerungSpeicher);
			this.GRP_DatenVorwaermung.Controls.Add(this.label15);
			this.GRP_DatenVorwaermung.Controls.Add(this.label10);
			this.GRP_DatenVorwaermung.Controls.Add(this.TXT_Vorwaermung_Temperatur);
			this.GRP_DatenVorwaermung.Controls.Add(this.LBL_Vorwaermstufe_Temperatur);
			this.GRP_DatenVorwaermung.Controls.Add(this.label4);
			this.GRP_DatenVorwaermung.Controls.Add(this.TXT_Vorwaermstufe_Leistung);
			this.GRP_DatenVorwaermung.Controls.Add(this.label11);
			this.GRP_DatenVorwaermung.Controls.Add(this.label3);
			this.GRP_DatenVorwaermung.Controls.Add(this.TXT_Vorwaermstufe_Volumen);
			this.GRP_DatenVorwaermung.Controls.Add(this.label2);
			resources.ApplyResources(this.GRP_DatenVorwaermung, "GRP_DatenVorwaermung");
			this.GRP_DatenVorwaermung.Name = "GRP_DatenVorwaermung";
			this.GRP_DatenVorwaermung.TabStop = false;
			// 
			// PIC_Beladungsleistung
			// 
			this.PIC_Beladungsleistung.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.PIC_Beladungsleistung, "PIC_Beladungsleistung");
			this.PIC_Beladungsleistung.Name = "PIC_Beladungsleistung";
			this.PIC_Beladungsleistung.TabStop = false;
			this.toolTip1.SetToolTip(this.PIC_Beladungsleistung, resources.GetString("PIC_Beladungsleistung.ToolTip"));
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// TXT_Vorwaermstufe_Volumen
			// 
			resources.ApplyResources(this.TXT_Vorwaermstufe_Volumen, "TXT_Vorwaermstufe_Volumen");
			this.TXT_Vorwaermstufe_Volumen.Name = "TXT_Vorwaermstufe_Volumen";
			this.TXT_Vorwaermstufe_Volumen.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
			this.TXT_Vorwaermstufe_Volumen.Leave += new System.EventHandler(this.EditLeave);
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
			// TXT_Vorwaermstufe_Leistung
			// 
			resources.ApplyResources(this.TXT_Vorwaermstufe_Leistung, "TXT_Vorwaermstufe_Leistung");
			this.TXT_Vorwaermstufe_Leistung.Name = "TXT_Vorwaermstufe_Leistung";
			this.TXT_Vorwaermstufe_Leistung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
			this.TXT_Vorwaermstufe_Leistung.Leave += new System.EventHandler(this.EditLeave);
			// 
			// label11
			// 
			resources.ApplyResources(this.label11, "label11");
			this.label11.Name = "label11";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.Name = "label10";
			// 
			// TXT_Vorwaermung_Temperatur
			// 
			resources.ApplyResources(this.TXT_Vorwaermung_Temperatur, "TXT_Vorwaermung_Temperatur");
			this.TXT_Vorwaermung_Temperatur.Name = "TXT_Vorwaermung_Temperatur";
			this.TXT_Vorwaermung_Temperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
			this.TXT_Vorwaermung_Temperatur.Leave += new System.EventHandler(this.EditLeave);
			// 
			// LBL_Vorwaermstufe_Temperatur
			// 
			resources.ApplyResources(this.LBL_Vorwaermstufe_Temperatur, "LBL_Vorwaermstufe_Temperatur");
			this.LBL_Vorwaermstufe_Temperatur.Name = "LBL_Vorwaermstufe_Temperatur";
			// 
			// label16
			// 
			resources.ApplyResources(this.label16, "label16");
			this.label16.Name = "label16";
			// 
			// TXT_Vorwaermung_Heizwassertemperatur
			// 
			resources.ApplyResources(this.TXT_Vorwaermung_Heizwassertemperatur, "TXT_Vorwaermung_Heizwassertemperatur");
			this.TXT_Vorwaermung_Heizwassertemperatur.Name = "TXT_Vorwaermung_Heizwassertemperatur";
			this.TXT_Vorwaermung_Heizwassertemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
			this.TXT_Vorwaermung_Heizwassertemperatur.Leave += new System.EventHandler(this.EditLeave);
			// 
			// label17
			// 
			resources.ApplyResources(this.label17, "label17");
			this.label17.Name = "label17";
			// 
			// label9
			// 
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			// 
			// TXT_Vorwaermung_VerzoegerungWaermeerzeuger
			// 
			resources.ApplyResources(this.TXT_Vorwaermung_VerzoegerungWaermeerzeuger, "TXT_Vorwaermung_VerzoegerungWaermeerzeuger");
			this.TXT_Vorwaermung_VerzoegerungWaermeerzeuger.Name = "TXT_Vorwaermung_VerzoegerungWaermeerzeuger";
			this.TXT_Vorwaermung_VerzoegerungWaermeerzeuger.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
			this.TXT_Vorwaermung_VerzoegerungWaermeerzeuger.Leave += new System.EventHandler(this.EditLeave);
			// 
			// LBL_VerzoegerungWaermeerzeuger
			// 
			resources.ApplyResources(this.LBL_VerzoegerungWaermeerzeuger, "LBL_VerzoegerungWaermeerzeuger");
			this.LBL_VerzoegerungWaermeerzeuger.Name = "LBL_VerzoegerungWaermeerzeuger";
			// 
			// label14
			// 
			resources.ApplyResources(this.label14, "label14");
			this.label14.Name = "label14";
			// 
			// TXT_Vorwaermung_VerzoegerungSpeicher
			// 
			resources.ApplyResources(this.TXT_Vorwaermung_VerzoegerungSpeicher, "TXT_Vorwaermung_VerzoegerungSpeicher");
			this.TXT_Vorwaermung_VerzoegerungSpeicher.Name = "TXT_Vorwaermung_VerzoegerungSpeicher";
			this.TXT_Vorwaermung_VerzoegerungSpeicher.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
			this.TXT_Vorwaermung_VerzoegerungSpeicher.Leave += new System.EventHandler(this.EditLeave);
			// 
			// label15
			// 
			resources.ApplyResources(this.label15, "label15");
			this.label15.Name = "label15";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// TXT_Vorwaermung_MaxLeistung
			// 
			resources.ApplyResources(this.TXT_Vorwaermung_MaxLeistung, "TXT_Vorwaermung_MaxLeistung");
			this.TXT_Vorwaermung_MaxLeistung.Name = "TXT_Vorwaermung_MaxLeistung";
			this.TXT_Vorwaermung_MaxLeistung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
			this.TXT_Vorwaermung_MaxLeistung.Leave += new System.EventHandler(this.EditLeave);
			// 
			// LBL_GrundKeineVorwaermung
			// 
			resources.ApplyResources(this.LBL_GrundKeineVorwaermung, "LBL_GrundKeineVorwaermung");
			this.LBL_GrundKeineVorwaermung.Name = "LBL_GrundKeineVorwaermung";
			// 
			// CHK_Vorwaermung_AnfangsDurchgeladen
			// 
			resources.ApplyResources(this.CHK_Vorwaermung_AnfangsDurchgeladen, "CHK_Vorwaermung_AnfangsDurchgeladen");
			this.CHK_Vorwaermung_AnfangsDurchgeladen.Name = "CHK_Vorwaermung_AnfangsDurchgeladen";
			this.CHK_Vorwaermung_AnfangsDurchgeladen.UseVisualStyleBackColor = true;
			// 
			// PageSystemtypView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.LBL_GrundKeineVorwaermung);
			this.Controls.Add(this.GRP_Vorwaermstufe);
			this.Controls.Add(this.GRP_Systemtyp);
			this.Controls.Add(this.GRP_DatenVorwaermung);
			this.Name = "PageSystemtypView";
			this.GRP_Systemtyp.ResumeLayout(false);
			this.GRP_Systemtyp.PerformLayout();
			this.GRP_Vorwaermstufe.ResumeLayout(false);
			this.GRP_Vorwaermstufe.PerformLayout();
			this.GRP_DatenVorwaermung.ResumeLayout(false);
			this.GRP_DatenVorwaermung.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.PIC_Beladungsleistung)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox GRP_Systemtyp;
		private System.Windows.Forms.RadioButton RB_Speicherladesystem;
		private System.Windows.Forms.RadioButton RB_Frischwasserstation;
		private System.Windows.Forms.RadioButton RB_Speichersystem;
		private System.Windows.Forms.GroupBox GRP_Vorwaermstufe;
		private System.Windows.Forms.RadioButton RB_Vorwaermung_1Speicher;
		private System.Windows.Forms.RadioButton RB_Vorwaermung_2Speicher;
		private System.Windows.Forms.RadioButton RB_Vorwaermung_Keine;
		private System.Windows.Forms.GroupBox GRP_DatenVorwaermung;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox TXT_Vorwaermstufe_Volumen;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TextBox TXT_Vorwaermstufe_Leistung;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.TextBox TXT_Vorwaermung_Temperatur;
		private System.Windows.Forms.Label LBL_Vorwaermstufe_Temperatur;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.TextBox TXT_Vorwaermung_Heizwassertemperatur;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.TextBox TXT_Vorwaermung_VerzoegerungWaermeerzeuger;
		private System.Windows.Forms.Label LBL_VerzoegerungWaermeerzeuger;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.TextBox TXT_Vorwaermung_VerzoegerungSpeicher;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.Label LBL_GrundKeineVorwaermung;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox TXT_Vorwaermung_MaxLeistung;
		private System.Windows.Forms.PictureBox PIC_Beladungsleistung;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.CheckBox CHK_Vorwaermung_AnfangsDurchgeladen;
	}
}
#pragma warning restore CS1591
