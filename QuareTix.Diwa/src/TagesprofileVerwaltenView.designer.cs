using System.ComponentModel;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    partial class TagesprofileVerwaltenView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        	System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TagesprofileVerwaltenView));
        	this.panel1 = new System.Windows.Forms.Panel();
        	this.BT_Delete = new System.Windows.Forms.Button();
        	this.BT_Copy = new System.Windows.Forms.Button();
        	this.BT_Import = new System.Windows.Forms.Button();
        	this.BT_ExportDINEN12831 = new System.Windows.Forms.Button();
        	this.BT_Save = new System.Windows.Forms.Button();
        	this.BT_Select = new System.Windows.Forms.Button();
        	this.BT_Close = new System.Windows.Forms.Button();
        	this.panel2 = new System.Windows.Forms.Panel();
        	this.panel4 = new System.Windows.Forms.Panel();
        	this.groupBox4 = new System.Windows.Forms.GroupBox();
        	this.PNL_InfosSystemProfile = new System.Windows.Forms.Panel();
        	this.LBL_Informationen = new System.Windows.Forms.Label();
        	this.LBL_IstEinBenutzerdefiniertesTagesprofil = new System.Windows.Forms.Label();
        	this.panel5 = new System.Windows.Forms.Panel();
        	this.panel7 = new System.Windows.Forms.Panel();
        	this.groupBox3 = new System.Windows.Forms.GroupBox();
        	this.RB_Diagramm_Intervalle = new System.Windows.Forms.RadioButton();
        	this.RB_Diagramm_Summenlinie = new System.Windows.Forms.RadioButton();
        	this.IMG_Diagramm = new System.Windows.Forms.PictureBox();
        	this.splitter2 = new System.Windows.Forms.Splitter();
        	this.panel6 = new System.Windows.Forms.Panel();
        	this.groupBox2 = new System.Windows.Forms.GroupBox();
        	this.GRID_Daten = new System.Windows.Forms.DataGridView();
        	this.LBL_Gesamtbedarf = new System.Windows.Forms.Label();
        	this.label2 = new System.Windows.Forms.Label();
        	this.CMB_TabelleEinheit = new System.Windows.Forms.ComboBox();
        	this.label1 = new System.Windows.Forms.Label();
        	this.groupBox1 = new System.Windows.Forms.GroupBox();
        	this.RB_OhneVerteilverluste = new System.Windows.Forms.RadioButton();
        	this.RB_InklVerteilverluste = new System.Windows.Forms.RadioButton();
        	this.label3 = new System.Windows.Forms.Label();
        	this.TXT_Name = new System.Windows.Forms.TextBox();
        	this.label20 = new System.Windows.Forms.Label();
        	this.splitter1 = new System.Windows.Forms.Splitter();
        	this.panel3 = new System.Windows.Forms.Panel();
        	this.TREE_Profiles = new System.Windows.Forms.TreeView();
        	this.panel1.SuspendLayout();
        	this.panel2.SuspendLayout();
        	this.panel4.SuspendLayout();
        	this.groupBox4.SuspendLayout();
        	this.PNL_InfosSystemProfile.SuspendLayout();
        	this.panel5.SuspendLayout();
        	this.panel7.SuspendLayout();
        	this.groupBox3.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.IMG_Diagramm)).BeginInit();
        	this.panel6.SuspendLayout();
        	this.groupBox2.SuspendLayout();
        	((System.ComponentModel.ISupportInitialize)(this.GRID_Daten)).BeginInit();
        	this.groupBox1.SuspendLayout();
        	this.panel3.SuspendLayout();
        	this.SuspendLayout();
        	// 
        	// panel1
        	// 
        	this.panel1.Controls.Add(this.BT_Delete);
        	this.panel1.Controls.Add(this.BT_Copy);
        	this.panel1.Controls.Add(this.BT_Import);
        	this.panel1.Controls.Add(this.BT_ExportDINEN12831);
        	this.panel1.Controls.Add(this.BT_Save);
        	this.panel1.Controls.Add(this.BT_Select);
        	this.panel1.Controls.Add(this.BT_Close);
        	resources.ApplyResources(this.panel1, "panel1");
        	this.panel1.Name = "panel1";
        	// 
        	// BT_Delete
        	// 
        	resources.ApplyResources(this.BT_Delete, "BT_Delete");
        	this.BT_Delete.Name = "BT_Delete";
        	this.BT_Delete.UseVisualStyleBackColor = true;
        	this.BT_Delete.Click += new System.EventHandler(this.BT_Delete_Click);
        	// 
        	// BT_Copy
        	// 
        	resources.ApplyResources(this.BT_Copy, "BT_Copy");
        	this.BT_Copy.Name = "BT_Copy";
        	this.BT_Copy.UseVisualStyleBackColor = true;
        	this.BT_Copy.Click += new System.EventHandler(this.BT_Copy_Click);
        	// 
        	// BT_Import
        	// 
        	resources.ApplyResources(this.BT_Import, "BT_Import");
        	this.BT_Import.Name = "BT_Import";
        	this.BT_Import.UseVisualStyleBackColor = true;
        	this.BT_Import.Click += new System.EventHandler(this.BT_Import_Click);
        	// 
        	// BT_ExportDINEN12831
        	// 
        	resources.ApplyResources(this.BT_ExportDINEN12831, "BT_ExportDINEN12831");
        	this.BT_ExportDINEN12831.Name = "BT_ExportDINEN12831";
        	this.BT_ExportDINEN12831.UseVisualStyleBackColor = true;
        	this.BT_ExportDINEN12831.Click += new System.EventHandler(this.BT_ExportDINEN12831_Click);
        	// 
        	// BT_Save
        	// 
        	resources.ApplyResources(this.BT_Save, "BT_Save");
        	this.BT_Save.Name = "BT_Save";
        	this.BT_Save.UseVisualStyleBackColor = true;
        	this.BT_Save.Click += new System.EventHandler(this.BT_Save_Click);
        	// 
        	// BT_Select
        	// 
        	resources.ApplyResources(this.BT_Select, "BT_Select");
        	this.BT_Select.Name = "BT_Select";
        	this.BT_Select.UseVisualStyleBackColor = true;
        	this.BT_Select.Click += new System.EventHandler(this.BT_Select_Click);
        	// 
        	// BT_Close
        	// 
        	resources.ApplyResources(this.BT_Close, "BT_Close");
        	this.BT_Close.Name = "BT_Close";
        	this.BT_Close.UseVisualStyleBackColor = true;
        	this.BT_Close.Click += new System.EventHandler(this.BT_Close_Click);
        	// 
        	// panel2
        	// 
        	this.panel2.Controls.Add(this.panel4);
        	this.panel2.Controls.Add(this.splitter1);
        	this.panel2.Controls.Add(this.panel3);
        	resources.ApplyResources(this.panel2, "panel2");
        	this.panel2.Name = "panel2";
        	// 
        	// panel4
        	// 
        	this.panel4.Controls.Add(this.groupBox4);
        	this.panel4.Controls.Add(this.panel5);
        	this.panel4.Controls.Add(this.groupBox1);
        	resources.ApplyResources(this.panel4, "panel4");
        	this.panel4.Name = "panel4";
        	// 
        	// groupBox4
        	// 
        	resources.ApplyResources(this.groupBox4, "groupBox4");
        	this.groupBox4.Controls.Add(this.PNL_InfosSystemProfile);
        	this.groupBox4.Controls.Add(this.LBL_IstEinBenutzerdefiniertesTagesprofil);
        	this.groupBox4.Name = "groupBox4";
        	this.groupBox4.TabStop = false;
        	// 
        	// PNL_InfosSystemProfile
        	// 
        	this.PNL_InfosSystemProfile.Controls.Add(this.LBL_Informationen);
        	resources.ApplyResources(this.PNL_InfosSystemProfile, "PNL_InfosSystemProfile");
        	this.PNL_InfosSystemProfile.Name = "PNL_InfosSystemProfile";
        	// 
        	// LBL_Informationen
        	// 
        	resources.ApplyResources(this.LBL_Informationen, "LBL_Informationen");
        	this.LBL_Informationen.Name = "LBL_Informationen";
        	// 
        	// LBL_IstEinBenutzerdefiniertesTagesprofil
        	// 
        	resources.ApplyResources(this.LBL_IstEinBenutzerdefiniertesTagesprofil, "LBL_IstEinBenutzerdefiniertesTagesprofil");
        	this.LBL_IstEinBenutzerdefiniertesTagesprofil.Name = "LBL_IstEinBenutzerdefiniertesTagesprofil";
        	// 
        	// panel5
        	// 
        	resources.ApplyResources(this.panel5, "panel5");
        	this.panel5.Controls.Add(this.panel7);
        	this.panel5.Controls.Add(this.splitter2);
        	this.panel5.Controls.Add(this.panel6);
        	this.panel5.Name = "panel5";
        	// 
        	// panel7
        	// 
        	this.panel7.Controls.Add(this.groupBox3);
        	resources.ApplyResources(this.panel7, "panel7");
        	this.panel7.Name = "panel7";
        	// 
        	// groupBox3
        	// 
        	this.groupBox3.Controls.Add(this.RB_Diagramm_Intervalle);
        	this.groupBox3.Controls.Add(this.RB_Diagramm_Summenlinie);
        	this.groupBox3.Controls.Add(this.IMG_Diagramm);
        	resources.ApplyResources(this.groupBox3, "groupBox3");
        	this.groupBox3.Name = "groupBox3";
        	this.groupBox3.TabStop = false;
        	// 
        	// RB_Diagramm_Intervalle
        	// 
        	resources.ApplyResources(this.RB_Diagramm_Intervalle, "RB_Diagramm_Intervalle");
        	this.RB_Diagramm_Intervalle.Name = "RB_Diagramm_Intervalle";
        	this.RB_Diagramm_Intervalle.TabStop = true;
        	this.RB_Diagramm_Intervalle.UseVisualStyleBackColor = true;
        	this.RB_Diagramm_Intervalle.Click += new System.EventHandler(this.DiagrammAnsichtChanged);
        	// 
        	// RB_Diagramm_Summenlinie
        	// 
        	resources.ApplyResources(this.RB_Diagramm_Summenlinie, "RB_Diagramm_Summenlinie");
        	this.RB_Diagramm_Summenlinie.Name = "RB_Diagramm_Summenlinie";
        	this.RB_Diagramm_Summenlinie.TabStop = true;
        	this.RB_Diagramm_Summenlinie.UseVisualStyleBackColor = true;
        	this.RB_Diagramm_Summenlinie.Click += new System.EventHandler(this.DiagrammAnsichtChanged);
        	// 
        	// IMG_Diagramm
        	// 
        	resources.ApplyResources(this.IMG_Diagramm, "IMG_Diagramm");
        	this.IMG_Diagramm.Name = "IMG_Diagramm";
        	this.IMG_Diagramm.TabStop = false;
        	// 
        	// splitter2
        	// 
        	resources.ApplyResources(this.splitter2, "splitter2");
        	this.splitter2.Name = "splitter2";
        	this.splitter2.TabStop = false;
        	this.splitter2.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter2_SplitterMoved);
        	// 
        	// panel6
        	// 
        	this.panel6.Controls.Add(this.groupBox2);
        	resources.ApplyResources(this.panel6, "panel6");
        	this.panel6.Name = "panel6";
        	// 
        	// groupBox2
        	// 
        	this.groupBox2.Controls.Add(this.GRID_Daten);
        	this.groupBox2.Controls.Add(this.LBL_Gesamtbedarf);
        	this.groupBox2.Controls.Add(this.label2);
        	this.groupBox2.Controls.Add(this.CMB_TabelleEinheit);
        	this.groupBox2.Controls.Add(this.label1);
        	resources.ApplyResources(this.groupBox2, "groupBox2");
        	this.groupBox2.Name = "groupBox2";
        	this.groupBox2.TabStop = false;
        	// 
        	// GRID_Daten
        	// 
        	this.GRID_Daten.AllowUserToAddRows = false;
        	this.GRID_Daten.AllowUserToDeleteRows = false;
        	this.GRID_Daten.AllowUserToResizeColumns = false;
        	this.GRID_Daten.AllowUserToResizeRows = false;
        	resources.ApplyResources(this.GRID_Daten, "GRID_Daten");
        	this.GRID_Daten.BorderStyle = System.Windows.Forms.BorderStyle.None;
        	this.GRID_Daten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
        	this.GRID_Daten.MultiSelect = false;
        	this.GRID_Daten.Name = "GRID_Daten";
        	this.GRID_Daten.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
        	this.GRID_Daten.ShowCellErrors = false;
        	this.GRID_Daten.ShowCellToolTips = false;
        	this.GRID_Daten.ShowRowErrors = false;
        	this.GRID_Daten.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.GRID_Daten_CellBeginEdit);
        	this.GRID_Daten.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.GRID_Daten_CellEndEdit);
        	this.GRID_Daten.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.GRID_Daten_CellPainting);
        	this.GRID_Daten.SelectionChanged += new System.EventHandler(this.GRID_Daten_SelectionChanged);
        	// 
        	// LBL_Gesamtbedarf
        	// 
        	resources.ApplyResources(this.LBL_Gesamtbedarf, "LBL_Gesamtbedarf");
        	this.LBL_Gesamtbedarf.Name = "LBL_Gesamtbedarf";
        	// 
        	// label2
        	// 
        	resources.ApplyResources(this.label2, "label2");
        	this.label2.Name = "label2";
        	// 
        	// CMB_TabelleEinheit
        	// 
        	resources.ApplyResources(this.CMB_TabelleEinheit, "CMB_TabelleEinheit");
        	this.CMB_TabelleEinheit.FormattingEnabled = true;
        	this.CMB_TabelleEinheit.Name = "CMB_TabelleEinheit";
        	this.CMB_TabelleEinheit.SelectedIndexChanged += new System.EventHandler(this.CMB_TabelleEinheit_SelectedIndexChanged);
        	// 
        	// label1
        	// 
        	resources.ApplyResources(this.label1, "label1");
        	this.label1.Name = "label1";
        	// 
        	// groupBox1
        	// 
        	this.groupBox1.Controls.Add(this.RB_OhneVerteilverluste);
        	this.groupBox1.Controls.Add(this.RB_InklVerteilverluste);
        	this.groupBox1.Controls.Add(this.label3);
        	this.groupBox1.Controls.Add(this.TXT_Name);
        	this.groupBox1.Controls.Add(this.label20);
        	resources.ApplyResources(this.groupBox1, "groupBox1");
        	this.groupBox1.Name = "groupBox1";
        	this.groupBox1.TabStop = false;
        	// 
        	// RB_OhneVerteilverluste
        	// 
        	resources.ApplyResources(this.RB_OhneVerteilverluste, "RB_OhneVerteilverluste");
        	this.RB_OhneVerteilverluste.Name = "RB_OhneVerteilverluste";
        	this.RB_OhneVerteilverluste.TabStop = true;
        	this.RB_OhneVerteilverluste.UseVisualStyleBackColor = true;
        	// 
        	// RB_InklVerteilverluste
        	// 
        	resources.ApplyResources(this.RB_InklVerteilverluste, "RB_InklVerteilverluste");
        	this.RB_InklVerteilverluste.Name = "RB_InklVerteilverluste";
        	this.RB_InklVerteilverluste.TabStop = true;
        	this.RB_InklVerteilverluste.UseVisualStyleBackColor = true;
        	// 
        	// label3
        	// 
        	resources.ApplyResources(this.label3, "label3");
        	this.label3.Name = "label3";
        	// 
        	// TXT_Name
        	// 
        	resources.ApplyResources(this.TXT_Name, "TXT_Name");
        	this.TXT_Name.Name = "TXT_Name";
        	// 
        	// label20
        	// 
        	resources.ApplyResources(this.label20, "label20");
        	this.label20.Name = "label20";
        	// 
        	// splitter1
        	// 
        	resources.ApplyResources(this.splitter1, "splitter1");
        	this.splitter1.Name = "splitter1";
        	this.splitter1.TabStop = false;
        	this.splitter1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitter1_SplitterMoved);
        	// 
        	// panel3
        	// 
        	this.panel3.Controls.Add(this.TREE_Profiles);
        	resources.ApplyResources(this.panel3, "panel3");
        	this.panel3.Name = "panel3";
        	// 
        	// TREE_Profiles
        	// 
        	resources.ApplyResources(this.TREE_Profiles, "TREE_Profiles");
        	this.TREE_Profiles.BorderStyle = System.Windows.Forms.BorderStyle.None;
        	this.TREE_Profiles.FullRowSelect = true;
        	this.TREE_Profiles.HideSelection = false;
        	this.TREE_Profiles.Name = "TREE_Profiles";
        	this.TREE_Profiles.ShowLines = false;
        	this.TREE_Profiles.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.TREE_Profiles_BeforeLabelEdit);
        	this.TREE_Profiles.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.TREE_Profiles_BeforeSelect);
        	this.TREE_Profiles.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.TREE_Profiles_AfterSelect);
        	// 
        	// TagesprofileVerwaltenView
        	// 
        	resources.ApplyResources(this, "$this");
        	this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        	this.Controls.Add(this.panel2);
        	this.Controls.Add(this.panel1);
        	this.Name = "TagesprofileVerwaltenView";
        	this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.TagesprofileVerwaltenView_FormClosing);
        	this.Load += new System.EventHandler(this.TagesprofileVerwaltenView_Load);
        	this.Resize += new System.EventHandler(this.TagesprofileVerwaltenView_Resize);
        	this.panel1.ResumeLayout(false);
        	this.panel2.ResumeLayout(false);
        	this.panel4.ResumeLayout(false);
        	this.groupBox4.ResumeLayout(false);
        	this.groupBox4.PerformLayout();
        	this.PNL_InfosSystemProfile.ResumeLayout(false);
        	this.panel5.ResumeLayout(false);
        	this.panel7.ResumeLayout(false);
        	this.groupBox3.ResumeLayout(false);
        	this.groupBox3.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.IMG_Diagramm)).EndInit();
        	this.panel6.ResumeLayout(false);
        	this.groupBox2.ResumeLayout(false);
        	this.groupBox2.PerformLayout();
        	((System.ComponentModel.ISupportInitialize)(this.GRID_Daten)).EndInit();
        	this.groupBox1.ResumeLayout(false);
        	this.groupBox1.PerformLayout();
        	this.panel3.ResumeLayout(false);
        	this.ResumeLayout(false);
        }

        private Panel panel1;
        private Button BT_ExportDINEN12831;
        private Button BT_Save;
        private Button BT_Select;
        private Button BT_Close;
        private Button BT_Delete;
        private Button BT_Copy;
        private Button BT_Import;
        private Panel panel2;
        private Panel panel4;
        private Panel panel5;
        private Panel panel7;
        private GroupBox groupBox3;
        private Splitter splitter2;
        private Panel panel6;
        private GroupBox groupBox2;
        private GroupBox groupBox1;
        private Splitter splitter1;
        private Panel panel3;
        private TreeView TREE_Profiles;
        private RadioButton RB_Diagramm_Intervalle;
        private RadioButton RB_Diagramm_Summenlinie;
        private PictureBox IMG_Diagramm;
        private DataGridView GRID_Daten;
        private Label LBL_Gesamtbedarf;
        private Label label2;
        private ComboBox CMB_TabelleEinheit;
        private Label label1;
        private RadioButton RB_OhneVerteilverluste;
        private RadioButton RB_InklVerteilverluste;
        private Label label3;
        private TextBox TXT_Name;
        private Label label20;
        private GroupBox groupBox4;
        private Panel PNL_InfosSystemProfile;
        private Label LBL_IstEinBenutzerdefiniertesTagesprofil;
        private Label LBL_Informationen;
        #endregion
    }
}
