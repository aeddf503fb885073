namespace QuareTix.Diwa
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DiwaCalculations;

    internal class InfoDialog : Form
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private Label LBL_Copyright;
        private Label LBL_VersionInfo;
        private Label LBL_Adresse;
        private Label LBL_CompanyURL;

        #endregion

        #region Constructors

        /// <summary> Creates a new dialog. </summary>
        internal InfoDialog()
        {
            this.InitializeComponent();
        }

        #endregion

        #region Methods

        internal void ShowAsDialog(Form parent)
        {
            GuiHelper.ConfigureForm(this);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.BT_Close.Visible = true;
            this.StartPosition = FormStartPosition.CenterParent;

            var bm = new Bitmap(System.IO.Path.Combine(Preferences.ImageFolder, "Background_Info.png"));

            //Border vorzeichen richtiger Rand aussen: Das was nach aussen ist. Border negativ
            int borderX = SystemInformation.FrameBorderSize.Width/*Kanten-breite*/;
            int borderY = SystemInformation.CaptionHeight;

            this.Width = bm.Width + 4 * borderX;
            this.Height = bm.Height + 2 * borderX + borderY;
            this.IMG_Background.Image = bm;
            this.IMG_Background.Dock = DockStyle.Fill;
            this.IMG_Background.SendToBack();

            this.InitTexte();

            this.ShowDialog(parent);
        }

        internal void ShowAsSplash()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.BT_Close.Visible = false;
            this.StartPosition = FormStartPosition.CenterScreen;

            Bitmap bm = new Bitmap(System.IO.Path.Combine(Preferences.ImageFolder, "Background_Splash.png"));
            this.Width = bm.Width;
            this.Height = bm.Height;
            this.IMG_Background.Image = bm;
            this.IMG_Background.Dock = DockStyle.Fill;
            this.IMG_Background.SendToBack();

            this.LBL_Adresse.Visible = false;
            this.LBL_CompanyURL.Visible = false;

            this.InitTexte();

            this.Show();
            Application.DoEvents();
        }

        private void InitTexte()
        {
            this.LBL_Copyright.Text = "(c) "+DateTime.Now.Year.ToString() + " Gardazo Software GmbH";
            this.LBL_Copyright.Parent = this.IMG_Background;
            this.LBL_Copyright.BackColor = Color.Transparent;

            this.LBL_VersionInfo.Font = new Font(Preferences.Configuration.DefaultFontname, Preferences.Configuration.DefaultFontsize, FontStyle.Bold);
            this.LBL_VersionInfo.ForeColor = Preferences.Configuration.NavigationTextColor;
            this.LBL_VersionInfo.Text = Preferences.Configuration.InfoZeile1 + Environment.NewLine + Preferences.Configuration.InfoZeile2 + Environment.NewLine + Preferences.Configuration.InfoZeile3 + Environment.NewLine + Preferences.ProgramVersionGui;
            this.LBL_VersionInfo.Parent = this.IMG_Background;
            this.LBL_VersionInfo.BackColor = Color.Transparent;

            this.LBL_Adresse.Font = new Font(Preferences.Configuration.DefaultFontname, Preferences.Configuration.DefaultFontsize, FontStyle.Bold);
            this.LBL_Adresse.ForeColor = Preferences.Configuration.NavigationTextColor;
            this.LBL_Adresse.Text = Preferences.Configuration.InfoCompany + Environment.NewLine + Preferences.Configuration.InfoCountry + Environment.NewLine + Preferences.Configuration.InfoAddress + Environment.NewLine + Preferences.Configuration.InfoCity;
            this.LBL_Adresse.Parent = this.IMG_Background;
            this.LBL_Adresse.BackColor = Color.Transparent;
            this.LBL_Adresse.Top = Preferences.Configuration.InfoPositionTop;

            this.LBL_CompanyURL.Font = new Font(Preferences.Configuration.DefaultFontname, Preferences.Configuration.DefaultFontsize, FontStyle.Bold);
            this.LBL_CompanyURL.ForeColor = Preferences.Configuration.NavigationTextColor;
            this.LBL_CompanyURL.Text = Preferences.Configuration.Website;
            this.LBL_CompanyURL.Parent = this.IMG_Background;
            this.LBL_CompanyURL.BackColor = Color.Transparent;
            this.LBL_CompanyURL.Top = this.BT_Close.Bottom - this.LBL_CompanyURL.Height;
            this.LBL_CompanyURL.Click += this.LBL_CompanyURL_Click;
        }

        private void LBL_CompanyURL_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start(this.LBL_CompanyURL.Text);
        }

        private void BT_Close_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region ##### Generated code #####

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoDialog));
            this.BT_Close = new System.Windows.Forms.Button();
            this.IMG_Background = new System.Windows.Forms.PictureBox();
            this.LBL_Copyright = new System.Windows.Forms.Label();
            this.LBL_VersionInfo = new System.Windows.Forms.Label();
            this.LBL_Adresse = new System.Windows.Forms.Label();
            this.LBL_CompanyURL = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Background)).BeginInit();
            this.SuspendLayout();
            // 
            // BT_Close
            // 
            resources.ApplyResources(this.BT_Close, "BT_Close");
            this.BT_Close.Name = "BT_Close";
            this.BT_Close.UseVisualStyleBackColor = true;
            this.BT_Close.Click += new System.EventHandler(this.BT_Close_Click);
            // 
            // IMG_Background
            // 
            resources.ApplyResources(this.IMG_Background, "IMG_Background");
            this.IMG_Background.Name = "IMG_Background";
            this.IMG_Background.TabStop = false;
            // 
            // LBL_Copyright
            // 
            resources.ApplyResources(this.LBL_Copyright, "LBL_Copyright");
            this.LBL_Copyright.Name = "LBL_Copyright";
            // 
            // LBL_VersionInfo
            // 
            resources.ApplyResources(this.LBL_VersionInfo, "LBL_VersionInfo");
            this.LBL_VersionInfo.Name = "LBL_VersionInfo";
            // 
            // LBL_Adresse
            // 
            this.LBL_Adresse.BackColor = System.Drawing.SystemColors.Control;
            resources.ApplyResources(this.LBL_Adresse, "LBL_Adresse");
            this.LBL_Adresse.Name = "LBL_Adresse";
            // 
            // LBL_CompanyURL
            // 
            resources.ApplyResources(this.LBL_CompanyURL, "LBL_CompanyURL");
            this.LBL_CompanyURL.Name = "LBL_CompanyURL";
            // 
            // InfoDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.LBL_CompanyURL);
            this.Controls.Add(this.LBL_Adresse);
            this.Controls.Add(this.LBL_VersionInfo);
            this.Controls.Add(this.LBL_Copyright);
            this.Controls.Add(this.IMG_Background);
            this.Controls.Add(this.BT_Close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InfoDialog";
            ((System.ComponentModel.ISupportInitialize)(this.IMG_Background)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button BT_Close;
        private System.Windows.Forms.PictureBox IMG_Background;
        #endregion
    }
}
