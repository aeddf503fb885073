namespace QuareTix.Diwa
{
    partial class PageHeizenView
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageHeizenView));
            this.GRP_Speicher = new System.Windows.Forms.GroupBox();
            this.CHK_AnfangsDurchgeladen = new System.Windows.Forms.CheckBox();
            this.LBL_Unit_Kaltwassertemperatur = new System.Windows.Forms.Label();
            this.TXT_KaltwassertemperaturSpeicher = new System.Windows.Forms.TextBox();
            this.LBL_Kaltwassertemperatur = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.TXT_Speichertemperatur = new System.Windows.Forms.TextBox();
            this.LBL_Speichertemperatur = new System.Windows.Forms.Label();
            this.GRP_Berechnungsmodus = new System.Windows.Forms.GroupBox();
            this.BT_SetzeGesamtbevorratung = new System.Windows.Forms.Button();
            this.CHK_VolumenFix = new System.Windows.Forms.CheckBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.TXT_VolumenVorgabe = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.TXT_LeistungVorgabe = new System.Windows.Forms.TextBox();
            this.CHK_LeistungFix = new System.Windows.Forms.CheckBox();
            this.LBL_Uebertragungsleistung = new System.Windows.Forms.Label();
            this.GRP_Waermeerzeuger = new System.Windows.Forms.GroupBox();
            this.label16 = new System.Windows.Forms.Label();
            this.TXT_Heizwassertemperatur = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.TXT_VerzoegerungWaermeerzeuger = new System.Windows.Forms.TextBox();
            this.LBL_VerzoegerungWaermeerzeuger = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.TXT_VerzoegerungSpeicher = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.GRP_Gesamtbevorratung = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.TXT_GesBV_Leistung = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.TXT_GesBV_Wiederaufheizzeit = new System.Windows.Forms.TextBox();
            this.RB_GesBV_Leistung = new System.Windows.Forms.RadioButton();
            this.RB_GesBV_Aufheizzeit = new System.Windows.Forms.RadioButton();
            this.LBL_AchtungDatenGeaendert = new System.Windows.Forms.Label();
            this.BT_StartCalculation = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.GRP_Frischwasserstation = new System.Windows.Forms.GroupBox();
            this.label20 = new System.Windows.Forms.Label();
            this.TXT_Friwa_Austrittstemperatur = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.TXT_Friwa_Ruecklauftemperatur = new System.Windows.Forms.TextBox();
            this.label23 = new System.Windows.Forms.Label();
            this.GRP_Zirkulation = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.TXT_ZirkRohrlaenge = new System.Windows.Forms.TextBox();
            this.TXT_ZirkSpezVerluste = new System.Windows.Forms.TextBox();
            this.PNL_KeineZirkulation = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.ICON_Gesamtbevorratung = new System.Windows.Forms.ErrorProvider(this.components);
            this.label13 = new System.Windows.Forms.Label();
            this.TXT_Friwa_Kaltwassertemperatur = new System.Windows.Forms.TextBox();
            this.label24 = new System.Windows.Forms.Label();
            this.GRP_Speicher.SuspendLayout();
            this.GRP_Berechnungsmodus.SuspendLayout();
            this.GRP_Waermeerzeuger.SuspendLayout();
            this.GRP_Gesamtbevorratung.SuspendLayout();
            this.GRP_Frischwasserstation.SuspendLayout();
            this.GRP_Zirkulation.SuspendLayout();
            this.PNL_KeineZirkulation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ICON_Gesamtbevorratung)).BeginInit();
            this.SuspendLayout();
            // 
            // GRP_Speicher
            // 
            this.GRP_Speicher.Controls.Add(this.CHK_AnfangsDurchgeladen);
            this.GRP_Speicher.Controls.Add(this.LBL_Unit_Kaltwassertemperatur);
            this.GRP_Speicher.Controls.Add(this.TXT_KaltwassertemperaturSpeicher);
            this.GRP_Speicher.Controls.Add(this.LBL_Kaltwassertemperatur);
            this.GRP_Speicher.Controls.Add(this.label2);
            this.GRP_Speicher.Controls.Add(this.TXT_Speichertemperatur);
            this.GRP_Speicher.Controls.Add(this.LBL_Speichertemperatur);
            resources.ApplyResources(this.GRP_Speicher, "GRP_Speicher");
            this.GRP_Speicher.Name = "GRP_Speicher";
            this.GRP_Speicher.TabStop = false;
            // 
            // CHK_AnfangsDurchgeladen
            // 
            resources.ApplyResources(this.CHK_AnfangsDurchgeladen, "CHK_AnfangsDurchgeladen");
            this.CHK_AnfangsDurchgeladen.Name = "CHK_AnfangsDurchgeladen";
            this.CHK_AnfangsDurchgeladen.UseVisualStyleBackColor = true;
            this.CHK_AnfangsDurchgeladen.CheckedChanged += new System.EventHandler(this.CHK_AnfangsDurchgeladen_CheckedChanged);
            // 
            // LBL_Unit_Kaltwassertemperatur
            // 
            resources.ApplyResources(this.LBL_Unit_Kaltwassertemperatur, "LBL_Unit_Kaltwassertemperatur");
            this.LBL_Unit_Kaltwassertemperatur.Name = "LBL_Unit_Kaltwassertemperatur";
            // 
            // TXT_KaltwassertemperaturSpeicher
            // 
            resources.ApplyResources(this.TXT_KaltwassertemperaturSpeicher, "TXT_KaltwassertemperaturSpeicher");
            this.TXT_KaltwassertemperaturSpeicher.Name = "TXT_KaltwassertemperaturSpeicher";
            this.TXT_KaltwassertemperaturSpeicher.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_KaltwassertemperaturSpeicher.Leave += new System.EventHandler(this.EditLeave);
            // 
            // LBL_Kaltwassertemperatur
            // 
            resources.ApplyResources(this.LBL_Kaltwassertemperatur, "LBL_Kaltwassertemperatur");
            this.LBL_Kaltwassertemperatur.Name = "LBL_Kaltwassertemperatur";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // TXT_Speichertemperatur
            // 
            resources.ApplyResources(this.TXT_Speichertemperatur, "TXT_Speichertemperatur");
            this.TXT_Speichertemperatur.Name = "TXT_Speichertemperatur";
            this.TXT_Speichertemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_Speichertemperatur.Leave += new System.EventHandler(this.EditLeave);
            // 
            // LBL_Speichertemperatur
            // 
            resources.ApplyResources(this.LBL_Speichertemperatur, "LBL_Speichertemperatur");
            this.LBL_Speichertemperatur.Name = "LBL_Speichertemperatur";
            // 
            // GRP_Berechnungsmodus
            // 
            this.GRP_Berechnungsmodus.Controls.Add(this.BT_SetzeGesamtbevorratung);
            this.GRP_Berechnungsmodus.Controls.Add(this.CHK_VolumenFix);
            this.GRP_Berechnungsmodus.Controls.Add(this.label12);
            this.GRP_Berechnungsmodus.Controls.Add(this.label11);
            this.GRP_Berechnungsmodus.Controls.Add(this.TXT_VolumenVorgabe);
            this.GRP_Berechnungsmodus.Controls.Add(this.label10);
            this.GRP_Berechnungsmodus.Controls.Add(this.TXT_LeistungVorgabe);
            this.GRP_Berechnungsmodus.Controls.Add(this.CHK_LeistungFix);
            this.GRP_Berechnungsmodus.Controls.Add(this.LBL_Uebertragungsleistung);
            resources.ApplyResources(this.GRP_Berechnungsmodus, "GRP_Berechnungsmodus");
            this.GRP_Berechnungsmodus.Name = "GRP_Berechnungsmodus";
            this.GRP_Berechnungsmodus.TabStop = false;
            // 
            // BT_SetzeGesamtbevorratung
            // 
            resources.ApplyResources(this.BT_SetzeGesamtbevorratung, "BT_SetzeGesamtbevorratung");
            this.BT_SetzeGesamtbevorratung.Name = "BT_SetzeGesamtbevorratung";
            this.BT_SetzeGesamtbevorratung.UseVisualStyleBackColor = true;
            this.BT_SetzeGesamtbevorratung.Click += new System.EventHandler(this.BT_SetzeGesamtbevorratung_Click);
            // 
            // CHK_VolumenFix
            // 
            resources.ApplyResources(this.CHK_VolumenFix, "CHK_VolumenFix");
            this.CHK_VolumenFix.Name = "CHK_VolumenFix";
            this.CHK_VolumenFix.UseVisualStyleBackColor = true;
            this.CHK_VolumenFix.CheckedChanged += new System.EventHandler(this.CHK_LeistungVolumenFix_CheckedChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // TXT_VolumenVorgabe
            // 
            resources.ApplyResources(this.TXT_VolumenVorgabe, "TXT_VolumenVorgabe");
            this.TXT_VolumenVorgabe.Name = "TXT_VolumenVorgabe";
            this.TXT_VolumenVorgabe.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_VolumenVorgabe.Leave += new System.EventHandler(this.EditLeave);
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // TXT_LeistungVorgabe
            // 
            resources.ApplyResources(this.TXT_LeistungVorgabe, "TXT_LeistungVorgabe");
            this.TXT_LeistungVorgabe.Name = "TXT_LeistungVorgabe";
            this.TXT_LeistungVorgabe.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_LeistungVorgabe.Leave += new System.EventHandler(this.EditLeave);
            // 
            // CHK_LeistungFix
            // 
            resources.ApplyResources(this.CHK_LeistungFix, "CHK_LeistungFix");
            this.CHK_LeistungFix.Name = "CHK_LeistungFix";
            this.CHK_LeistungFix.UseVisualStyleBackColor = true;
            this.CHK_LeistungFix.CheckedChanged += new System.EventHandler(this.CHK_LeistungVolumenFix_CheckedChanged);
            // 
            // LBL_Uebertragungsleistung
            // 
            resources.ApplyResources(this.LBL_Uebertragungsleistung, "LBL_Uebertragungsleistung");
            this.LBL_Uebertragungsleistung.Name = "LBL_Uebertragungsleistung";
            // 
            // GRP_Waermeerzeuger
            // 
            this.GRP_Waermeerzeuger.Controls.Add(this.label16);
            this.GRP_Waermeerzeuger.Controls.Add(this.TXT_Heizwassertemperatur);
            this.GRP_Waermeerzeuger.Controls.Add(this.label17);
            this.GRP_Waermeerzeuger.Controls.Add(this.label9);
            this.GRP_Waermeerzeuger.Controls.Add(this.TXT_VerzoegerungWaermeerzeuger);
            this.GRP_Waermeerzeuger.Controls.Add(this.LBL_VerzoegerungWaermeerzeuger);
            this.GRP_Waermeerzeuger.Controls.Add(this.label14);
            this.GRP_Waermeerzeuger.Controls.Add(this.TXT_VerzoegerungSpeicher);
            this.GRP_Waermeerzeuger.Controls.Add(this.label15);
            resources.ApplyResources(this.GRP_Waermeerzeuger, "GRP_Waermeerzeuger");
            this.GRP_Waermeerzeuger.Name = "GRP_Waermeerzeuger";
            this.GRP_Waermeerzeuger.TabStop = false;
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // TXT_Heizwassertemperatur
            // 
            resources.ApplyResources(this.TXT_Heizwassertemperatur, "TXT_Heizwassertemperatur");
            this.TXT_Heizwassertemperatur.Name = "TXT_Heizwassertemperatur";
            this.TXT_Heizwassertemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_Heizwassertemperatur.Leave += new System.EventHandler(this.EditLeave);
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
            // TXT_VerzoegerungWaermeerzeuger
            // 
            resources.ApplyResources(this.TXT_VerzoegerungWaermeerzeuger, "TXT_VerzoegerungWaermeerzeuger");
            this.TXT_VerzoegerungWaermeerzeuger.Name = "TXT_VerzoegerungWaermeerzeuger";
            this.TXT_VerzoegerungWaermeerzeuger.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_VerzoegerungWaermeerzeuger.Leave += new System.EventHandler(this.EditLeave);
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
            // TXT_VerzoegerungSpeicher
            // 
            resources.ApplyResources(this.TXT_VerzoegerungSpeicher, "TXT_VerzoegerungSpeicher");
            this.TXT_VerzoegerungSpeicher.Name = "TXT_VerzoegerungSpeicher";
            this.TXT_VerzoegerungSpeicher.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_VerzoegerungSpeicher.Leave += new System.EventHandler(this.EditLeave);
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.label15.Name = "label15";
            // 
            // GRP_Gesamtbevorratung
            // 
            this.GRP_Gesamtbevorratung.Controls.Add(this.label19);
            this.GRP_Gesamtbevorratung.Controls.Add(this.TXT_GesBV_Leistung);
            this.GRP_Gesamtbevorratung.Controls.Add(this.label18);
            this.GRP_Gesamtbevorratung.Controls.Add(this.TXT_GesBV_Wiederaufheizzeit);
            this.GRP_Gesamtbevorratung.Controls.Add(this.RB_GesBV_Leistung);
            this.GRP_Gesamtbevorratung.Controls.Add(this.RB_GesBV_Aufheizzeit);
            resources.ApplyResources(this.GRP_Gesamtbevorratung, "GRP_Gesamtbevorratung");
            this.GRP_Gesamtbevorratung.Name = "GRP_Gesamtbevorratung";
            this.GRP_Gesamtbevorratung.TabStop = false;
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // TXT_GesBV_Leistung
            // 
            resources.ApplyResources(this.TXT_GesBV_Leistung, "TXT_GesBV_Leistung");
            this.TXT_GesBV_Leistung.Name = "TXT_GesBV_Leistung";
            this.TXT_GesBV_Leistung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_GesBV_Leistung.Leave += new System.EventHandler(this.EditLeave);
            // 
            // label18
            // 
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // TXT_GesBV_Wiederaufheizzeit
            // 
            resources.ApplyResources(this.TXT_GesBV_Wiederaufheizzeit, "TXT_GesBV_Wiederaufheizzeit");
            this.TXT_GesBV_Wiederaufheizzeit.Name = "TXT_GesBV_Wiederaufheizzeit";
            this.TXT_GesBV_Wiederaufheizzeit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_GesBV_Wiederaufheizzeit.Leave += new System.EventHandler(this.EditLeave);
            // 
            // RB_GesBV_Leistung
            // 
            resources.ApplyResources(this.RB_GesBV_Leistung, "RB_GesBV_Leistung");
            this.RB_GesBV_Leistung.Name = "RB_GesBV_Leistung";
            this.RB_GesBV_Leistung.TabStop = true;
            this.RB_GesBV_Leistung.UseVisualStyleBackColor = true;
            this.RB_GesBV_Leistung.CheckedChanged += new System.EventHandler(this.RB_GesBV_Aufheizzeit_CheckedChanged);
            // 
            // RB_GesBV_Aufheizzeit
            // 
            resources.ApplyResources(this.RB_GesBV_Aufheizzeit, "RB_GesBV_Aufheizzeit");
            this.RB_GesBV_Aufheizzeit.Name = "RB_GesBV_Aufheizzeit";
            this.RB_GesBV_Aufheizzeit.TabStop = true;
            this.RB_GesBV_Aufheizzeit.UseVisualStyleBackColor = true;
            this.RB_GesBV_Aufheizzeit.CheckedChanged += new System.EventHandler(this.RB_GesBV_Aufheizzeit_CheckedChanged);
            // 
            // LBL_AchtungDatenGeaendert
            // 
            resources.ApplyResources(this.LBL_AchtungDatenGeaendert, "LBL_AchtungDatenGeaendert");
            this.LBL_AchtungDatenGeaendert.Name = "LBL_AchtungDatenGeaendert";
            // 
            // BT_StartCalculation
            // 
            resources.ApplyResources(this.BT_StartCalculation, "BT_StartCalculation");
            this.BT_StartCalculation.Name = "BT_StartCalculation";
            this.BT_StartCalculation.UseVisualStyleBackColor = true;
            this.BT_StartCalculation.Click += new System.EventHandler(this.BT_StartCalculation_Click);
            // 
            // GRP_Frischwasserstation
            // 
            this.GRP_Frischwasserstation.Controls.Add(this.label13);
            this.GRP_Frischwasserstation.Controls.Add(this.TXT_Friwa_Kaltwassertemperatur);
            this.GRP_Frischwasserstation.Controls.Add(this.label24);
            this.GRP_Frischwasserstation.Controls.Add(this.label20);
            this.GRP_Frischwasserstation.Controls.Add(this.TXT_Friwa_Austrittstemperatur);
            this.GRP_Frischwasserstation.Controls.Add(this.label21);
            this.GRP_Frischwasserstation.Controls.Add(this.label22);
            this.GRP_Frischwasserstation.Controls.Add(this.TXT_Friwa_Ruecklauftemperatur);
            this.GRP_Frischwasserstation.Controls.Add(this.label23);
            resources.ApplyResources(this.GRP_Frischwasserstation, "GRP_Frischwasserstation");
            this.GRP_Frischwasserstation.Name = "GRP_Frischwasserstation";
            this.GRP_Frischwasserstation.TabStop = false;
            // 
            // label20
            // 
            resources.ApplyResources(this.label20, "label20");
            this.label20.Name = "label20";
            // 
            // TXT_Friwa_Austrittstemperatur
            // 
            resources.ApplyResources(this.TXT_Friwa_Austrittstemperatur, "TXT_Friwa_Austrittstemperatur");
            this.TXT_Friwa_Austrittstemperatur.Name = "TXT_Friwa_Austrittstemperatur";
            this.TXT_Friwa_Austrittstemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_Friwa_Austrittstemperatur.Leave += new System.EventHandler(this.EditLeave);
            // 
            // label21
            // 
            resources.ApplyResources(this.label21, "label21");
            this.label21.Name = "label21";
            // 
            // label22
            // 
            resources.ApplyResources(this.label22, "label22");
            this.label22.Name = "label22";
            // 
            // TXT_Friwa_Ruecklauftemperatur
            // 
            resources.ApplyResources(this.TXT_Friwa_Ruecklauftemperatur, "TXT_Friwa_Ruecklauftemperatur");
            this.TXT_Friwa_Ruecklauftemperatur.Name = "TXT_Friwa_Ruecklauftemperatur";
            this.TXT_Friwa_Ruecklauftemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_Friwa_Ruecklauftemperatur.Leave += new System.EventHandler(this.EditLeave);
            // 
            // label23
            // 
            resources.ApplyResources(this.label23, "label23");
            this.label23.Name = "label23";
            // 
            // GRP_Zirkulation
            // 
            this.GRP_Zirkulation.Controls.Add(this.label5);
            this.GRP_Zirkulation.Controls.Add(this.label6);
            this.GRP_Zirkulation.Controls.Add(this.label8);
            this.GRP_Zirkulation.Controls.Add(this.label7);
            this.GRP_Zirkulation.Controls.Add(this.TXT_ZirkRohrlaenge);
            this.GRP_Zirkulation.Controls.Add(this.TXT_ZirkSpezVerluste);
            this.GRP_Zirkulation.Controls.Add(this.PNL_KeineZirkulation);
            resources.ApplyResources(this.GRP_Zirkulation, "GRP_Zirkulation");
            this.GRP_Zirkulation.Name = "GRP_Zirkulation";
            this.GRP_Zirkulation.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // TXT_ZirkRohrlaenge
            // 
            resources.ApplyResources(this.TXT_ZirkRohrlaenge, "TXT_ZirkRohrlaenge");
            this.TXT_ZirkRohrlaenge.Name = "TXT_ZirkRohrlaenge";
            this.TXT_ZirkRohrlaenge.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_ZirkRohrlaenge.Leave += new System.EventHandler(this.EditLeave);
            // 
            // TXT_ZirkSpezVerluste
            // 
            resources.ApplyResources(this.TXT_ZirkSpezVerluste, "TXT_ZirkSpezVerluste");
            this.TXT_ZirkSpezVerluste.Name = "TXT_ZirkSpezVerluste";
            this.TXT_ZirkSpezVerluste.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
            this.TXT_ZirkSpezVerluste.Leave += new System.EventHandler(this.EditLeave);
            // 
            // PNL_KeineZirkulation
            // 
            this.PNL_KeineZirkulation.Controls.Add(this.label1);
            resources.ApplyResources(this.PNL_KeineZirkulation, "PNL_KeineZirkulation");
            this.PNL_KeineZirkulation.Name = "PNL_KeineZirkulation";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // ICON_Gesamtbevorratung
            // 
            this.ICON_Gesamtbevorratung.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.ICON_Gesamtbevorratung.ContainerControl = this;
            resources.ApplyResources(this.ICON_Gesamtbevorratung, "ICON_Gesamtbevorratung");
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // TXT_Friwa_Kaltwassertemperatur
            // 
            resources.ApplyResources(this.TXT_Friwa_Kaltwassertemperatur, "TXT_Friwa_Kaltwassertemperatur");
            this.TXT_Friwa_Kaltwassertemperatur.Name = "TXT_Friwa_Kaltwassertemperatur";
            // 
            // label24
            // 
            resources.ApplyResources(this.label24, "label24");
            this.label24.Name = "label24";
            // 
            // PageHeizenView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.GRP_Zirkulation);
            this.Controls.Add(this.GRP_Frischwasserstation);
            this.Controls.Add(this.BT_StartCalculation);
            this.Controls.Add(this.LBL_AchtungDatenGeaendert);
            this.Controls.Add(this.GRP_Gesamtbevorratung);
            this.Controls.Add(this.GRP_Waermeerzeuger);
            this.Controls.Add(this.GRP_Berechnungsmodus);
            this.Controls.Add(this.GRP_Speicher);
            this.Name = "PageHeizenView";
            this.GRP_Speicher.ResumeLayout(false);
            this.GRP_Speicher.PerformLayout();
            this.GRP_Berechnungsmodus.ResumeLayout(false);
            this.GRP_Berechnungsmodus.PerformLayout();
            this.GRP_Waermeerzeuger.ResumeLayout(false);
            this.GRP_Waermeerzeuger.PerformLayout();
            this.GRP_Gesamtbevorratung.ResumeLayout(false);
            this.GRP_Gesamtbevorratung.PerformLayout();
            this.GRP_Frischwasserstation.ResumeLayout(false);
            this.GRP_Frischwasserstation.PerformLayout();
            this.GRP_Zirkulation.ResumeLayout(false);
            this.GRP_Zirkulation.PerformLayout();
            this.PNL_KeineZirkulation.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ICON_Gesamtbevorratung)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox GRP_Speicher;
        private System.Windows.Forms.CheckBox CHK_AnfangsDurchgeladen;
        private System.Windows.Forms.Label LBL_Unit_Kaltwassertemperatur;
        private System.Windows.Forms.TextBox TXT_KaltwassertemperaturSpeicher;
        private System.Windows.Forms.Label LBL_Kaltwassertemperatur;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox TXT_Speichertemperatur;
        private System.Windows.Forms.Label LBL_Speichertemperatur;
        private System.Windows.Forms.GroupBox GRP_Berechnungsmodus;
        private System.Windows.Forms.CheckBox CHK_LeistungFix;
        private System.Windows.Forms.Label LBL_Uebertragungsleistung;
        private System.Windows.Forms.CheckBox CHK_VolumenFix;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox TXT_VolumenVorgabe;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox TXT_LeistungVorgabe;
        private System.Windows.Forms.GroupBox GRP_Waermeerzeuger;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox TXT_Heizwassertemperatur;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox TXT_VerzoegerungWaermeerzeuger;
        private System.Windows.Forms.Label LBL_VerzoegerungWaermeerzeuger;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox TXT_VerzoegerungSpeicher;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox GRP_Gesamtbevorratung;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox TXT_GesBV_Leistung;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox TXT_GesBV_Wiederaufheizzeit;
        private System.Windows.Forms.RadioButton RB_GesBV_Leistung;
        private System.Windows.Forms.RadioButton RB_GesBV_Aufheizzeit;
        private System.Windows.Forms.Label LBL_AchtungDatenGeaendert;
        private System.Windows.Forms.Button BT_StartCalculation;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.GroupBox GRP_Frischwasserstation;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.TextBox TXT_Friwa_Austrittstemperatur;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.TextBox TXT_Friwa_Ruecklauftemperatur;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.GroupBox GRP_Zirkulation;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox TXT_ZirkSpezVerluste;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox TXT_ZirkRohrlaenge;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel PNL_KeineZirkulation;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ErrorProvider ICON_Gesamtbevorratung;
        private System.Windows.Forms.Button BT_SetzeGesamtbevorratung;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox TXT_Friwa_Kaltwassertemperatur;
        private System.Windows.Forms.Label label24;
    }
}
