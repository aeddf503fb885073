namespace QuareTix.Diwa
{
	internal partial class SpeicherInfoView
	{
		/// <summary> 
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Alle verwendeten Ressourcen bereinigen.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpeicherInfoView));
			this.BT_Remove = new System.Windows.Forms.Button();
			this.GRP_Heizwasserbedarf = new System.Windows.Forms.GroupBox();
			this.label3 = new System.Windows.Forms.Label();
			this.TXT_HeizwasserbedarfBenutzerDefiniert = new System.Windows.Forms.TextBox();
			this.LBL_HeizwasserbedarfNiedrig = new System.Windows.Forms.Label();
			this.LBL_HeizwasserbedarfHoch = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.RB_HeizwasserbedarfBenutzerDefiniert = new System.Windows.Forms.RadioButton();
			this.RB_HeizwasserbedarfNiedrig = new System.Windows.Forms.RadioButton();
			this.RB_HeizwasserbedarfHoch = new System.Windows.Forms.RadioButton();
			this.LBL_HinweisFriwa = new System.Windows.Forms.Label();
			this.IMG_Product = new System.Windows.Forms.PictureBox();
			this.GRID_Daten = new System.Windows.Forms.DataGridView();
			this.LAYOUT_Daten = new System.Windows.Forms.TableLayoutPanel();
			this.GRP_Heizwasserbedarf.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.IMG_Product)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GRID_Daten)).BeginInit();
			this.LAYOUT_Daten.SuspendLayout();
			this.SuspendLayout();
			// 
			// BT_Remove
			// 
			resources.ApplyResources(this.BT_Remove, "BT_Remove");
			this.BT_Remove.Name = "BT_Remove";
			this.BT_Remove.UseVisualStyleBackColor = true;
			this.BT_Remove.Click += new System.EventHandler(this.BT_Remove_Click);
			// 
			// GRP_Heizwasserbedarf
			// 
			this.GRP_Heizwasserbedarf.Controls.Add(this.label3);
			this.GRP_Heizwasserbedarf.Controls.Add(this.TXT_HeizwasserbedarfBenutzerDefiniert);
			this.GRP_Heizwasserbedarf.Controls.Add(this.LBL_HeizwasserbedarfNiedrig);
			this.GRP_Heizwasserbedarf.Controls.Add(this.LBL_HeizwasserbedarfHoch);
			this.GRP_Heizwasserbedarf.Controls.Add(this.label2);
			this.GRP_Heizwasserbedarf.Controls.Add(this.label1);
			this.GRP_Heizwasserbedarf.Controls.Add(this.RB_HeizwasserbedarfBenutzerDefiniert);
			this.GRP_Heizwasserbedarf.Controls.Add(this.RB_HeizwasserbedarfNiedrig);
			this.GRP_Heizwasserbedarf.Controls.Add(this.RB_HeizwasserbedarfHoch);
			resources.ApplyResources(this.GRP_Heizwasserbedarf, "GRP_Heizwasserbedarf");
			this.GRP_Heizwasserbedarf.Name = "GRP_Heizwasserbedarf";
			this.GRP_Heizwasserbedarf.TabStop = false;
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// TXT_HeizwasserbedarfBenutzerDefiniert
			// 
			resources.ApplyResources(this.TXT_HeizwasserbedarfBenutzerDefiniert, "TXT_HeizwasserbedarfBenutzerDefiniert");
			this.TXT_HeizwasserbedarfBenutzerDefiniert.Name = "TXT_HeizwasserbedarfBenutzerDefiniert";
			this.TXT_HeizwasserbedarfBenutzerDefiniert.KeyUp += new System.Windows.Forms.KeyEventHandler(this.EditKeyUp);
			this.TXT_HeizwasserbedarfBenutzerDefiniert.Leave += new System.EventHandler(this.EditLeave);
			// 
			// LBL_HeizwasserbedarfNiedrig
			// 
			resources.ApplyResources(this.LBL_HeizwasserbedarfNiedrig, "LBL_HeizwasserbedarfNiedrig");
			this.LBL_HeizwasserbedarfNiedrig.Name = "LBL_HeizwasserbedarfNiedrig";
			// 
			// LBL_HeizwasserbedarfHoch
			// 
			resources.ApplyResources(this.LBL_HeizwasserbedarfHoch, "LBL_HeizwasserbedarfHoch");
			this.LBL_HeizwasserbedarfHoch.Name = "LBL_HeizwasserbedarfHoch";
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
			// RB_HeizwasserbedarfBenutzerDefiniert
			// 
			resources.ApplyResources(this.RB_HeizwasserbedarfBenutzerDefiniert, "RB_HeizwasserbedarfBenutzerDefiniert");
			this.RB_HeizwasserbedarfBenutzerDefiniert.Name = "RB_HeizwasserbedarfBenutzerDefiniert";
			this.RB_HeizwasserbedarfBenutzerDefiniert.TabStop = true;
			this.RB_HeizwasserbedarfBenutzerDefiniert.UseVisualStyleBackColor = true;
			this.RB_HeizwasserbedarfBenutzerDefiniert.Click += new System.EventHandler(this.HeizwasserbedarfClick);
			// 
			// RB_HeizwasserbedarfNiedrig
			// 
			resources.ApplyResources(this.RB_HeizwasserbedarfNiedrig, "RB_HeizwasserbedarfNiedrig");
			this.RB_HeizwasserbedarfNiedrig.Name = "RB_HeizwasserbedarfNiedrig";
			this.RB_HeizwasserbedarfNiedrig.TabStop = true;
			this.RB_HeizwasserbedarfNiedrig.UseVisualStyleBackColor = true;
			this.RB_HeizwasserbedarfNiedrig.Click += new System.EventHandler(this.HeizwasserbedarfClick);
			// 
			// RB_HeizwasserbedarfHoch
			// 
			resources.ApplyResources(this.RB_HeizwasserbedarfHoch, "RB_HeizwasserbedarfHoch");
			this.RB_HeizwasserbedarfHoch.Name = "RB_HeizwasserbedarfHoch";
			this.RB_HeizwasserbedarfHoch.TabStop = true;
			this.RB_HeizwasserbedarfHoch.UseVisualStyleBackColor = true;
			this.RB_HeizwasserbedarfHoch.Click += new System.EventHandler(this.HeizwasserbedarfClick);
			// 
			// LBL_HinweisFriwa
			// 
			resources.ApplyResources(this.LBL_HinweisFriwa, "LBL_HinweisFriwa");
			this.LBL_HinweisFriwa.ForeColor = System.Drawing.Color.Red;
			this.LBL_HinweisFriwa.Name = "LBL_HinweisFriwa";
			// 
			// IMG_Product
			// 
			resources.ApplyResources(this.IMG_Product, "IMG_Product");
			this.IMG_Product.Name = "IMG_Product";
			this.IMG_Product.TabStop = false;
			// 
			// GRID_Daten
			// 
			this.GRID_Daten.AllowUserToAddRows = false;
			this.GRID_Daten.AllowUserToDeleteRows = false;
			this.GRID_Daten.AllowUserToResizeColumns = false;
			this.GRID_Daten.AllowUserToResizeRows = false;
			resources.ApplyResources(this.GRID_Daten, "GRID_Daten");
			this.GRID_Daten.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
			this.GRID_Daten.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.GRID_Daten.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
			this.GRID_Daten.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.GRID_Daten.ColumnHeadersVisible = false;
			this.GRID_Daten.MultiSelect = false;
			this.GRID_Daten.Name = "GRID_Daten";
			this.GRID_Daten.ReadOnly = true;
			this.GRID_Daten.RowHeadersVisible = false;
			this.GRID_Daten.RowTemplate.Height = 25;
			this.GRID_Daten.ShowCellErrors = false;
			this.GRID_Daten.ShowCellToolTips = false;
			this.GRID_Daten.ShowEditingIcon = false;
			this.GRID_Daten.ShowRowErrors = false;
			// 
			// LAYOUT_Daten
			// 
			resources.ApplyResources(this.LAYOUT_Daten, "LAYOUT_Daten");
			this.LAYOUT_Daten.Controls.Add(this.GRID_Daten, 0, 0);
			this.LAYOUT_Daten.Controls.Add(this.IMG_Product, 1, 0);
			this.LAYOUT_Daten.Name = "LAYOUT_Daten";
			// 
			// SpeicherInfoView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.LBL_HinweisFriwa);
			this.Controls.Add(this.LAYOUT_Daten);
			this.Controls.Add(this.GRP_Heizwasserbedarf);
			this.Controls.Add(this.BT_Remove);
			this.Name = "SpeicherInfoView";
			this.GRP_Heizwasserbedarf.ResumeLayout(false);
			this.GRP_Heizwasserbedarf.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.IMG_Product)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GRID_Daten)).EndInit();
			this.LAYOUT_Daten.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Button BT_Remove;
		private System.Windows.Forms.GroupBox GRP_Heizwasserbedarf;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox TXT_HeizwasserbedarfBenutzerDefiniert;
		private System.Windows.Forms.Label LBL_HeizwasserbedarfNiedrig;
		private System.Windows.Forms.Label LBL_HeizwasserbedarfHoch;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton RB_HeizwasserbedarfBenutzerDefiniert;
		private System.Windows.Forms.RadioButton RB_HeizwasserbedarfNiedrig;
		private System.Windows.Forms.RadioButton RB_HeizwasserbedarfHoch;
		private System.Windows.Forms.Label LBL_HinweisFriwa;
		private System.Windows.Forms.PictureBox IMG_Product;
		private System.Windows.Forms.DataGridView GRID_Daten;
		private System.Windows.Forms.TableLayoutPanel LAYOUT_Daten;
	}
}
