namespace QuareTix.Diwa
{
  partial class PageBedarf_Seriell_View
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
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PageBedarf_Seriell_View));
      this.groupBox6 = new System.Windows.Forms.GroupBox();
      this.label21 = new System.Windows.Forms.Label();
      this.label20 = new System.Windows.Forms.Label();
      this.label19 = new System.Windows.Forms.Label();
      this.label18 = new System.Windows.Forms.Label();
      this.label17 = new System.Windows.Forms.Label();
      this.label16 = new System.Windows.Forms.Label();
      this.TXT_Z_VerbrauchEnergie = new System.Windows.Forms.TextBox();
      this.label15 = new System.Windows.Forms.Label();
      this.TXT_Z_VerbrauchVolumen = new System.Windows.Forms.TextBox();
      this.label14 = new System.Windows.Forms.Label();
      this.TXT_Z_Bedarfsdauer = new System.Windows.Forms.TextBox();
      this.label13 = new System.Windows.Forms.Label();
      this.TXT_Z_Bedarfsrate = new System.Windows.Forms.TextBox();
      this.label12 = new System.Windows.Forms.Label();
      this.TXT_Z_Temperatur = new System.Windows.Forms.TextBox();
      this.TXT_Z_Kuerzel = new System.Windows.Forms.TextBox();
      this.label10 = new System.Windows.Forms.Label();
      this.TXT_Z_Anzahl = new System.Windows.Forms.TextBox();
      this.TXT_Z_Name = new System.Windows.Forms.TextBox();
      this.label11 = new System.Windows.Forms.Label();
      this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.BT_RemoveZapfstelle = new System.Windows.Forms.Button();
      this.BT_AddZapfstelle = new System.Windows.Forms.Button();
      this.BT_CopyZapfstelle = new System.Windows.Forms.Button();
      this.LST_Zapfstellen = new System.Windows.Forms.ListBox();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.label1 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.TXT_Nutzeranzahl = new System.Windows.Forms.TextBox();
      this.label3 = new System.Windows.Forms.Label();
      this.TXT_Pause = new System.Windows.Forms.TextBox();
      this.groupBox6.SuspendLayout();
      this.tableLayoutPanel3.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBox6
      // 
      this.groupBox6.Controls.Add(this.label21);
      this.groupBox6.Controls.Add(this.label20);
      this.groupBox6.Controls.Add(this.label19);
      this.groupBox6.Controls.Add(this.label18);
      this.groupBox6.Controls.Add(this.label17);
      this.groupBox6.Controls.Add(this.label16);
      this.groupBox6.Controls.Add(this.TXT_Z_VerbrauchEnergie);
      this.groupBox6.Controls.Add(this.label15);
      this.groupBox6.Controls.Add(this.TXT_Z_VerbrauchVolumen);
      this.groupBox6.Controls.Add(this.label14);
      this.groupBox6.Controls.Add(this.TXT_Z_Bedarfsdauer);
      this.groupBox6.Controls.Add(this.label13);
      this.groupBox6.Controls.Add(this.TXT_Z_Bedarfsrate);
      this.groupBox6.Controls.Add(this.label12);
      this.groupBox6.Controls.Add(this.TXT_Z_Temperatur);
      this.groupBox6.Controls.Add(this.TXT_Z_Kuerzel);
      this.groupBox6.Controls.Add(this.label10);
      this.groupBox6.Controls.Add(this.TXT_Z_Anzahl);
      this.groupBox6.Controls.Add(this.TXT_Z_Name);
      this.groupBox6.Controls.Add(this.label11);
      this.groupBox6.Controls.Add(this.tableLayoutPanel3);
      this.groupBox6.Controls.Add(this.LST_Zapfstellen);
      resources.ApplyResources(this.groupBox6, "groupBox6");
      this.groupBox6.Name = "groupBox6";
      this.groupBox6.TabStop = false;
      // 
      // label21
      // 
      resources.ApplyResources(this.label21, "label21");
      this.label21.Name = "label21";
      // 
      // label20
      // 
      resources.ApplyResources(this.label20, "label20");
      this.label20.Name = "label20";
      // 
      // label19
      // 
      resources.ApplyResources(this.label19, "label19");
      this.label19.Name = "label19";
      // 
      // label18
      // 
      resources.ApplyResources(this.label18, "label18");
      this.label18.Name = "label18";
      // 
      // label17
      // 
      resources.ApplyResources(this.label17, "label17");
      this.label17.Name = "label17";
      // 
      // label16
      // 
      resources.ApplyResources(this.label16, "label16");
      this.label16.Name = "label16";
      // 
      // TXT_Z_VerbrauchEnergie
      // 
      resources.ApplyResources(this.TXT_Z_VerbrauchEnergie, "TXT_Z_VerbrauchEnergie");
      this.TXT_Z_VerbrauchEnergie.Name = "TXT_Z_VerbrauchEnergie";
      this.TXT_Z_VerbrauchEnergie.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Z_VerbrauchEnergie.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // label15
      // 
      resources.ApplyResources(this.label15, "label15");
      this.label15.Name = "label15";
      // 
      // TXT_Z_VerbrauchVolumen
      // 
      resources.ApplyResources(this.TXT_Z_VerbrauchVolumen, "TXT_Z_VerbrauchVolumen");
      this.TXT_Z_VerbrauchVolumen.Name = "TXT_Z_VerbrauchVolumen";
      this.TXT_Z_VerbrauchVolumen.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Z_VerbrauchVolumen.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // label14
      // 
      resources.ApplyResources(this.label14, "label14");
      this.label14.Name = "label14";
      // 
      // TXT_Z_Bedarfsdauer
      // 
      resources.ApplyResources(this.TXT_Z_Bedarfsdauer, "TXT_Z_Bedarfsdauer");
      this.TXT_Z_Bedarfsdauer.Name = "TXT_Z_Bedarfsdauer";
      this.TXT_Z_Bedarfsdauer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Z_Bedarfsdauer.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // label13
      // 
      resources.ApplyResources(this.label13, "label13");
      this.label13.Name = "label13";
      // 
      // TXT_Z_Bedarfsrate
      // 
      resources.ApplyResources(this.TXT_Z_Bedarfsrate, "TXT_Z_Bedarfsrate");
      this.TXT_Z_Bedarfsrate.Name = "TXT_Z_Bedarfsrate";
      this.TXT_Z_Bedarfsrate.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Z_Bedarfsrate.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // label12
      // 
      resources.ApplyResources(this.label12, "label12");
      this.label12.Name = "label12";
      // 
      // TXT_Z_Temperatur
      // 
      resources.ApplyResources(this.TXT_Z_Temperatur, "TXT_Z_Temperatur");
      this.TXT_Z_Temperatur.Name = "TXT_Z_Temperatur";
      this.TXT_Z_Temperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Z_Temperatur.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // TXT_Z_Kuerzel
      // 
      resources.ApplyResources(this.TXT_Z_Kuerzel, "TXT_Z_Kuerzel");
      this.TXT_Z_Kuerzel.Name = "TXT_Z_Kuerzel";
      this.TXT_Z_Kuerzel.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Z_Kuerzel.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // label10
      // 
      resources.ApplyResources(this.label10, "label10");
      this.label10.Name = "label10";
      // 
      // TXT_Z_Anzahl
      // 
      resources.ApplyResources(this.TXT_Z_Anzahl, "TXT_Z_Anzahl");
      this.TXT_Z_Anzahl.Name = "TXT_Z_Anzahl";
      this.TXT_Z_Anzahl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Z_Anzahl.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // TXT_Z_Name
      // 
      resources.ApplyResources(this.TXT_Z_Name, "TXT_Z_Name");
      this.TXT_Z_Name.Name = "TXT_Z_Name";
      this.TXT_Z_Name.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Z_Name.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // label11
      // 
      resources.ApplyResources(this.label11, "label11");
      this.label11.Name = "label11";
      // 
      // tableLayoutPanel3
      // 
      resources.ApplyResources(this.tableLayoutPanel3, "tableLayoutPanel3");
      this.tableLayoutPanel3.Controls.Add(this.BT_RemoveZapfstelle, 0, 2);
      this.tableLayoutPanel3.Controls.Add(this.BT_AddZapfstelle, 0, 0);
      this.tableLayoutPanel3.Controls.Add(this.BT_CopyZapfstelle, 0, 1);
      this.tableLayoutPanel3.Name = "tableLayoutPanel3";
      // 
      // BT_RemoveZapfstelle
      // 
      resources.ApplyResources(this.BT_RemoveZapfstelle, "BT_RemoveZapfstelle");
      this.BT_RemoveZapfstelle.Name = "BT_RemoveZapfstelle";
      this.BT_RemoveZapfstelle.UseVisualStyleBackColor = true;
      this.BT_RemoveZapfstelle.Click += new System.EventHandler(this.BT_RemoveZapfstelle_Click);
      // 
      // BT_AddZapfstelle
      // 
      resources.ApplyResources(this.BT_AddZapfstelle, "BT_AddZapfstelle");
      this.BT_AddZapfstelle.Name = "BT_AddZapfstelle";
      this.BT_AddZapfstelle.UseVisualStyleBackColor = true;
      this.BT_AddZapfstelle.Click += new System.EventHandler(this.BT_AddZapfstelle_Click);
      // 
      // BT_CopyZapfstelle
      // 
      resources.ApplyResources(this.BT_CopyZapfstelle, "BT_CopyZapfstelle");
      this.BT_CopyZapfstelle.Name = "BT_CopyZapfstelle";
      this.BT_CopyZapfstelle.UseVisualStyleBackColor = true;
      this.BT_CopyZapfstelle.Click += new System.EventHandler(this.BT_CopyZapfstelle_Click);
      // 
      // LST_Zapfstellen
      // 
      this.LST_Zapfstellen.FormattingEnabled = true;
      resources.ApplyResources(this.LST_Zapfstellen, "LST_Zapfstellen");
      this.LST_Zapfstellen.Name = "LST_Zapfstellen";
      this.LST_Zapfstellen.SelectedIndexChanged += new System.EventHandler(this.LST_Zapfstellen_SelectedIndexChanged);
      this.LST_Zapfstellen.Format += new System.Windows.Forms.ListControlConvertEventHandler(this.LST_Zapfstellen_Format);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.label1);
      this.groupBox1.Controls.Add(this.label2);
      this.groupBox1.Controls.Add(this.TXT_Nutzeranzahl);
      this.groupBox1.Controls.Add(this.label3);
      this.groupBox1.Controls.Add(this.TXT_Pause);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.TabStop = false;
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // label2
      // 
      resources.ApplyResources(this.label2, "label2");
      this.label2.Name = "label2";
      // 
      // TXT_Nutzeranzahl
      // 
      resources.ApplyResources(this.TXT_Nutzeranzahl, "TXT_Nutzeranzahl");
      this.TXT_Nutzeranzahl.Name = "TXT_Nutzeranzahl";
      this.TXT_Nutzeranzahl.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Nutzeranzahl.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // label3
      // 
      resources.ApplyResources(this.label3, "label3");
      this.label3.Name = "label3";
      // 
      // TXT_Pause
      // 
      resources.ApplyResources(this.TXT_Pause, "TXT_Pause");
      this.TXT_Pause.Name = "TXT_Pause";
      this.TXT_Pause.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TextBoxKeyUp);
      this.TXT_Pause.Leave += new System.EventHandler(this.TextBoxLeave);
      // 
      // PageBedarf_Seriell_View
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.groupBox1);
      this.Controls.Add(this.groupBox6);
      this.Name = "PageBedarf_Seriell_View";
      this.groupBox6.ResumeLayout(false);
      this.groupBox6.PerformLayout();
      this.tableLayoutPanel3.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox groupBox6;
    private System.Windows.Forms.Label label21;
    private System.Windows.Forms.Label label20;
    private System.Windows.Forms.Label label19;
    private System.Windows.Forms.Label label18;
    private System.Windows.Forms.Label label17;
    private System.Windows.Forms.Label label16;
    private System.Windows.Forms.TextBox TXT_Z_VerbrauchEnergie;
    private System.Windows.Forms.Label label15;
    private System.Windows.Forms.TextBox TXT_Z_VerbrauchVolumen;
    private System.Windows.Forms.Label label14;
    private System.Windows.Forms.TextBox TXT_Z_Bedarfsdauer;
    private System.Windows.Forms.Label label13;
    private System.Windows.Forms.TextBox TXT_Z_Bedarfsrate;
    private System.Windows.Forms.Label label12;
    private System.Windows.Forms.TextBox TXT_Z_Temperatur;
    private System.Windows.Forms.TextBox TXT_Z_Kuerzel;
    private System.Windows.Forms.Label label10;
    private System.Windows.Forms.TextBox TXT_Z_Anzahl;
    private System.Windows.Forms.TextBox TXT_Z_Name;
    private System.Windows.Forms.Label label11;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
    private System.Windows.Forms.Button BT_RemoveZapfstelle;
    private System.Windows.Forms.Button BT_AddZapfstelle;
    private System.Windows.Forms.Button BT_CopyZapfstelle;
    private System.Windows.Forms.ListBox LST_Zapfstellen;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.TextBox TXT_Nutzeranzahl;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.TextBox TXT_Pause;
  }
}
