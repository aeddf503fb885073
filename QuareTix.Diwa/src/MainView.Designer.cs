namespace QuareTix.Diwa
{
    partial class MainView
    {
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer? components = null;

        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Vom Windows Form-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MNU_File = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_NewProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.MI_OpenProject = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.MI_SaveProject = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_SaveProjectAs = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.MI_Projektbericht = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.MI_BedarfExportieren = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_StartDesigner = new System.Windows.Forms.ToolStripMenuItem();
            this.SEP_LetzteProjekteOben = new System.Windows.Forms.ToolStripSeparator();
            this.MI_CloseApplication = new System.Windows.Forms.ToolStripMenuItem();
            this.MNU_Hydra = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_HydraExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.extrasToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Optionen = new System.Windows.Forms.ToolStripMenuItem();
            this.hilfeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_ShowHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MI_Datenerfassungsblatt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.MI_Info = new System.Windows.Forms.ToolStripMenuItem();
            this.PNL_Navigation = new System.Windows.Forms.Panel();
            this.PNL_Logo = new System.Windows.Forms.Panel();
            this.IMG_Logo = new System.Windows.Forms.PictureBox();
            this.LAYOUT_Main = new System.Windows.Forms.TableLayoutPanel();
            this.LAYOUT_LeftBar = new System.Windows.Forms.TableLayoutPanel();
            this.LAYOUT_Content = new System.Windows.Forms.TableLayoutPanel();
            this.menuStrip1.SuspendLayout();
            this.PNL_Logo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Logo)).BeginInit();
            this.LAYOUT_Main.SuspendLayout();
            this.LAYOUT_LeftBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MNU_File,
            this.MNU_Hydra,
            this.extrasToolStripMenuItem,
            this.hilfeToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // MNU_File
            // 
            this.MNU_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_NewProject,
            this.toolStripMenuItem1,
            this.MI_OpenProject,
            this.toolStripMenuItem2,
            this.MI_SaveProject,
            this.MI_SaveProjectAs,
            this.toolStripMenuItem3,
            this.MI_Projektbericht,
            this.toolStripMenuItem4,
            this.MI_BedarfExportieren,
            this.MI_StartDesigner,
            this.SEP_LetzteProjekteOben,
            this.MI_CloseApplication});
            this.MNU_File.Name = "MNU_File";
            resources.ApplyResources(this.MNU_File, "MNU_File");
            this.MNU_File.DropDownOpening += new System.EventHandler(this.MNU_File_DropDownOpening);
            // 
            // MI_NewProject
            // 
            this.MI_NewProject.Name = "MI_NewProject";
            resources.ApplyResources(this.MI_NewProject, "MI_NewProject");
            this.MI_NewProject.Click += new System.EventHandler(this.MI_NewProject_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // MI_OpenProject
            // 
            this.MI_OpenProject.Name = "MI_OpenProject";
            resources.ApplyResources(this.MI_OpenProject, "MI_OpenProject");
            this.MI_OpenProject.Click += new System.EventHandler(this.MI_OpenProject_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // MI_SaveProject
            // 
            this.MI_SaveProject.Name = "MI_SaveProject";
            resources.ApplyResources(this.MI_SaveProject, "MI_SaveProject");
            this.MI_SaveProject.Click += new System.EventHandler(this.MI_SaveProject_Click);
            // 
            // MI_SaveProjectAs
            // 
            this.MI_SaveProjectAs.Name = "MI_SaveProjectAs";
            resources.ApplyResources(this.MI_SaveProjectAs, "MI_SaveProjectAs");
            this.MI_SaveProjectAs.Click += new System.EventHandler(this.MI_SaveProjectAs_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // MI_Projektbericht
            // 
            this.MI_Projektbericht.Name = "MI_Projektbericht";
            resources.ApplyResources(this.MI_Projektbericht, "MI_Projektbericht");
            this.MI_Projektbericht.Click += new System.EventHandler(this.MI_Projektbericht_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            // 
            // MI_BedarfExportieren
            // 
            this.MI_BedarfExportieren.Name = "MI_BedarfExportieren";
            resources.ApplyResources(this.MI_BedarfExportieren, "MI_BedarfExportieren");
            this.MI_BedarfExportieren.Click += new System.EventHandler(this.MI_BedarfExportieren_Click);
            // 
            // MI_StartDesigner
            // 
            this.MI_StartDesigner.Name = "MI_StartDesigner";
            resources.ApplyResources(this.MI_StartDesigner, "MI_StartDesigner");
            // 
            // SEP_LetzteProjekteOben
            // 
            this.SEP_LetzteProjekteOben.Name = "SEP_LetzteProjekteOben";
            resources.ApplyResources(this.SEP_LetzteProjekteOben, "SEP_LetzteProjekteOben");
            // 
            // MI_CloseApplication
            // 
            this.MI_CloseApplication.Name = "MI_CloseApplication";
            resources.ApplyResources(this.MI_CloseApplication, "MI_CloseApplication");
            this.MI_CloseApplication.Click += new System.EventHandler(this.MI_CloseApplication_Click);
            // 
            // MNU_Hydra
            // 
            this.MNU_Hydra.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_HydraExport,
            this.toolStripMenuItem5});
            this.MNU_Hydra.Name = "MNU_Hydra";
            resources.ApplyResources(this.MNU_Hydra, "MNU_Hydra");
            // 
            // MI_HydraExport
            // 
            this.MI_HydraExport.Name = "MI_HydraExport";
            resources.ApplyResources(this.MI_HydraExport, "MI_HydraExport");
            this.MI_HydraExport.Click += new System.EventHandler(this.MI_HydraExport_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            // 
            // extrasToolStripMenuItem
            // 
            this.extrasToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_Optionen});
            this.extrasToolStripMenuItem.Name = "extrasToolStripMenuItem";
            resources.ApplyResources(this.extrasToolStripMenuItem, "extrasToolStripMenuItem");
            // 
            // MI_Optionen
            // 
            this.MI_Optionen.Name = "MI_Optionen";
            resources.ApplyResources(this.MI_Optionen, "MI_Optionen");
            this.MI_Optionen.Click += new System.EventHandler(this.MI_Optionen_Click);
            // 
            // hilfeToolStripMenuItem
            // 
            this.hilfeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MI_ShowHelp,
            this.MI_Datenerfassungsblatt,
            this.toolStripMenuItem6,
            this.MI_Info});
            this.hilfeToolStripMenuItem.Name = "hilfeToolStripMenuItem";
            resources.ApplyResources(this.hilfeToolStripMenuItem, "hilfeToolStripMenuItem");
            // 
            // MI_ShowHelp
            // 
            this.MI_ShowHelp.Name = "MI_ShowHelp";
            resources.ApplyResources(this.MI_ShowHelp, "MI_ShowHelp");
            this.MI_ShowHelp.Click += new System.EventHandler(this.MI_ShowHelp_Click);
            // 
            // MI_Datenerfassungsblatt
            // 
            this.MI_Datenerfassungsblatt.Name = "MI_Datenerfassungsblatt";
            resources.ApplyResources(this.MI_Datenerfassungsblatt, "MI_Datenerfassungsblatt");
            this.MI_Datenerfassungsblatt.Click += new System.EventHandler(this.MI_Datenerfassungsblatt_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            // 
            // MI_Info
            // 
            this.MI_Info.Name = "MI_Info";
            resources.ApplyResources(this.MI_Info, "MI_Info");
            this.MI_Info.Click += new System.EventHandler(this.MI_Info_Click);
            // 
            // PNL_Navigation
            // 
            resources.ApplyResources(this.PNL_Navigation, "PNL_Navigation");
            this.PNL_Navigation.Name = "PNL_Navigation";
            // 
            // PNL_Logo
            // 
            resources.ApplyResources(this.PNL_Logo, "PNL_Logo");
            this.PNL_Logo.Controls.Add(this.IMG_Logo);
            this.PNL_Logo.Name = "PNL_Logo";
            // 
            // IMG_Logo
            // 
            resources.ApplyResources(this.IMG_Logo, "IMG_Logo");
            this.IMG_Logo.Name = "IMG_Logo";
            this.IMG_Logo.TabStop = false;
            // 
            // LAYOUT_Main
            // 
            resources.ApplyResources(this.LAYOUT_Main, "LAYOUT_Main");
            this.LAYOUT_Main.Controls.Add(this.LAYOUT_LeftBar, 0, 0);
            this.LAYOUT_Main.Controls.Add(this.LAYOUT_Content, 1, 0);
            this.LAYOUT_Main.Name = "LAYOUT_Main";
            // 
            // LAYOUT_LeftBar
            // 
            resources.ApplyResources(this.LAYOUT_LeftBar, "LAYOUT_LeftBar");
            this.LAYOUT_LeftBar.Controls.Add(this.PNL_Logo, 0, 0);
            this.LAYOUT_LeftBar.Controls.Add(this.PNL_Navigation, 0, 1);
            this.LAYOUT_LeftBar.Name = "LAYOUT_LeftBar";
            // 
            // LAYOUT_Content
            // 
            resources.ApplyResources(this.LAYOUT_Content, "LAYOUT_Content");
            this.LAYOUT_Content.Name = "LAYOUT_Content";
            this.LAYOUT_Content.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.LAYOUT_Content_CellPaint);
            // 
            // MainView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LAYOUT_Main);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainView";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainView_FormClosing);
            this.Load += new System.EventHandler(this.MainView_Load);
            typeof(System.Windows.Forms.Control).GetEvent("DpiChangedAfterParent")?.AddEventHandler(this, new System.EventHandler(this.MainView_DpiChangedAfterParent));
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.PNL_Logo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Logo)).EndInit();
            this.LAYOUT_Main.ResumeLayout(false);
            this.LAYOUT_LeftBar.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip1 = null!;
        private System.Windows.Forms.ToolStripMenuItem MNU_File = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_NewProject = null!;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1 = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_OpenProject = null!;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2 = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_SaveProject = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_SaveProjectAs = null!;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3 = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_Projektbericht = null!;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4 = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_BedarfExportieren = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_StartDesigner = null!;
        private System.Windows.Forms.ToolStripSeparator SEP_LetzteProjekteOben = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_CloseApplication = null!;
        private System.Windows.Forms.ToolStripMenuItem MNU_Hydra = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_HydraExport = null!;
        private System.Windows.Forms.ToolStripMenuItem hilfeToolStripMenuItem = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_ShowHelp = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_Datenerfassungsblatt = null!;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6 = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_Info = null!;
        private System.Windows.Forms.Panel PNL_Navigation = null!;
        private System.Windows.Forms.Panel PNL_Logo = null!;
        private System.Windows.Forms.PictureBox IMG_Logo = null!;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5 = null!;
        private System.Windows.Forms.TableLayoutPanel LAYOUT_Main = null!;
        private System.Windows.Forms.TableLayoutPanel LAYOUT_Content = null!;
        private System.Windows.Forms.TableLayoutPanel LAYOUT_LeftBar = null!;
        private System.Windows.Forms.ToolStripMenuItem extrasToolStripMenuItem = null!;
        private System.Windows.Forms.ToolStripMenuItem MI_Optionen = null!;
    }
}
