using System;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    internal partial class OptionenView
    {
        private System.ComponentModel.IContainer components = null;

        #region Vom Windows Form-Designer generierter Code

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Vom Designer generierter Code

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionenView));
            this.BT_Cancel = new System.Windows.Forms.Button();
            this.BT_OK = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.TXT_MaxBindung_Vorwaermung = new System.Windows.Forms.TextBox();
            this.CHK_MaxBindung_Vorwaermung = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.TXT_MaxBindung_Bereitschaft = new System.Windows.Forms.TextBox();
            this.CHK_MaxBindung_Bereitschaft = new System.Windows.Forms.CheckBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.RB_IterationStartwert_Leistung = new System.Windows.Forms.RadioButton();
            this.RB_IterationStartwert_Volumen = new System.Windows.Forms.RadioButton();
            this.RB_IterationStartwert_Abfragedialog = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label5 = new System.Windows.Forms.Label();
            this.CHK_Expertenmodus = new System.Windows.Forms.CheckBox();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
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
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.TXT_MaxBindung_Vorwaermung);
            this.groupBox1.Controls.Add(this.CHK_MaxBindung_Vorwaermung);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.TXT_MaxBindung_Bereitschaft);
            this.groupBox1.Controls.Add(this.CHK_MaxBindung_Bereitschaft);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // TXT_MaxBindung_Vorwaermung
            // 
            resources.ApplyResources(this.TXT_MaxBindung_Vorwaermung, "TXT_MaxBindung_Vorwaermung");
            this.TXT_MaxBindung_Vorwaermung.Name = "TXT_MaxBindung_Vorwaermung";
            // 
            // CHK_MaxBindung_Vorwaermung
            // 
            resources.ApplyResources(this.CHK_MaxBindung_Vorwaermung, "CHK_MaxBindung_Vorwaermung");
            this.CHK_MaxBindung_Vorwaermung.Name = "CHK_MaxBindung_Vorwaermung";
            this.CHK_MaxBindung_Vorwaermung.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // TXT_MaxBindung_Bereitschaft
            // 
            resources.ApplyResources(this.TXT_MaxBindung_Bereitschaft, "TXT_MaxBindung_Bereitschaft");
            this.TXT_MaxBindung_Bereitschaft.Name = "TXT_MaxBindung_Bereitschaft";
            this.TXT_MaxBindung_Bereitschaft.KeyUp += new System.Windows.Forms.KeyEventHandler(this.TXT_MaxBindung_KeyUp);
            this.TXT_MaxBindung_Bereitschaft.Leave += new System.EventHandler(this.TXT_MaxBindung_Leave);
            // 
            // CHK_MaxBindung_Bereitschaft
            // 
            resources.ApplyResources(this.CHK_MaxBindung_Bereitschaft, "CHK_MaxBindung_Bereitschaft");
            this.CHK_MaxBindung_Bereitschaft.Name = "CHK_MaxBindung_Bereitschaft";
            this.CHK_MaxBindung_Bereitschaft.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.label4);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Controls.Add(this.RB_IterationStartwert_Leistung);
            this.groupBox2.Controls.Add(this.RB_IterationStartwert_Volumen);
            this.groupBox2.Controls.Add(this.RB_IterationStartwert_Abfragedialog);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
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
            // RB_IterationStartwert_Leistung
            // 
            resources.ApplyResources(this.RB_IterationStartwert_Leistung, "RB_IterationStartwert_Leistung");
            this.RB_IterationStartwert_Leistung.Name = "RB_IterationStartwert_Leistung";
            this.RB_IterationStartwert_Leistung.TabStop = true;
            this.RB_IterationStartwert_Leistung.UseVisualStyleBackColor = true;
            // 
            // RB_IterationStartwert_Volumen
            // 
            resources.ApplyResources(this.RB_IterationStartwert_Volumen, "RB_IterationStartwert_Volumen");
            this.RB_IterationStartwert_Volumen.Name = "RB_IterationStartwert_Volumen";
            this.RB_IterationStartwert_Volumen.TabStop = true;
            this.RB_IterationStartwert_Volumen.UseVisualStyleBackColor = true;
            // 
            // RB_IterationStartwert_Abfragedialog
            // 
            resources.ApplyResources(this.RB_IterationStartwert_Abfragedialog, "RB_IterationStartwert_Abfragedialog");
            this.RB_IterationStartwert_Abfragedialog.Name = "RB_IterationStartwert_Abfragedialog";
            this.RB_IterationStartwert_Abfragedialog.TabStop = true;
            this.RB_IterationStartwert_Abfragedialog.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label5);
            this.groupBox3.Controls.Add(this.CHK_Expertenmodus);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // CHK_Expertenmodus
            // 
            resources.ApplyResources(this.CHK_Expertenmodus, "CHK_Expertenmodus");
            this.CHK_Expertenmodus.Name = "CHK_Expertenmodus";
            this.CHK_Expertenmodus.UseVisualStyleBackColor = true;
            // 
            // OptionenView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "OptionenView";
            this.Load += new System.EventHandler(this.OptionenView_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private Button BT_Cancel;
        private Button BT_OK;
        private GroupBox groupBox1;
        private Label label2;
        private TextBox TXT_MaxBindung_Bereitschaft;
        private CheckBox CHK_MaxBindung_Bereitschaft;
        private GroupBox groupBox2;
        private RadioButton RB_IterationStartwert_Leistung;
        private RadioButton RB_IterationStartwert_Volumen;
        private RadioButton RB_IterationStartwert_Abfragedialog;
        private Label label3;
        private Label label4;
        private Label label1;
        private Label label6;
        private TextBox TXT_MaxBindung_Vorwaermung;
        private CheckBox CHK_MaxBindung_Vorwaermung;
        private GroupBox groupBox3;
        private Label label5;
        private CheckBox CHK_Expertenmodus;
    }

        #endregion
}
