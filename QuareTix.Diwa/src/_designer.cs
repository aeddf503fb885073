/*
 * Builds the control tree: a legend panel holding the message grid and the legend picture, and a
 * drawing panel holding the diagram picture and a navigation panel with buttons, labels and the
 * zoom trackbar. Positions, sizes and texts come from the resource file, and events are wired to
 * the handlers in View.cs. Disposing releases the component container that owns both tooltips.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;

namespace QuareTix.Diwa {
    partial class DiagrammView {
        /// <summary>
        /// Both ToolTips are created with this container, so disposing it in Dispose also releases
        /// them.
        /// </summary>
        private IContainer components;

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

        #region component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QuareTix.Diwa.DiagrammView));
            this.PNL_Legende = new System.Windows.Forms.Panel();
            this.LST_Meldungen = new System.Windows.Forms.DataGridView();
            this.IMG_Legende = new System.Windows.Forms.PictureBox();
            this.PNL_Zeichenflaeche = new System.Windows.Forms.Panel();
            this.IMG_Diagramm = new System.Windows.Forms.PictureBox();
            this.PNL_Navigation = new System.Windows.Forms.Panel();
            this.LBL_FastForward = new System.Windows.Forms.Label();
            this.LBL_FastBack = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.BT_MoveForward = new System.Windows.Forms.Button();
            this.BT_MoveFastForward = new System.Windows.Forms.Button();
            this.BAR_SkalierungZeitachse = new System.Windows.Forms.TrackBar();
            this.BT_Reset = new System.Windows.Forms.Button();
            this.BT_MoveBack = new System.Windows.Forms.Button();
            this.BT_MoveFastBack = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.HINT_Diagramm = new System.Windows.Forms.ToolTip(this.components);
            this.PNL_Legende.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LST_Meldungen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Legende)).BeginInit();
            this.PNL_Zeichenflaeche.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Diagramm)).BeginInit();
            this.PNL_Navigation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BAR_SkalierungZeitachse)).BeginInit();
            this.SuspendLayout();
            // 
            // PNL_Legende
            // 
            this.PNL_Legende.Controls.Add(this.LST_Meldungen);
            this.PNL_Legende.Controls.Add(this.IMG_Legende);
            resources.ApplyResources(this.PNL_Legende, "PNL_Legende");
            this.PNL_Legende.Name = "PNL_Legende";
            // 
            // LST_Meldungen
            // 
            this.LST_Meldungen.AllowUserToAddRows = false;
            this.LST_Meldungen.AllowUserToDeleteRows = false;
            this.LST_Meldungen.AllowUserToResizeColumns = false;
            this.LST_Meldungen.AllowUserToResizeRows = false;
            this.LST_Meldungen.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCells;
            this.LST_Meldungen.BackgroundColor = System.Drawing.Color.White;
            this.LST_Meldungen.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.LST_Meldungen.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.LST_Meldungen.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.LST_Meldungen.ColumnHeadersVisible = false;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Segoe UI", 9F);
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.LST_Meldungen.DefaultCellStyle = dataGridViewCellStyle4;
            resources.ApplyResources(this.LST_Meldungen, "LST_Meldungen");
            this.LST_Meldungen.MultiSelect = false;
            this.LST_Meldungen.Name = "LST_Meldungen";
            this.LST_Meldungen.ReadOnly = true;
            this.LST_Meldungen.RowHeadersVisible = false;
            this.LST_Meldungen.RowTemplate.Height = 25;
            this.LST_Meldungen.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.LST_Meldungen.ShowCellErrors = false;
            this.LST_Meldungen.ShowCellToolTips = false;
            this.LST_Meldungen.ShowEditingIcon = false;
            this.LST_Meldungen.ShowRowErrors = false;
            this.LST_Meldungen.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.LST_Meldungen_CellPainting);
            this.LST_Meldungen.RowPrePaint += new System.Windows.Forms.DataGridViewRowPrePaintEventHandler(this.LST_Meldungen_RowPrePaint);
            // 
            // IMG_Legende
            // 
            this.IMG_Legende.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.IMG_Legende, "IMG_Legende");
            this.IMG_Legende.Name = "IMG_Legende";
            this.IMG_Legende.TabStop = false;
            this.IMG_Legende.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IMG_Legende_MouseUp);
            // 
            // PNL_Zeichenflaeche
            // 
            this.PNL_Zeichenflaeche.Controls.Add(this.IMG_Diagramm);
            this.PNL_Zeichenflaeche.Controls.Add(this.PNL_Navigation);
            resources.ApplyResources(this.PNL_Zeichenflaeche, "PNL_Zeichenflaeche");
            this.PNL_Zeichenflaeche.Name = "PNL_Zeichenflaeche";
            // 
            // IMG_Diagramm
            // 
            this.IMG_Diagramm.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.IMG_Diagramm, "IMG_Diagramm");
            this.IMG_Diagramm.Name = "IMG_Diagramm";
            this.IMG_Diagramm.TabStop = false;
            this.IMG_Diagramm.MouseMove += new System.Windows.Forms.MouseEventHandler(this.IMG_Diagramm_MouseMove);
            // 
            // PNL_Navigation
            // 
            this.PNL_Navigation.Controls.Add(this.LBL_FastForward);
            this.PNL_Navigation.Controls.Add(this.LBL_FastBack);
            this.PNL_Navigation.Controls.Add(this.label2);
            this.PNL_Navigation.Controls.Add(this.label1);
            this.PNL_Navigation.Controls.Add(this.BT_MoveForward);
            this.PNL_Navigation.Controls.Add(this.BT_MoveFastForward);
            this.PNL_Navigation.Controls.Add(this.BAR_SkalierungZeitachse);
            this.PNL_Navigation.Controls.Add(this.BT_Reset);
            this.PNL_Navigation.Controls.Add(this.BT_MoveBack);
            this.PNL_Navigation.Controls.Add(this.BT_MoveFastBack);
            resources.ApplyResources(this.PNL_Navigation, "PNL_Navigation");
            this.PNL_Navigation.Name = "PNL_Navigation";
            // 
            // LBL_FastForward
            // 
            resources.ApplyResources(this.LBL_FastForward, "LBL_FastForward");
            this.LBL_FastForward.Name = "LBL_FastForward";
            // 
            // LBL_FastBack
            // 
            resources.ApplyResources(this.LBL_FastBack, "LBL_FastBack");
            this.LBL_FastBack.Name = "LBL_FastBack";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // BT_MoveForward
            // 
            resources.ApplyResources(this.BT_MoveForward, "BT_MoveForward");
            this.BT_MoveForward.Name = "BT_MoveForward";
            this.BT_MoveForward.UseVisualStyleBackColor = true;
            this.BT_MoveForward.Click += new System.EventHandler(this.BT_MoveForward_Click);
            // 
            // BT_MoveFastForward
            // 
            resources.ApplyResources(this.BT_MoveFastForward, "BT_MoveFastForward");
            this.BT_MoveFastForward.Name = "BT_MoveFastForward";
            this.BT_MoveFastForward.UseVisualStyleBackColor = true;
            this.BT_MoveFastForward.Click += new System.EventHandler(this.BT_MoveFastForward_Click);
            // 
            // BAR_SkalierungZeitachse
            // 
            resources.ApplyResources(this.BAR_SkalierungZeitachse, "BAR_SkalierungZeitachse");
            this.BAR_SkalierungZeitachse.Minimum = 1;
            this.BAR_SkalierungZeitachse.Name = "BAR_SkalierungZeitachse";
            this.BAR_SkalierungZeitachse.Value = 1;
            this.BAR_SkalierungZeitachse.Scroll += new System.EventHandler(this.BAR_SkalierungZeitachse_Scroll);
            // 
            // BT_Reset
            // 
            resources.ApplyResources(this.BT_Reset, "BT_Reset");
            this.BT_Reset.Name = "BT_Reset";
            this.BT_Reset.UseVisualStyleBackColor = true;
            this.BT_Reset.Click += new System.EventHandler(this.BT_Reset_Click);
            // 
            // BT_MoveBack
            // 
            resources.ApplyResources(this.BT_MoveBack, "BT_MoveBack");
            this.BT_MoveBack.Name = "BT_MoveBack";
            this.BT_MoveBack.UseVisualStyleBackColor = true;
            this.BT_MoveBack.Click += new System.EventHandler(this.BT_MoveBack_Click);
            // 
            // BT_MoveFastBack
            // 
            resources.ApplyResources(this.BT_MoveFastBack, "BT_MoveFastBack");
            this.BT_MoveFastBack.Name = "BT_MoveFastBack";
            this.BT_MoveFastBack.UseVisualStyleBackColor = true;
            this.BT_MoveFastBack.Click += new System.EventHandler(this.BT_MoveFastBack_Click);
            // 
            // HINT_Diagramm
            // 
            this.HINT_Diagramm.OwnerDraw = true;
            this.HINT_Diagramm.Draw += new System.Windows.Forms.DrawToolTipEventHandler(this.HINT_Diagramm_Draw);
            this.HINT_Diagramm.Popup += new System.Windows.Forms.PopupEventHandler(this.HINT_Diagramm_Popup);
            // 
            // DiagrammView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.PNL_Zeichenflaeche);
            this.Controls.Add(this.PNL_Legende);
            this.Name = "DiagrammView";
            this.Resize += new System.EventHandler(this.DiagrammView_Resize);
            this.PNL_Legende.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.LST_Meldungen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Legende)).EndInit();
            this.PNL_Zeichenflaeche.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Diagramm)).EndInit();
            this.PNL_Navigation.ResumeLayout(false);
            this.PNL_Navigation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BAR_SkalierungZeitachse)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Panel PNL_Legende;
        private Panel PNL_Zeichenflaeche;
        private Panel PNL_Navigation;
        private PictureBox IMG_Diagramm;
        private PictureBox IMG_Legende;
        private DataGridView LST_Meldungen;
        private Label LBL_FastForward;
        private Label LBL_FastBack;
        private Label label2;
        private Label label1;
        private Button BT_MoveForward;
        private Button BT_MoveFastForward;
        /// <summary>
        /// Its Minimum and starting Value are both 1, which bounds what ZoomStufe may set.
        /// </summary>
        private TrackBar BAR_SkalierungZeitachse;
        private Button BT_Reset;
        private Button BT_MoveBack;
        private Button BT_MoveFastBack;
        private ToolTip toolTip1;
        /// <summary>
        /// Set only through SetPresenter and null until then.
        /// </summary>
        private DiagrammPresenter _presenter;
        private ToolTip HINT_Diagramm;
    }
}
