namespace QuareTix.Diwa
{
    internal partial class ProjektstatusView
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjektstatusView));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.LBL_KeineSpeicherAusgewaehlt = new System.Windows.Forms.Label();
            this.PNL_Statusbar = new System.Windows.Forms.Panel();
            this.BT_NextPage = new System.Windows.Forms.Button();
            this.BT_PreviousPage = new System.Windows.Forms.Button();
            this.BT_Projektbericht = new System.Windows.Forms.Button();
            this.GRID_Daten = new System.Windows.Forms.DataGridView();
            this.LBL_Projekttitel = new System.Windows.Forms.Label();
            this.LAYOUT_Content = new System.Windows.Forms.TableLayoutPanel();
            this.TABS_Speicher = new CategoryPanelGroup();
            this.LBL_Hinweis_Kennzahl = new System.Windows.Forms.Label();
            this.PNL_Statusbar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GRID_Daten)).BeginInit();
            this.LAYOUT_Content.SuspendLayout();
            this.SuspendLayout();
            // 
            // LBL_KeineSpeicherAusgewaehlt
            // 
            resources.ApplyResources(this.LBL_KeineSpeicherAusgewaehlt, "LBL_KeineSpeicherAusgewaehlt");
            this.LBL_KeineSpeicherAusgewaehlt.Name = "LBL_KeineSpeicherAusgewaehlt";
            // 
            // PNL_Statusbar
            // 
            this.PNL_Statusbar.Controls.Add(this.BT_NextPage);
            this.PNL_Statusbar.Controls.Add(this.BT_PreviousPage);
            this.PNL_Statusbar.Controls.Add(this.BT_Projektbericht);
            resources.ApplyResources(this.PNL_Statusbar, "PNL_Statusbar");
            this.PNL_Statusbar.Name = "PNL_Statusbar";
            // 
            // BT_NextPage
            // 
            resources.ApplyResources(this.BT_NextPage, "BT_NextPage");
            this.BT_NextPage.Name = "BT_NextPage";
            this.BT_NextPage.UseVisualStyleBackColor = true;
            this.BT_NextPage.Click += new System.EventHandler(this.BT_NextPage_Click);
            // 
            // BT_PreviousPage
            // 
            resources.ApplyResources(this.BT_PreviousPage, "BT_PreviousPage");
            this.BT_PreviousPage.Name = "BT_PreviousPage";
            this.BT_PreviousPage.UseVisualStyleBackColor = true;
            this.BT_PreviousPage.Click += new System.EventHandler(this.BT_PreviousPage_Click);
            // 
            // BT_Projektbericht
            // 
            resources.ApplyResources(this.BT_Projektbericht, "BT_Projektbericht");
            this.BT_Projektbericht.Name = "BT_Projektbericht";
            this.BT_Projektbericht.UseVisualStyleBackColor = true;
            this.BT_Projektbericht.Click += new System.EventHandler(this.BT_Projektbericht_Click);
            // 
            // GRID_Daten
            // 
            this.GRID_Daten.AllowUserToAddRows = false;
            this.GRID_Daten.AllowUserToDeleteRows = false;
            this.GRID_Daten.AllowUserToOrderColumns = true;
            this.GRID_Daten.AllowUserToResizeColumns = false;
            this.GRID_Daten.AllowUserToResizeRows = false;
            resources.ApplyResources(this.GRID_Daten, "GRID_Daten");
            this.GRID_Daten.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
            this.GRID_Daten.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.GRID_Daten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.GRID_Daten.ColumnHeadersVisible = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.GRID_Daten.DefaultCellStyle = dataGridViewCellStyle1;
            this.GRID_Daten.MultiSelect = false;
            this.GRID_Daten.Name = "GRID_Daten";
            this.GRID_Daten.ReadOnly = true;
            this.GRID_Daten.RowHeadersVisible = false;
            this.GRID_Daten.RowTemplate.ReadOnly = true;
            this.GRID_Daten.ShowCellErrors = false;
            this.GRID_Daten.ShowCellToolTips = false;
            this.GRID_Daten.ShowEditingIcon = false;
            this.GRID_Daten.ShowRowErrors = false;
            // 
            // LBL_Projekttitel
            // 
            resources.ApplyResources(this.LBL_Projekttitel, "LBL_Projekttitel");
            this.LBL_Projekttitel.Name = "LBL_Projekttitel";
            // 
            // LAYOUT_Content
            // 
            resources.ApplyResources(this.LAYOUT_Content, "LAYOUT_Content");
            this.LAYOUT_Content.Controls.Add(this.LBL_Projekttitel, 0, 0);
            this.LAYOUT_Content.Controls.Add(this.GRID_Daten, 0, 1);
            this.LAYOUT_Content.Controls.Add(this.TABS_Speicher, 0, 4);
            this.LAYOUT_Content.Controls.Add(this.PNL_Statusbar, 0, 5);
            this.LAYOUT_Content.Controls.Add(this.LBL_Hinweis_Kennzahl, 0, 3);
            this.LAYOUT_Content.Controls.Add(this.LBL_KeineSpeicherAusgewaehlt, 0, 2);
            this.LAYOUT_Content.Name = "LAYOUT_Content";
            this.LAYOUT_Content.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.tableLayoutPanel1_CellPaint);
            // 
            // TABS_Speicher
            // 
            resources.ApplyResources(this.TABS_Speicher, "TABS_Speicher");
            this.TABS_Speicher.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TABS_Speicher.Name = "TABS_Speicher";
            // 
            // LBL_Hinweis_Kennzahl
            // 
            resources.ApplyResources(this.LBL_Hinweis_Kennzahl, "LBL_Hinweis_Kennzahl");
            this.LBL_Hinweis_Kennzahl.Name = "LBL_Hinweis_Kennzahl";
            // 
            // ProjektstatusView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LAYOUT_Content);
            this.DoubleBuffered = true;
            this.Name = "ProjektstatusView";
            this.Load += new System.EventHandler(this.ProjektstatusView_Load);
            this.PNL_Statusbar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GRID_Daten)).EndInit();
            this.LAYOUT_Content.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LBL_KeineSpeicherAusgewaehlt;
        private System.Windows.Forms.Panel PNL_Statusbar;
        private System.Windows.Forms.Button BT_NextPage;
        private System.Windows.Forms.Button BT_PreviousPage;
        private System.Windows.Forms.Button BT_Projektbericht;
        private System.Windows.Forms.DataGridView GRID_Daten;
        private System.Windows.Forms.Label LBL_Projekttitel;
        private CategoryPanelGroup TABS_Speicher;
        private System.Windows.Forms.TableLayoutPanel LAYOUT_Content;
        private System.Windows.Forms.Label LBL_Hinweis_Kennzahl;
    }
}
