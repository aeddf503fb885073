namespace QuareTix.Diwa
{
    partial class AddZapfstelleDlg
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddZapfstelleDlg));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TXT_Anzahl = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.RB_Ungenormt = new System.Windows.Forms.RadioButton();
            this.RB_DIN4708 = new System.Windows.Forms.RadioButton();
            this.BT_Cancel = new System.Windows.Forms.Button();
            this.BT_OK = new System.Windows.Forms.Button();
            this.LST_Zapfstellen = new System.Windows.Forms.DataGridView();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LST_Zapfstellen)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.TXT_Anzahl);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Controls.Add(this.RB_Ungenormt);
            this.groupBox1.Controls.Add(this.RB_DIN4708);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // TXT_Anzahl
            // 
            resources.ApplyResources(this.TXT_Anzahl, "TXT_Anzahl");
            this.TXT_Anzahl.Name = "TXT_Anzahl";
            this.TXT_Anzahl.TextChanged += new System.EventHandler(this.TXT_Anzahl_TextChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // RB_Ungenormt
            // 
            resources.ApplyResources(this.RB_Ungenormt, "RB_Ungenormt");
            this.RB_Ungenormt.Name = "RB_Ungenormt";
            this.RB_Ungenormt.TabStop = true;
            this.RB_Ungenormt.UseVisualStyleBackColor = true;
            this.RB_Ungenormt.CheckedChanged += new System.EventHandler(this.RB_DIN4708_CheckedChanged);
            // 
            // RB_DIN4708
            // 
            resources.ApplyResources(this.RB_DIN4708, "RB_DIN4708");
            this.RB_DIN4708.Name = "RB_DIN4708";
            this.RB_DIN4708.TabStop = true;
            this.RB_DIN4708.UseVisualStyleBackColor = true;
            this.RB_DIN4708.CheckedChanged += new System.EventHandler(this.RB_DIN4708_CheckedChanged);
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
            // LST_Zapfstellen
            // 
            this.LST_Zapfstellen.AllowUserToAddRows = false;
            this.LST_Zapfstellen.AllowUserToDeleteRows = false;
            this.LST_Zapfstellen.AllowUserToOrderColumns = true;
            this.LST_Zapfstellen.AllowUserToResizeRows = false;
            resources.ApplyResources(this.LST_Zapfstellen, "LST_Zapfstellen");
            this.LST_Zapfstellen.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.LST_Zapfstellen.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LST_Zapfstellen.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.LST_Zapfstellen.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.LST_Zapfstellen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LST_Zapfstellen.MultiSelect = false;
            this.LST_Zapfstellen.Name = "LST_Zapfstellen";
            this.LST_Zapfstellen.ReadOnly = true;
            this.LST_Zapfstellen.RowHeadersVisible = false;
            this.LST_Zapfstellen.RowTemplate.Height = 25;
            this.LST_Zapfstellen.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LST_Zapfstellen.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.LST_Zapfstellen_CellDoubleClick);
            // 
            // AddZapfstelleDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LST_Zapfstellen);
            this.Controls.Add(this.BT_OK);
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.groupBox1);
            this.Name = "AddZapfstelleDlg";
            this.Load += new System.EventHandler(this.AddZapfstelleDlg_Load);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LST_Zapfstellen)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TextBox TXT_Anzahl;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton RB_Ungenormt;
        private System.Windows.Forms.RadioButton RB_DIN4708;
        private System.Windows.Forms.Button BT_Cancel;
        private System.Windows.Forms.Button BT_OK;
        private System.Windows.Forms.DataGridView LST_Zapfstellen;
    }
}
