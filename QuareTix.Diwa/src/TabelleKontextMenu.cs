/*
 * A small modal dialog that shows an info text and a numeric spinner, and reports the outcome
 * through DialogResult. The caller sets Infotext, Wert, MaxAnzahl and WertEnabled before
 * ShowDialog and reads Wert afterwards. OK can only be used while the spinner value is above zero,
 * and Return in the spinner confirms in the same way.
 */
using System;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
	internal class TabelleKontextMenu : Form
	{
		#region Designer

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label LBL_Infotext;
		private System.Windows.Forms.Button BT_Ok;
		private System.Windows.Forms.Button BT_Cancel;
		private System.Windows.Forms.NumericUpDown SPN_Wert;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TabelleKontextMenu));
			this.LBL_Infotext = new System.Windows.Forms.Label();
			this.BT_Ok = new System.Windows.Forms.Button();
			this.BT_Cancel = new System.Windows.Forms.Button();
			this.SPN_Wert = new System.Windows.Forms.NumericUpDown();
			((System.ComponentModel.ISupportInitialize)(this.SPN_Wert)).BeginInit();
			this.SuspendLayout();
			// 
			// LBL_Infotext
			// 
			resources.ApplyResources(this.LBL_Infotext, "LBL_Infotext");
			this.LBL_Infotext.Name = "LBL_Infotext";
			// 
			// BT_Ok
			// 
			resources.ApplyResources(this.BT_Ok, "BT_Ok");
			this.BT_Ok.Name = "BT_Ok";
			this.BT_Ok.UseVisualStyleBackColor = true;
			this.BT_Ok.Click += new System.EventHandler(this.BT_Ok_Click);
			// 
			// BT_Cancel
			// 
			resources.ApplyResources(this.BT_Cancel, "BT_Cancel");
			this.BT_Cancel.Name = "BT_Cancel";
			this.BT_Cancel.UseVisualStyleBackColor = true;
			this.BT_Cancel.Click += new System.EventHandler(this.BT_Cancel_Click);
			// 
			// SPN_Wert
			// 
			resources.ApplyResources(this.SPN_Wert, "SPN_Wert");
			this.SPN_Wert.Name = "SPN_Wert";
			this.SPN_Wert.ValueChanged += new System.EventHandler(this.SPN_Wert_ValueChanged);
			this.SPN_Wert.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SPN_Wert_KeyUp);
			// 
			// TabelleKontextMenu
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.SPN_Wert);
			this.Controls.Add(this.BT_Cancel);
			this.Controls.Add(this.BT_Ok);
			this.Controls.Add(this.LBL_Infotext);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "TabelleKontextMenu";
			((System.ComponentModel.ISupportInitialize)(this.SPN_Wert)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion

		#region Construction

		internal TabelleKontextMenu()
		{
			InitializeComponent();
		}

		#endregion

		#region Properties

		internal string Infotext
		{
			set
			{
				this.LBL_Infotext.Text = value;
			}
		}

		internal int MaxAnzahl
		{
			set
			{
				this.SPN_Wert.Maximum = value;
			}
		}

		internal bool WertEnabled
		{
			set
			{
				this.SPN_Wert.Enabled = value;
				this.BT_Ok.Enabled = value;
			}
		}

		internal int Wert
		{
			get
			{
				return (int)this.SPN_Wert.Value;
			}
			set
			{
				this.SPN_Wert.Value = value;
			}
		}

		#endregion

		#region EventHandler

		private void SPN_Wert_ValueChanged(object sender, EventArgs e)
		{
			// A zero value disables OK, so a count of zero cannot be confirmed with the button.
			this.BT_Ok.Enabled = this.SPN_Wert.Value > 0;
		}

		private void SPN_Wert_KeyUp(object sender, KeyEventArgs e)
		{
			// Return confirms only for a positive value, which matches the rule that enables the
			// OK button.
			if (this.SPN_Wert.Value > 0 && e.KeyCode == Keys.Return)
			{
				this.DialogResult = DialogResult.OK;
				Close();
			}
		}

		private void BT_Cancel_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void BT_Ok_Click(object sender, EventArgs e)
		{
			this.DialogResult = DialogResult.OK;
			Close();
		}

		#endregion
	}
}
