namespace QuareTix.Diwa {
   partial class PageProjektdatenView {
      private System.ComponentModel.IContainer components = null;

      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageProjektdatenView));
         this.tabControl1 = new System.Windows.Forms.TabControl();
         this.PAGE_Projektdaten2 = new System.Windows.Forms.TabPage();
         this.BT_RemoveImage = new System.Windows.Forms.Button();
         this.BT_LoadImage = new System.Windows.Forms.Button();
         this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
         this.label15 = new System.Windows.Forms.Label();
         this.label13 = new System.Windows.Forms.Label();
         this.TXT_Projektnummer = new System.Windows.Forms.TextBox();
         this.label10 = new System.Windows.Forms.Label();
         this.TXT_Projekttitel = new System.Windows.Forms.TextBox();
         this.label16 = new System.Windows.Forms.Label();
         this.TXT_ProjektKommentar = new System.Windows.Forms.TextBox();
         this.label11 = new System.Windows.Forms.Label();
         this.IMG_ProjektBild = new System.Windows.Forms.PictureBox();
         this.label25 = new System.Windows.Forms.Label();
         this.label12 = new System.Windows.Forms.Label();
         this.label14 = new System.Windows.Forms.Label();
         this.TXT_ProjektStrasseUndNr = new System.Windows.Forms.TextBox();
         this.TXT_ProjektPLZ = new System.Windows.Forms.TextBox();
         this.label17 = new System.Windows.Forms.Label();
         this.TXT_ProjektOrt = new System.Windows.Forms.TextBox();
         this.PAGE_Anwenderdaten = new System.Windows.Forms.TabPage();
         this.IMG_Anwenderdaten = new System.Windows.Forms.PictureBox();
         this.BT_AnwenderdatenRemoveImage = new System.Windows.Forms.Button();
         this.BT_AnwenderdatenLoadImage = new System.Windows.Forms.Button();
         this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
         this.label36 = new System.Windows.Forms.Label();
         this.label38 = new System.Windows.Forms.Label();
         this.label40 = new System.Windows.Forms.Label();
         this.TXT_Anwenderdaten_PLZ = new System.Windows.Forms.TextBox();
         this.TXT_AnwenderdatenName = new System.Windows.Forms.TextBox();
         this.TXT_AnwenderdatenTelefon = new System.Windows.Forms.TextBox();
         this.TXT_AnwenderdatenMail = new System.Windows.Forms.TextBox();
         this.TXT_AnwenderdatenStrasseNr = new System.Windows.Forms.TextBox();
         this.TXT_AnwenderdatenOrt = new System.Windows.Forms.TextBox();
         this.label41 = new System.Windows.Forms.Label();
         this.label44 = new System.Windows.Forms.Label();
         this.label43 = new System.Windows.Forms.Label();
         this.Page_Anlagenbetreiber = new System.Windows.Forms.TabPage();
         this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
         this.label27 = new System.Windows.Forms.Label();
         this.label30 = new System.Windows.Forms.Label();
         this.TXT_AnlagenbetreiberStrasse = new System.Windows.Forms.TextBox();
         this.TXT_AnlagenbetreiberName = new System.Windows.Forms.TextBox();
         this.TXT_AnlagenbetreiberAnsprechpartner = new System.Windows.Forms.TextBox();
         this.TXT_AnlagenbetreiberTelefon = new System.Windows.Forms.TextBox();
         this.TXT_AnlagenbetreiberMail = new System.Windows.Forms.TextBox();
         this.TXT_AnlagenbetreiberPLZ = new System.Windows.Forms.TextBox();
         this.TXT_AnlagenbetreiberOrt = new System.Windows.Forms.TextBox();
         this.label32 = new System.Windows.Forms.Label();
         this.label35 = new System.Windows.Forms.Label();
         this.label29 = new System.Windows.Forms.Label();
         this.label31 = new System.Windows.Forms.Label();
         this.label34 = new System.Windows.Forms.Label();
         this.PAGE_Fachunternehmen = new System.Windows.Forms.TabPage();
         this.CB_FachunternehmenAlsAnwender = new System.Windows.Forms.CheckBox();
         this.IMG_Fachunternehmen = new System.Windows.Forms.PictureBox();
         this.BT_FachunternehmenRemoveImage = new System.Windows.Forms.Button();
         this.BT_FachunternehmenLoadImage = new System.Windows.Forms.Button();
         this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
         this.TXT_FachunternehmenORT = new System.Windows.Forms.TextBox();
         this.label24 = new System.Windows.Forms.Label();
         this.label8 = new System.Windows.Forms.Label();
         this.label18 = new System.Windows.Forms.Label();
         this.label19 = new System.Windows.Forms.Label();
         this.label21 = new System.Windows.Forms.Label();
         this.TXT_FachunternehmenFirma = new System.Windows.Forms.TextBox();
         this.TXT_FachunternehmenKundennummer = new System.Windows.Forms.TextBox();
         this.TXT_FachunternehmenInteressentennummer = new System.Windows.Forms.TextBox();
         this.TXT_FachunternehmenAnsprechpartner = new System.Windows.Forms.TextBox();
         this.TXT_FachunternehmenMail = new System.Windows.Forms.TextBox();
         this.TXT_FachunternehmenStrasseNr = new System.Windows.Forms.TextBox();
         this.TXT_FachunternehmenPLZ = new System.Windows.Forms.TextBox();
         this.TXT_FachunternehmenTelefon = new System.Windows.Forms.TextBox();
         this.label23 = new System.Windows.Forms.Label();
         this.label26 = new System.Windows.Forms.Label();
         this.label20 = new System.Windows.Forms.Label();
         this.label22 = new System.Windows.Forms.Label();
         this.PAGE_Planer = new System.Windows.Forms.TabPage();
         this.CB_PlanerAlsAnwender = new System.Windows.Forms.CheckBox();
         this.IMG_Planer = new System.Windows.Forms.PictureBox();
         this.BT_PlanerRemoveImage = new System.Windows.Forms.Button();
         this.BT_PlanerLoadImage = new System.Windows.Forms.Button();
         this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
         this.label1 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.label5 = new System.Windows.Forms.Label();
         this.TXT_AnsprechpartnerFirma = new System.Windows.Forms.TextBox();
         this.TXT_AnsprechpartnerInteressentennummer = new System.Windows.Forms.TextBox();
         this.TXT_AnsprechpartnerAnsprechpartner = new System.Windows.Forms.TextBox();
         this.label9 = new System.Windows.Forms.Label();
         this.TXT_AnsprechpartnerOrt = new System.Windows.Forms.TextBox();
         this.label7 = new System.Windows.Forms.Label();
         this.TXT_AnsprechpartnerTelefon = new System.Windows.Forms.TextBox();
         this.label2 = new System.Windows.Forms.Label();
         this.TXT_AnsprechpartnerEmail = new System.Windows.Forms.TextBox();
         this.label6 = new System.Windows.Forms.Label();
         this.TXT_AnsprechpartnerPLZ = new System.Windows.Forms.TextBox();
         this.label4 = new System.Windows.Forms.Label();
         this.TXT_AnsprechpartnerStrasseUndNr = new System.Windows.Forms.TextBox();
         this.BT_AdresseAendern = new System.Windows.Forms.Button();
         this.BT_AdresseLoeschen = new System.Windows.Forms.Button();
         this.BT_AdresseSpeichern = new System.Windows.Forms.Button();
         this.COMBO_Adressen = new System.Windows.Forms.ComboBox();
         this.tabControl1.SuspendLayout();
         this.PAGE_Projektdaten2.SuspendLayout();
         this.tableLayoutPanel2.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.IMG_ProjektBild)).BeginInit();
         this.PAGE_Anwenderdaten.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.IMG_Anwenderdaten)).BeginInit();
         this.tableLayoutPanel5.SuspendLayout();
         this.Page_Anlagenbetreiber.SuspendLayout();
         this.tableLayoutPanel4.SuspendLayout();
         this.PAGE_Fachunternehmen.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.IMG_Fachunternehmen)).BeginInit();
         this.tableLayoutPanel3.SuspendLayout();
         this.PAGE_Planer.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.IMG_Planer)).BeginInit();
         this.tableLayoutPanel1.SuspendLayout();
         this.SuspendLayout();
         // 
         // tabControl1
         // 
         this.tabControl1.Controls.Add(this.PAGE_Projektdaten2);
         this.tabControl1.Controls.Add(this.PAGE_Anwenderdaten);
         this.tabControl1.Controls.Add(this.Page_Anlagenbetreiber);
         this.tabControl1.Controls.Add(this.PAGE_Fachunternehmen);
         this.tabControl1.Controls.Add(this.PAGE_Planer);
         resources.ApplyResources(this.tabControl1, "tabControl1");
         this.tabControl1.Name = "tabControl1";
         this.tabControl1.SelectedIndex = 0;
         this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
         // 
         // PAGE_Projektdaten2
         // 
         this.PAGE_Projektdaten2.Controls.Add(this.BT_RemoveImage);
         this.PAGE_Projektdaten2.Controls.Add(this.BT_LoadImage);
         this.PAGE_Projektdaten2.Controls.Add(this.tableLayoutPanel2);
         resources.ApplyResources(this.PAGE_Projektdaten2, "PAGE_Projektdaten2");
         this.PAGE_Projektdaten2.Name = "PAGE_Projektdaten2";
         this.PAGE_Projektdaten2.UseVisualStyleBackColor = true;
         // 
         // BT_RemoveImage
         // 
         resources.ApplyResources(this.BT_RemoveImage, "BT_RemoveImage");
         this.BT_RemoveImage.Name = "BT_RemoveImage";
         this.BT_RemoveImage.UseVisualStyleBackColor = true;
         this.BT_RemoveImage.Click += new System.EventHandler(this.BT_RemoveImage_Click);
         // 
         // BT_LoadImage
         // 
         resources.ApplyResources(this.BT_LoadImage, "BT_LoadImage");
         this.BT_LoadImage.Name = "BT_LoadImage";
         this.BT_LoadImage.UseVisualStyleBackColor = true;
         this.BT_LoadImage.Click += new System.EventHandler(this.BT_LoadImage_Click);
         // 
         // tableLayoutPanel2
         // 
         resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
         this.tableLayoutPanel2.Controls.Add(this.label15, 0, 0);
         this.tableLayoutPanel2.Controls.Add(this.label13, 0, 2);
         this.tableLayoutPanel2.Controls.Add(this.TXT_Projektnummer, 1, 2);
         this.tableLayoutPanel2.Controls.Add(this.label10, 0, 1);
         this.tableLayoutPanel2.Controls.Add(this.TXT_Projekttitel, 1, 1);
         this.tableLayoutPanel2.Controls.Add(this.label16, 0, 3);
         this.tableLayoutPanel2.Controls.Add(this.TXT_ProjektKommentar, 1, 3);
         this.tableLayoutPanel2.Controls.Add(this.label11, 0, 4);
         this.tableLayoutPanel2.Controls.Add(this.IMG_ProjektBild, 1, 4);
         this.tableLayoutPanel2.Controls.Add(this.label25, 0, 5);
         this.tableLayoutPanel2.Controls.Add(this.label12, 0, 6);
         this.tableLayoutPanel2.Controls.Add(this.label14, 0, 7);
         this.tableLayoutPanel2.Controls.Add(this.TXT_ProjektStrasseUndNr, 1, 6);
         this.tableLayoutPanel2.Controls.Add(this.TXT_ProjektPLZ, 1, 7);
         this.tableLayoutPanel2.Controls.Add(this.label17, 0, 8);
         this.tableLayoutPanel2.Controls.Add(this.TXT_ProjektOrt, 1, 8);
         this.tableLayoutPanel2.Name = "tableLayoutPanel2";
         // 
         // label15
         // 
         resources.ApplyResources(this.label15, "label15");
         this.label15.Name = "label15";
         // 
         // label13
         // 
         resources.ApplyResources(this.label13, "label13");
         this.label13.Name = "label13";
         // 
         // TXT_Projektnummer
         // 
         resources.ApplyResources(this.TXT_Projektnummer, "TXT_Projektnummer");
         this.TXT_Projektnummer.Name = "TXT_Projektnummer";
         this.TXT_Projektnummer.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label10
         // 
         resources.ApplyResources(this.label10, "label10");
         this.label10.Name = "label10";
         // 
         // TXT_Projekttitel
         // 
         resources.ApplyResources(this.TXT_Projekttitel, "TXT_Projekttitel");
         this.TXT_Projekttitel.Name = "TXT_Projekttitel";
         this.TXT_Projekttitel.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label16
         // 
         resources.ApplyResources(this.label16, "label16");
         this.label16.Name = "label16";
         // 
         // TXT_ProjektKommentar
         // 
         resources.ApplyResources(this.TXT_ProjektKommentar, "TXT_ProjektKommentar");
         this.TXT_ProjektKommentar.Name = "TXT_ProjektKommentar";
         this.TXT_ProjektKommentar.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label11
         // 
         resources.ApplyResources(this.label11, "label11");
         this.label11.Name = "label11";
         // 
         // IMG_ProjektBild
         // 
         resources.ApplyResources(this.IMG_ProjektBild, "IMG_ProjektBild");
         this.IMG_ProjektBild.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.IMG_ProjektBild.Name = "IMG_ProjektBild";
         this.IMG_ProjektBild.TabStop = false;
         // 
         // label25
         // 
         resources.ApplyResources(this.label25, "label25");
         this.label25.Name = "label25";
         // 
         // label12
         // 
         resources.ApplyResources(this.label12, "label12");
         this.label12.Name = "label12";
         // 
         // label14
         // 
         resources.ApplyResources(this.label14, "label14");
         this.label14.Name = "label14";
         // 
         // TXT_ProjektStrasseUndNr
         // 
         resources.ApplyResources(this.TXT_ProjektStrasseUndNr, "TXT_ProjektStrasseUndNr");
         this.TXT_ProjektStrasseUndNr.Name = "TXT_ProjektStrasseUndNr";
         this.TXT_ProjektStrasseUndNr.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_ProjektPLZ
         // 
         resources.ApplyResources(this.TXT_ProjektPLZ, "TXT_ProjektPLZ");
         this.TXT_ProjektPLZ.Name = "TXT_ProjektPLZ";
         this.TXT_ProjektPLZ.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label17
         // 
         resources.ApplyResources(this.label17, "label17");
         this.label17.Name = "label17";
         // 
         // TXT_ProjektOrt
         // 
         resources.ApplyResources(this.TXT_ProjektOrt, "TXT_ProjektOrt");
         this.TXT_ProjektOrt.Name = "TXT_ProjektOrt";
         this.TXT_ProjektOrt.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // PAGE_Anwenderdaten
         // 
         this.PAGE_Anwenderdaten.Controls.Add(this.IMG_Anwenderdaten);
         this.PAGE_Anwenderdaten.Controls.Add(this.BT_AnwenderdatenRemoveImage);
         this.PAGE_Anwenderdaten.Controls.Add(this.BT_AnwenderdatenLoadImage);
         this.PAGE_Anwenderdaten.Controls.Add(this.tableLayoutPanel5);
         resources.ApplyResources(this.PAGE_Anwenderdaten, "PAGE_Anwenderdaten");
         this.PAGE_Anwenderdaten.Name = "PAGE_Anwenderdaten";
         this.PAGE_Anwenderdaten.UseVisualStyleBackColor = true;
         // 
         // IMG_Anwenderdaten
         // 
         this.IMG_Anwenderdaten.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         resources.ApplyResources(this.IMG_Anwenderdaten, "IMG_Anwenderdaten");
         this.IMG_Anwenderdaten.Name = "IMG_Anwenderdaten";
         this.IMG_Anwenderdaten.TabStop = false;
         // 
         // BT_AnwenderdatenRemoveImage
         // 
         resources.ApplyResources(this.BT_AnwenderdatenRemoveImage, "BT_AnwenderdatenRemoveImage");
         this.BT_AnwenderdatenRemoveImage.Name = "BT_AnwenderdatenRemoveImage";
         this.BT_AnwenderdatenRemoveImage.UseVisualStyleBackColor = true;
         this.BT_AnwenderdatenRemoveImage.Click += new System.EventHandler(this.BT_AnwenderdatenRemoveImage_Click);
         // 
         // BT_AnwenderdatenLoadImage
         // 
         resources.ApplyResources(this.BT_AnwenderdatenLoadImage, "BT_AnwenderdatenLoadImage");
         this.BT_AnwenderdatenLoadImage.Name = "BT_AnwenderdatenLoadImage";
         this.BT_AnwenderdatenLoadImage.UseVisualStyleBackColor = true;
         this.BT_AnwenderdatenLoadImage.Click += new System.EventHandler(this.BT_AnwenderdatenLoadImage_Click);
         // 
         // tableLayoutPanel5
         // 
         resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
         this.tableLayoutPanel5.Controls.Add(this.label36, 0, 0);
         this.tableLayoutPanel5.Controls.Add(this.label38, 0, 3);
         this.tableLayoutPanel5.Controls.Add(this.label40, 0, 4);
         this.tableLayoutPanel5.Controls.Add(this.TXT_Anwenderdaten_PLZ, 1, 4);
         this.tableLayoutPanel5.Controls.Add(this.TXT_AnwenderdatenName, 1, 0);
         this.tableLayoutPanel5.Controls.Add(this.TXT_AnwenderdatenTelefon, 1, 1);
         this.tableLayoutPanel5.Controls.Add(this.TXT_AnwenderdatenMail, 1, 2);
         this.tableLayoutPanel5.Controls.Add(this.TXT_AnwenderdatenStrasseNr, 1, 3);
         this.tableLayoutPanel5.Controls.Add(this.TXT_AnwenderdatenOrt, 1, 5);
         this.tableLayoutPanel5.Controls.Add(this.label41, 0, 1);
         this.tableLayoutPanel5.Controls.Add(this.label44, 0, 2);
         this.tableLayoutPanel5.Controls.Add(this.label43, 0, 5);
         this.tableLayoutPanel5.Name = "tableLayoutPanel5";
         // 
         // label36
         // 
         resources.ApplyResources(this.label36, "label36");
         this.label36.Name = "label36";
         // 
         // label38
         // 
         resources.ApplyResources(this.label38, "label38");
         this.label38.Name = "label38";
         // 
         // label40
         // 
         resources.ApplyResources(this.label40, "label40");
         this.label40.Name = "label40";
         // 
         // TXT_Anwenderdaten_PLZ
         // 
         resources.ApplyResources(this.TXT_Anwenderdaten_PLZ, "TXT_Anwenderdaten_PLZ");
         this.TXT_Anwenderdaten_PLZ.Name = "TXT_Anwenderdaten_PLZ";
         this.TXT_Anwenderdaten_PLZ.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnwenderdatenName
         // 
         resources.ApplyResources(this.TXT_AnwenderdatenName, "TXT_AnwenderdatenName");
         this.TXT_AnwenderdatenName.Name = "TXT_AnwenderdatenName";
         this.TXT_AnwenderdatenName.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnwenderdatenTelefon
         // 
         resources.ApplyResources(this.TXT_AnwenderdatenTelefon, "TXT_AnwenderdatenTelefon");
         this.TXT_AnwenderdatenTelefon.Name = "TXT_AnwenderdatenTelefon";
         this.TXT_AnwenderdatenTelefon.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnwenderdatenMail
         // 
         resources.ApplyResources(this.TXT_AnwenderdatenMail, "TXT_AnwenderdatenMail");
         this.TXT_AnwenderdatenMail.Name = "TXT_AnwenderdatenMail";
         this.TXT_AnwenderdatenMail.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnwenderdatenStrasseNr
         // 
         resources.ApplyResources(this.TXT_AnwenderdatenStrasseNr, "TXT_AnwenderdatenStrasseNr");
         this.TXT_AnwenderdatenStrasseNr.Name = "TXT_AnwenderdatenStrasseNr";
         this.TXT_AnwenderdatenStrasseNr.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnwenderdatenOrt
         // 
         resources.ApplyResources(this.TXT_AnwenderdatenOrt, "TXT_AnwenderdatenOrt");
         this.TXT_AnwenderdatenOrt.Name = "TXT_AnwenderdatenOrt";
         this.TXT_AnwenderdatenOrt.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label41
         // 
         resources.ApplyResources(this.label41, "label41");
         this.label41.Name = "label41";
         // 
         // label44
         // 
         resources.ApplyResources(this.label44, "label44");
         this.label44.Name = "label44";
         // 
         // label43
         // 
         resources.ApplyResources(this.label43, "label43");
         this.label43.Name = "label43";
         // 
         // Page_Anlagenbetreiber
         // 
         this.Page_Anlagenbetreiber.Controls.Add(this.tableLayoutPanel4);
         resources.ApplyResources(this.Page_Anlagenbetreiber, "Page_Anlagenbetreiber");
         this.Page_Anlagenbetreiber.Name = "Page_Anlagenbetreiber";
         this.Page_Anlagenbetreiber.UseVisualStyleBackColor = true;
         // 
         // tableLayoutPanel4
         // 
         resources.ApplyResources(this.tableLayoutPanel4, "tableLayoutPanel4");
         this.tableLayoutPanel4.Controls.Add(this.label27, 0, 0);
         this.tableLayoutPanel4.Controls.Add(this.label30, 0, 1);
         this.tableLayoutPanel4.Controls.Add(this.TXT_AnlagenbetreiberStrasse, 1, 4);
         this.tableLayoutPanel4.Controls.Add(this.TXT_AnlagenbetreiberName, 1, 0);
         this.tableLayoutPanel4.Controls.Add(this.TXT_AnlagenbetreiberAnsprechpartner, 1, 1);
         this.tableLayoutPanel4.Controls.Add(this.TXT_AnlagenbetreiberTelefon, 1, 2);
         this.tableLayoutPanel4.Controls.Add(this.TXT_AnlagenbetreiberMail, 1, 3);
         this.tableLayoutPanel4.Controls.Add(this.TXT_AnlagenbetreiberPLZ, 1, 5);
         this.tableLayoutPanel4.Controls.Add(this.TXT_AnlagenbetreiberOrt, 1, 6);
         this.tableLayoutPanel4.Controls.Add(this.label32, 0, 2);
         this.tableLayoutPanel4.Controls.Add(this.label35, 0, 3);
         this.tableLayoutPanel4.Controls.Add(this.label29, 0, 4);
         this.tableLayoutPanel4.Controls.Add(this.label31, 0, 5);
         this.tableLayoutPanel4.Controls.Add(this.label34, 0, 6);
         this.tableLayoutPanel4.Name = "tableLayoutPanel4";
         // 
         // label27
         // 
         resources.ApplyResources(this.label27, "label27");
         this.label27.Name = "label27";
         // 
         // label30
         // 
         resources.ApplyResources(this.label30, "label30");
         this.label30.Name = "label30";
         // 
         // TXT_AnlagenbetreiberStrasse
         // 
         resources.ApplyResources(this.TXT_AnlagenbetreiberStrasse, "TXT_AnlagenbetreiberStrasse");
         this.TXT_AnlagenbetreiberStrasse.Name = "TXT_AnlagenbetreiberStrasse";
         this.TXT_AnlagenbetreiberStrasse.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnlagenbetreiberName
         // 
         resources.ApplyResources(this.TXT_AnlagenbetreiberName, "TXT_AnlagenbetreiberName");
         this.TXT_AnlagenbetreiberName.Name = "TXT_AnlagenbetreiberName";
         this.TXT_AnlagenbetreiberName.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnlagenbetreiberAnsprechpartner
         // 
         resources.ApplyResources(this.TXT_AnlagenbetreiberAnsprechpartner, "TXT_AnlagenbetreiberAnsprechpartner");
         this.TXT_AnlagenbetreiberAnsprechpartner.Name = "TXT_AnlagenbetreiberAnsprechpartner";
         this.TXT_AnlagenbetreiberAnsprechpartner.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnlagenbetreiberTelefon
         // 
         resources.ApplyResources(this.TXT_AnlagenbetreiberTelefon, "TXT_AnlagenbetreiberTelefon");
         this.TXT_AnlagenbetreiberTelefon.Name = "TXT_AnlagenbetreiberTelefon";
         this.TXT_AnlagenbetreiberTelefon.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnlagenbetreiberMail
         // 
         resources.ApplyResources(this.TXT_AnlagenbetreiberMail, "TXT_AnlagenbetreiberMail");
         this.TXT_AnlagenbetreiberMail.Name = "TXT_AnlagenbetreiberMail";
         this.TXT_AnlagenbetreiberMail.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnlagenbetreiberPLZ
         // 
         resources.ApplyResources(this.TXT_AnlagenbetreiberPLZ, "TXT_AnlagenbetreiberPLZ");
         this.TXT_AnlagenbetreiberPLZ.Name = "TXT_AnlagenbetreiberPLZ";
         this.TXT_AnlagenbetreiberPLZ.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnlagenbetreiberOrt
         // 
         resources.ApplyResources(this.TXT_AnlagenbetreiberOrt, "TXT_AnlagenbetreiberOrt");
         this.TXT_AnlagenbetreiberOrt.Name = "TXT_AnlagenbetreiberOrt";
         this.TXT_AnlagenbetreiberOrt.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label32
         // 
         resources.ApplyResources(this.label32, "label32");
         this.label32.Name = "label32";
         // 
         // label35
         // 
         resources.ApplyResources(this.label35, "label35");
         this.label35.Name = "label35";
         // 
         // label29
         // 
         resources.ApplyResources(this.label29, "label29");
         this.label29.Name = "label29";
         // 
         // label31
         // 
         resources.ApplyResources(this.label31, "label31");
         this.label31.Name = "label31";
         // 
         // label34
         // 
         resources.ApplyResources(this.label34, "label34");
         this.label34.Name = "label34";
         // 
         // PAGE_Fachunternehmen
         // 
         this.PAGE_Fachunternehmen.Controls.Add(this.CB_FachunternehmenAlsAnwender);
         this.PAGE_Fachunternehmen.Controls.Add(this.IMG_Fachunternehmen);
         this.PAGE_Fachunternehmen.Controls.Add(this.BT_FachunternehmenRemoveImage);
         this.PAGE_Fachunternehmen.Controls.Add(this.BT_FachunternehmenLoadImage);
         this.PAGE_Fachunternehmen.Controls.Add(this.tableLayoutPanel3);
         resources.ApplyResources(this.PAGE_Fachunternehmen, "PAGE_Fachunternehmen");
         this.PAGE_Fachunternehmen.Name = "PAGE_Fachunternehmen";
         this.PAGE_Fachunternehmen.UseVisualStyleBackColor = true;
         // 
         // CB_FachunternehmenAlsAnwender
         // 
         resources.ApplyResources(this.CB_FachunternehmenAlsAnwender, "CB_FachunternehmenAlsAnwender");
         this.CB_FachunternehmenAlsAnwender.Name = "CB_FachunternehmenAlsAnwender";
         this.CB_FachunternehmenAlsAnwender.UseVisualStyleBackColor = true;
         this.CB_FachunternehmenAlsAnwender.Click += new System.EventHandler(this.DataChanged);
         // 
         // IMG_Fachunternehmen
         // 
         this.IMG_Fachunternehmen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         resources.ApplyResources(this.IMG_Fachunternehmen, "IMG_Fachunternehmen");
         this.IMG_Fachunternehmen.Name = "IMG_Fachunternehmen";
         this.IMG_Fachunternehmen.TabStop = false;
         // 
         // BT_FachunternehmenRemoveImage
         // 
         resources.ApplyResources(this.BT_FachunternehmenRemoveImage, "BT_FachunternehmenRemoveImage");
         this.BT_FachunternehmenRemoveImage.Name = "BT_FachunternehmenRemoveImage";
         this.BT_FachunternehmenRemoveImage.UseVisualStyleBackColor = true;
         this.BT_FachunternehmenRemoveImage.Click += new System.EventHandler(this.BT_FachunternehmenRemoveImage_Click);
         // 
         // BT_FachunternehmenLoadImage
         // 
         resources.ApplyResources(this.BT_FachunternehmenLoadImage, "BT_FachunternehmenLoadImage");
         this.BT_FachunternehmenLoadImage.Name = "BT_FachunternehmenLoadImage";
         this.BT_FachunternehmenLoadImage.UseVisualStyleBackColor = true;
         this.BT_FachunternehmenLoadImage.Click += new System.EventHandler(this.BT_FachunternehmenLoadImage_Click);
         // 
         // tableLayoutPanel3
         // 
         resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
         this.tableLayoutPanel3.Controls.Add(this.TXT_FachunternehmenORT, 1, 8);
         this.tableLayoutPanel3.Controls.Add(this.label24, 0, 8);
         this.tableLayoutPanel3.Controls.Add(this.label8, 0, 3);
         this.tableLayoutPanel3.Controls.Add(this.label18, 0, 0);
         this.tableLayoutPanel3.Controls.Add(this.label19, 0, 2);
         this.tableLayoutPanel3.Controls.Add(this.label21, 0, 1);
         this.tableLayoutPanel3.Controls.Add(this.TXT_FachunternehmenFirma, 1, 0);
         this.tableLayoutPanel3.Controls.Add(this.TXT_FachunternehmenKundennummer, 1, 1);
         this.tableLayoutPanel3.Controls.Add(this.TXT_FachunternehmenInteressentennummer, 1, 2);
         this.tableLayoutPanel3.Controls.Add(this.TXT_FachunternehmenAnsprechpartner, 1, 3);
         this.tableLayoutPanel3.Controls.Add(this.TXT_FachunternehmenMail, 1, 5);
         this.tableLayoutPanel3.Controls.Add(this.TXT_FachunternehmenStrasseNr, 1, 6);
         this.tableLayoutPanel3.Controls.Add(this.TXT_FachunternehmenPLZ, 1, 7);
         this.tableLayoutPanel3.Controls.Add(this.TXT_FachunternehmenTelefon, 1, 4);
         this.tableLayoutPanel3.Controls.Add(this.label23, 0, 4);
         this.tableLayoutPanel3.Controls.Add(this.label26, 0, 5);
         this.tableLayoutPanel3.Controls.Add(this.label20, 0, 6);
         this.tableLayoutPanel3.Controls.Add(this.label22, 0, 7);
         this.tableLayoutPanel3.Name = "tableLayoutPanel3";
         // 
         // TXT_FachunternehmenORT
         // 
         resources.ApplyResources(this.TXT_FachunternehmenORT, "TXT_FachunternehmenORT");
         this.TXT_FachunternehmenORT.Name = "TXT_FachunternehmenORT";
         this.TXT_FachunternehmenORT.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label24
         // 
         resources.ApplyResources(this.label24, "label24");
         this.label24.Name = "label24";
         // 
         // label8
         // 
         resources.ApplyResources(this.label8, "label8");
         this.label8.Name = "label8";
         // 
         // label18
         // 
         resources.ApplyResources(this.label18, "label18");
         this.label18.Name = "label18";
         // 
         // label19
         // 
         resources.ApplyResources(this.label19, "label19");
         this.label19.Name = "label19";
         // 
         // label21
         // 
         resources.ApplyResources(this.label21, "label21");
         this.label21.Name = "label21";
         // 
         // TXT_FachunternehmenFirma
         // 
         resources.ApplyResources(this.TXT_FachunternehmenFirma, "TXT_FachunternehmenFirma");
         this.TXT_FachunternehmenFirma.Name = "TXT_FachunternehmenFirma";
         this.TXT_FachunternehmenFirma.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_FachunternehmenKundennummer
         // 
         resources.ApplyResources(this.TXT_FachunternehmenKundennummer, "TXT_FachunternehmenKundennummer");
         this.TXT_FachunternehmenKundennummer.Name = "TXT_FachunternehmenKundennummer";
         this.TXT_FachunternehmenKundennummer.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_FachunternehmenInteressentennummer
         // 
         resources.ApplyResources(this.TXT_FachunternehmenInteressentennummer, "TXT_FachunternehmenInteressentennummer");
         this.TXT_FachunternehmenInteressentennummer.Name = "TXT_FachunternehmenInteressentennummer";
         this.TXT_FachunternehmenInteressentennummer.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_FachunternehmenAnsprechpartner
         // 
         resources.ApplyResources(this.TXT_FachunternehmenAnsprechpartner, "TXT_FachunternehmenAnsprechpartner");
         this.TXT_FachunternehmenAnsprechpartner.Name = "TXT_FachunternehmenAnsprechpartner";
         this.TXT_FachunternehmenAnsprechpartner.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_FachunternehmenMail
         // 
         resources.ApplyResources(this.TXT_FachunternehmenMail, "TXT_FachunternehmenMail");
         this.TXT_FachunternehmenMail.Name = "TXT_FachunternehmenMail";
         this.TXT_FachunternehmenMail.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_FachunternehmenStrasseNr
         // 
         resources.ApplyResources(this.TXT_FachunternehmenStrasseNr, "TXT_FachunternehmenStrasseNr");
         this.TXT_FachunternehmenStrasseNr.Name = "TXT_FachunternehmenStrasseNr";
         this.TXT_FachunternehmenStrasseNr.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_FachunternehmenPLZ
         // 
         resources.ApplyResources(this.TXT_FachunternehmenPLZ, "TXT_FachunternehmenPLZ");
         this.TXT_FachunternehmenPLZ.Name = "TXT_FachunternehmenPLZ";
         this.TXT_FachunternehmenPLZ.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_FachunternehmenTelefon
         // 
         resources.ApplyResources(this.TXT_FachunternehmenTelefon, "TXT_FachunternehmenTelefon");
         this.TXT_FachunternehmenTelefon.Name = "TXT_FachunternehmenTelefon";
         this.TXT_FachunternehmenTelefon.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label23
         // 
         resources.ApplyResources(this.label23, "label23");
         this.label23.Name = "label23";
         // 
         // label26
         // 
         resources.ApplyResources(this.label26, "label26");
         this.label26.Name = "label26";
         // 
         // label20
         // 
         resources.ApplyResources(this.label20, "label20");
         this.label20.Name = "label20";
         // 
         // label22
         // 
         resources.ApplyResources(this.label22, "label22");
         this.label22.Name = "label22";
         // 
         // PAGE_Planer
         // 
         this.PAGE_Planer.Controls.Add(this.CB_PlanerAlsAnwender);
         this.PAGE_Planer.Controls.Add(this.IMG_Planer);
         this.PAGE_Planer.Controls.Add(this.BT_PlanerRemoveImage);
         this.PAGE_Planer.Controls.Add(this.BT_PlanerLoadImage);
         this.PAGE_Planer.Controls.Add(this.tableLayoutPanel1);
         resources.ApplyResources(this.PAGE_Planer, "PAGE_Planer");
         this.PAGE_Planer.Name = "PAGE_Planer";
         this.PAGE_Planer.UseVisualStyleBackColor = true;
         // 
         // CB_PlanerAlsAnwender
         // 
         resources.ApplyResources(this.CB_PlanerAlsAnwender, "CB_PlanerAlsAnwender");
         this.CB_PlanerAlsAnwender.Name = "CB_PlanerAlsAnwender";
         this.CB_PlanerAlsAnwender.UseVisualStyleBackColor = true;
         this.CB_PlanerAlsAnwender.Click += new System.EventHandler(this.DataChanged);
         // 
         // IMG_Planer
         // 
         this.IMG_Planer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         resources.ApplyResources(this.IMG_Planer, "IMG_Planer");
         this.IMG_Planer.Name = "IMG_Planer";
         this.IMG_Planer.TabStop = false;
         // 
         // BT_PlanerRemoveImage
         // 
         resources.ApplyResources(this.BT_PlanerRemoveImage, "BT_PlanerRemoveImage");
         this.BT_PlanerRemoveImage.Name = "BT_PlanerRemoveImage";
         this.BT_PlanerRemoveImage.UseVisualStyleBackColor = true;
         this.BT_PlanerRemoveImage.Click += new System.EventHandler(this.BT_PlanerRemoveImage_Click);
         // 
         // BT_PlanerLoadImage
         // 
         resources.ApplyResources(this.BT_PlanerLoadImage, "BT_PlanerLoadImage");
         this.BT_PlanerLoadImage.Name = "BT_PlanerLoadImage";
         this.BT_PlanerLoadImage.UseVisualStyleBackColor = true;
         this.BT_PlanerLoadImage.Click += new System.EventHandler(this.BT_PlanerLoadImage_Click);
         // 
         // tableLayoutPanel1
         // 
         resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
         this.tableLayoutPanel1.Controls.Add(this.label1, 0, 0);
         this.tableLayoutPanel1.Controls.Add(this.label3, 0, 2);
         this.tableLayoutPanel1.Controls.Add(this.label5, 0, 1);
         this.tableLayoutPanel1.Controls.Add(this.TXT_AnsprechpartnerFirma, 1, 0);
         this.tableLayoutPanel1.Controls.Add(this.TXT_AnsprechpartnerInteressentennummer, 1, 1);
         this.tableLayoutPanel1.Controls.Add(this.TXT_AnsprechpartnerAnsprechpartner, 1, 2);
         this.tableLayoutPanel1.Controls.Add(this.label9, 0, 7);
         this.tableLayoutPanel1.Controls.Add(this.TXT_AnsprechpartnerOrt, 1, 7);
         this.tableLayoutPanel1.Controls.Add(this.label7, 0, 3);
         this.tableLayoutPanel1.Controls.Add(this.TXT_AnsprechpartnerTelefon, 1, 3);
         this.tableLayoutPanel1.Controls.Add(this.label2, 0, 4);
         this.tableLayoutPanel1.Controls.Add(this.TXT_AnsprechpartnerEmail, 1, 4);
         this.tableLayoutPanel1.Controls.Add(this.label6, 0, 6);
         this.tableLayoutPanel1.Controls.Add(this.TXT_AnsprechpartnerPLZ, 1, 6);
         this.tableLayoutPanel1.Controls.Add(this.label4, 0, 5);
         this.tableLayoutPanel1.Controls.Add(this.TXT_AnsprechpartnerStrasseUndNr, 1, 5);
         this.tableLayoutPanel1.Name = "tableLayoutPanel1";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // label5
         // 
         resources.ApplyResources(this.label5, "label5");
         this.label5.Name = "label5";
         // 
         // TXT_AnsprechpartnerFirma
         // 
         resources.ApplyResources(this.TXT_AnsprechpartnerFirma, "TXT_AnsprechpartnerFirma");
         this.TXT_AnsprechpartnerFirma.Name = "TXT_AnsprechpartnerFirma";
         this.TXT_AnsprechpartnerFirma.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnsprechpartnerInteressentennummer
         // 
         resources.ApplyResources(this.TXT_AnsprechpartnerInteressentennummer, "TXT_AnsprechpartnerInteressentennummer");
         this.TXT_AnsprechpartnerInteressentennummer.Name = "TXT_AnsprechpartnerInteressentennummer";
         this.TXT_AnsprechpartnerInteressentennummer.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // TXT_AnsprechpartnerAnsprechpartner
         // 
         resources.ApplyResources(this.TXT_AnsprechpartnerAnsprechpartner, "TXT_AnsprechpartnerAnsprechpartner");
         this.TXT_AnsprechpartnerAnsprechpartner.Name = "TXT_AnsprechpartnerAnsprechpartner";
         this.TXT_AnsprechpartnerAnsprechpartner.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label9
         // 
         resources.ApplyResources(this.label9, "label9");
         this.label9.Name = "label9";
         // 
         // TXT_AnsprechpartnerOrt
         // 
         resources.ApplyResources(this.TXT_AnsprechpartnerOrt, "TXT_AnsprechpartnerOrt");
         this.TXT_AnsprechpartnerOrt.Name = "TXT_AnsprechpartnerOrt";
         this.TXT_AnsprechpartnerOrt.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label7
         // 
         resources.ApplyResources(this.label7, "label7");
         this.label7.Name = "label7";
         // 
         // TXT_AnsprechpartnerTelefon
         // 
         resources.ApplyResources(this.TXT_AnsprechpartnerTelefon, "TXT_AnsprechpartnerTelefon");
         this.TXT_AnsprechpartnerTelefon.Name = "TXT_AnsprechpartnerTelefon";
         this.TXT_AnsprechpartnerTelefon.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // TXT_AnsprechpartnerEmail
         // 
         resources.ApplyResources(this.TXT_AnsprechpartnerEmail, "TXT_AnsprechpartnerEmail");
         this.TXT_AnsprechpartnerEmail.Name = "TXT_AnsprechpartnerEmail";
         this.TXT_AnsprechpartnerEmail.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label6
         // 
         resources.ApplyResources(this.label6, "label6");
         this.label6.Name = "label6";
         // 
         // TXT_AnsprechpartnerPLZ
         // 
         resources.ApplyResources(this.TXT_AnsprechpartnerPLZ, "TXT_AnsprechpartnerPLZ");
         this.TXT_AnsprechpartnerPLZ.Name = "TXT_AnsprechpartnerPLZ";
         this.TXT_AnsprechpartnerPLZ.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // label4
         // 
         resources.ApplyResources(this.label4, "label4");
         this.label4.Name = "label4";
         // 
         // TXT_AnsprechpartnerStrasseUndNr
         // 
         resources.ApplyResources(this.TXT_AnsprechpartnerStrasseUndNr, "TXT_AnsprechpartnerStrasseUndNr");
         this.TXT_AnsprechpartnerStrasseUndNr.Name = "TXT_AnsprechpartnerStrasseUndNr";
         this.TXT_AnsprechpartnerStrasseUndNr.TextChanged += new System.EventHandler(this.EditTextChanged);
         // 
         // BT_AdresseAendern
         // 
         resources.ApplyResources(this.BT_AdresseAendern, "BT_AdresseAendern");
         this.BT_AdresseAendern.Name = "BT_AdresseAendern";
         this.BT_AdresseAendern.UseVisualStyleBackColor = true;
         this.BT_AdresseAendern.Click += new System.EventHandler(this.BT_AdresseSetzen_Click);
         // 
         // BT_AdresseLoeschen
         // 
         resources.ApplyResources(this.BT_AdresseLoeschen, "BT_AdresseLoeschen");
         this.BT_AdresseLoeschen.Name = "BT_AdresseLoeschen";
         this.BT_AdresseLoeschen.UseVisualStyleBackColor = true;
         this.BT_AdresseLoeschen.Click += new System.EventHandler(this.BT_AdresseLoeschen_Click);
         // 
         // BT_AdresseSpeichern
         // 
         resources.ApplyResources(this.BT_AdresseSpeichern, "BT_AdresseSpeichern");
         this.BT_AdresseSpeichern.Name = "BT_AdresseSpeichern";
         this.BT_AdresseSpeichern.UseVisualStyleBackColor = true;
         this.BT_AdresseSpeichern.Click += new System.EventHandler(this.BT_AdresseSpeichern_Click);
         // 
         // COMBO_Adressen
         // 
         this.COMBO_Adressen.FormattingEnabled = true;
         resources.ApplyResources(this.COMBO_Adressen, "COMBO_Adressen");
         this.COMBO_Adressen.Name = "COMBO_Adressen";
         this.COMBO_Adressen.DropDownClosed += new System.EventHandler(this.COMBO_Adressen_DataSourceChanged);
         this.COMBO_Adressen.DataSourceChanged += new System.EventHandler(this.COMBO_Adressen_DataSourceChanged);
         this.COMBO_Adressen.SelectedValueChanged += new System.EventHandler(this.COMBO_Adressen_SelectedValueChanged);
         this.COMBO_Adressen.Enter += new System.EventHandler(this.COMBO_Adressen_Enter);
         this.COMBO_Adressen.KeyDown += new System.Windows.Forms.KeyEventHandler(this.COMBO_Adressen_KeyDown);
         this.COMBO_Adressen.Leave += new System.EventHandler(this.COMBO_Adressen_Leave);
         // 
         // PageProjektdatenView
         // 
         resources.ApplyResources(this, "$this");
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.BT_AdresseAendern);
         this.Controls.Add(this.BT_AdresseLoeschen);
         this.Controls.Add(this.COMBO_Adressen);
         this.Controls.Add(this.BT_AdresseSpeichern);
         this.Controls.Add(this.tabControl1);
         this.Name = "PageProjektdatenView";
         this.tabControl1.ResumeLayout(false);
         this.PAGE_Projektdaten2.ResumeLayout(false);
         this.PAGE_Projektdaten2.PerformLayout();
         this.tableLayoutPanel2.ResumeLayout(false);
         this.tableLayoutPanel2.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.IMG_ProjektBild)).EndInit();
         this.PAGE_Anwenderdaten.ResumeLayout(false);
         this.PAGE_Anwenderdaten.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.IMG_Anwenderdaten)).EndInit();
         this.tableLayoutPanel5.ResumeLayout(false);
         this.tableLayoutPanel5.PerformLayout();
         this.Page_Anlagenbetreiber.ResumeLayout(false);
         this.Page_Anlagenbetreiber.PerformLayout();
         this.tableLayoutPanel4.ResumeLayout(false);
         this.tableLayoutPanel4.PerformLayout();
         this.PAGE_Fachunternehmen.ResumeLayout(false);
         this.PAGE_Fachunternehmen.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.IMG_Fachunternehmen)).EndInit();
         this.tableLayoutPanel3.ResumeLayout(false);
         this.tableLayoutPanel3.PerformLayout();
         this.PAGE_Planer.ResumeLayout(false);
         this.PAGE_Planer.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this.IMG_Planer)).EndInit();
         this.tableLayoutPanel1.ResumeLayout(false);
         this.tableLayoutPanel1.PerformLayout();
         this.ResumeLayout(false);

      }

      #endregion

      private System.Windows.Forms.TabControl tabControl1;
      private System.Windows.Forms.TabPage PAGE_Planer;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.Label label3;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.Label label5;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.Label label9;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.TextBox TXT_AnsprechpartnerPLZ;
      private System.Windows.Forms.TextBox TXT_AnsprechpartnerFirma;
      private System.Windows.Forms.TextBox TXT_AnsprechpartnerAnsprechpartner;
      private System.Windows.Forms.TextBox TXT_AnsprechpartnerInteressentennummer;
      private System.Windows.Forms.TextBox TXT_AnsprechpartnerStrasseUndNr;
      private System.Windows.Forms.TextBox TXT_AnsprechpartnerTelefon;
      private System.Windows.Forms.TextBox TXT_AnsprechpartnerEmail;
      private System.Windows.Forms.TextBox TXT_AnsprechpartnerOrt;
      private System.Windows.Forms.TabPage PAGE_Projektdaten2;
      private System.Windows.Forms.Button BT_RemoveImage;
      private System.Windows.Forms.Button BT_LoadImage;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
      private System.Windows.Forms.Label label11;
      private System.Windows.Forms.Label label10;
      private System.Windows.Forms.Label label12;
      private System.Windows.Forms.Label label13;
      private System.Windows.Forms.Label label14;
      private System.Windows.Forms.Label label16;
      private System.Windows.Forms.Label label17;
      private System.Windows.Forms.TextBox TXT_ProjektPLZ;
      private System.Windows.Forms.TextBox TXT_Projekttitel;
      private System.Windows.Forms.TextBox TXT_Projektnummer;
      private System.Windows.Forms.TextBox TXT_ProjektStrasseUndNr;
      private System.Windows.Forms.TextBox TXT_ProjektKommentar;
      private System.Windows.Forms.TextBox TXT_ProjektOrt;
      private System.Windows.Forms.PictureBox IMG_ProjektBild;
      private System.Windows.Forms.TabPage PAGE_Anwenderdaten;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
      private System.Windows.Forms.Label label36;
      private System.Windows.Forms.Label label38;
      private System.Windows.Forms.Label label40;
      private System.Windows.Forms.Label label41;
      private System.Windows.Forms.Label label43;
      private System.Windows.Forms.Label label44;
      private System.Windows.Forms.TextBox TXT_Anwenderdaten_PLZ;
      private System.Windows.Forms.TextBox TXT_AnwenderdatenName;
      private System.Windows.Forms.TextBox TXT_AnwenderdatenTelefon;
      private System.Windows.Forms.TextBox TXT_AnwenderdatenMail;
      private System.Windows.Forms.TextBox TXT_AnwenderdatenStrasseNr;
      private System.Windows.Forms.TextBox TXT_AnwenderdatenOrt;
      private System.Windows.Forms.TabPage Page_Anlagenbetreiber;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
      private System.Windows.Forms.Label label27;
      private System.Windows.Forms.Label label29;
      private System.Windows.Forms.Label label30;
      private System.Windows.Forms.Label label31;
      private System.Windows.Forms.Label label32;
      private System.Windows.Forms.Label label34;
      private System.Windows.Forms.Label label35;
      private System.Windows.Forms.TabPage PAGE_Fachunternehmen;
      private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
      private System.Windows.Forms.Label label18;
      private System.Windows.Forms.Label label19;
      private System.Windows.Forms.Label label20;
      private System.Windows.Forms.Label label21;
      private System.Windows.Forms.Label label22;
      private System.Windows.Forms.Label label23;
      private System.Windows.Forms.Label label26;
      private System.Windows.Forms.TextBox TXT_FachunternehmenTelefon;
      private System.Windows.Forms.TextBox TXT_FachunternehmenFirma;
      private System.Windows.Forms.TextBox TXT_FachunternehmenKundennummer;
      private System.Windows.Forms.TextBox TXT_FachunternehmenInteressentennummer;
      private System.Windows.Forms.TextBox TXT_FachunternehmenAnsprechpartner;
      private System.Windows.Forms.TextBox TXT_FachunternehmenMail;
      private System.Windows.Forms.TextBox TXT_FachunternehmenStrasseNr;
      private System.Windows.Forms.TextBox TXT_FachunternehmenPLZ;
      private System.Windows.Forms.Label label8;
      private System.Windows.Forms.TextBox TXT_FachunternehmenORT;
      private System.Windows.Forms.Label label24;
      private System.Windows.Forms.TextBox TXT_AnlagenbetreiberStrasse;
      private System.Windows.Forms.TextBox TXT_AnlagenbetreiberName;
      private System.Windows.Forms.TextBox TXT_AnlagenbetreiberAnsprechpartner;
      private System.Windows.Forms.TextBox TXT_AnlagenbetreiberTelefon;
      private System.Windows.Forms.TextBox TXT_AnlagenbetreiberMail;
      private System.Windows.Forms.TextBox TXT_AnlagenbetreiberPLZ;
      private System.Windows.Forms.TextBox TXT_AnlagenbetreiberOrt;
      private System.Windows.Forms.PictureBox IMG_Planer;
      private System.Windows.Forms.Button BT_PlanerRemoveImage;
      private System.Windows.Forms.Button BT_PlanerLoadImage;
      private System.Windows.Forms.PictureBox IMG_Anwenderdaten;
      private System.Windows.Forms.Button BT_AnwenderdatenRemoveImage;
      private System.Windows.Forms.Button BT_AnwenderdatenLoadImage;
      private System.Windows.Forms.PictureBox IMG_Fachunternehmen;
      private System.Windows.Forms.Button BT_FachunternehmenRemoveImage;
      private System.Windows.Forms.Button BT_FachunternehmenLoadImage;
      private System.Windows.Forms.Label label25;
      private System.Windows.Forms.CheckBox CB_FachunternehmenAlsAnwender;
      private System.Windows.Forms.CheckBox CB_PlanerAlsAnwender;
      private System.Windows.Forms.Label label15;
      private System.Windows.Forms.ComboBox COMBO_Adressen;
      private System.Windows.Forms.Button BT_AdresseAendern;
      private System.Windows.Forms.Button BT_AdresseLoeschen;
      private System.Windows.Forms.Button BT_AdresseSpeichern;
   }
}
