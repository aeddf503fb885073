/*
 * Shows one panel per calculation variant, each holding an image, a description label and a
 * selection button, plus the controls for the normal-distribution options. Button clicks go
 * straight to the presenter's BerechnungsvarianteChangedRequest, which updates the model and calls
 * SetBerechnungsvariante back to highlight the chosen panel. The presenter reads and writes the
 * two option properties through ReadDataFromView and UpdateView. The selected variant itself is
 * never read back from the controls.
 */
using System;
using QuareTix.Common;
using QuareTix;
using System.Windows.Forms;
using QuareTix.DiwaCalculations;
using System.Drawing;
using System.IO;

namespace QuareTix.Diwa
{
    internal partial class PageBerechnungsvarianteView : AbstractPageView, IPageBerechnungsvarianteView
    {
        /// <summary>
        /// Resolved from the base field on every access. The as-cast yields null if the attached
        /// presenter has another type, which the click handlers do not guard against.
        /// </summary>
        PageBerechnungsvariantePresenter _presenter => _abstractPresenter as PageBerechnungsvariantePresenter;

        internal PageBerechnungsvarianteView()
        {
            // Builds the controls and wires the Click handlers. Images and button fonts are
            // applied later, in InitInternal.
            InitializeComponent();
        }

        /// <summary>
        /// Loads one image per variant from the configured image folder. If a file is missing, the
        /// Bitmap constructor throws.
        /// </summary>
        protected override void InitInternal()
        {
            // Images
            IMG_Normalverteilung.Image = new Bitmap(Path.Combine(Preferences.ImageFolder, "NormalverteilungNachDIN.png"));
            IMG_NormalverteilungAbweichend.Image = new Bitmap(Path.Combine(Preferences.ImageFolder, "NormalverteilungFreiePeriodendauer.png"));
            IMG_KomplexeBedarfe.Image = new Bitmap(Path.Combine(Preferences.ImageFolder, "KomplexeBedarfsvorgaben.png"));
            IMG_SerielleBedarfe.Image = new Bitmap(Path.Combine(Preferences.ImageFolder, "SerielleBedarfe.png"));
            IMG_Tagesprofile.Image = new Bitmap(Path.Combine(Preferences.ImageFolder, "Tagesprofile.png"));

            // Panels

            int y = GuiHelper.ScaleDpi(44);
            // y starts at the DPI-scaled value 44 and is passed by reference through all five
            // calls in display order.
            ConfigurePanel(PNL_Normalverteilung, BT_Normalverteilung, IMG_Normalverteilung, LBL_Normalverteilung, ref y);
            ConfigurePanel(PNL_NormalverteilungAbweichend, BT_NormalverteilungAbweichend, IMG_NormalverteilungAbweichend, LBL_NormalverteilungAbweichend, ref y);
            ConfigurePanel(PNL_KomplexeBedarfe, BT_KomplexeBedarfe, IMG_KomplexeBedarfe, LBL_KomplexeBedarfe, ref y);
            ConfigurePanel(PNL_SerielleBedarfe, BT_SerielleBedarfe, IMG_SerielleBedarfe, LBL_SerielleBedarfe, ref y);
            ConfigurePanel(PNL_Tagesprofile, BT_Tagesprofile, IMG_Tagesprofile, LBL_Tagesprofile, ref y);
        }

        public bool KennzahlVorgeben
        {
            get => RB_NL_eingeben.Checked;
            // If only one radio button were set to false, both would stay unchecked, so the
            // opposite button is always written as well.
            set
            {
                RB_NL_eingeben.Checked = value;
                RB_NL_ermitteln.Checked = !value;
            }
        }

        public bool NormalverteilungVereinfacht
        {
            get => CHK_NormalverteilungVereinfacht.Checked;
            set { CHK_NormalverteilungVereinfacht.Checked = value; }
        }

        //***********************************************************************************

        private void ConfigurePanel(Panel panel, Button button, PictureBox image, Label label, ref int y)
        {
            // Bold text at 1.2 times the configured default size: a default of 10 gives 12.
            button.Font = new System.Drawing.Font(button.Font.FontFamily, Preferences.Configuration.DefaultFontsize * 1.2f, System.Drawing.FontStyle.Bold);
            // Uses the same DPI-scaled 44 as the starting y in InitInternal.
            button.Height = GuiHelper.ScaleDpi(44);
        }

        //***********************************************************************************

        private void BT_Normalverteilung_Click(object sender, EventArgs e)
        {
            // Each handler requests its own fixed variant. The presenter ignores a request for the
            // variant that is already selected.
            _presenter.BerechnungsvarianteChangedRequest(Berechnungsvariante.Normalverteilung);
        }

        private void BT_NormalverteilungAbweichend_Click(object sender, EventArgs e)
        {
            _presenter.BerechnungsvarianteChangedRequest(Berechnungsvariante.NormalverteilungAbweichend);
        }

        private void BT_KomplexeBedarfe_Click(object sender, EventArgs e)
        {
            _presenter.BerechnungsvarianteChangedRequest(Berechnungsvariante.Komplex);
        }

        private void BT_SerielleBedarfe_Click(object sender, EventArgs e)
        {
            _presenter.BerechnungsvarianteChangedRequest(Berechnungsvariante.Seriell);
        }

        private void BT_Tagesprofile_Click(object sender, EventArgs e)
        {
            _presenter.BerechnungsvarianteChangedRequest(Berechnungsvariante.Tagesprofil);
        }

        /// <summary>
        /// First resets every label and panel to the default colours, then marks the chosen
        /// variant's panel with BackgroundColor2, so only one panel stays highlighted.
        /// </summary>
        public void SetBerechnungsvariante(Berechnungsvariante variante)
        {
            // Radiobuttons

            RB_NL_ermitteln.Enabled = variante == Berechnungsvariante.Normalverteilung;
            // The demand-figure radio buttons and the simplified-method checkbox can be used only
            // with Normalverteilung. With NormalverteilungAbweichend they stay disabled even
            // though the warning is shown.
            RB_NL_eingeben.Enabled = variante == Berechnungsvariante.Normalverteilung;

            CHK_NormalverteilungVereinfacht.Enabled = variante == Berechnungsvariante.Normalverteilung;

            // Texte

            LBL_Normalverteilung.ForeColor = Preferences.Configuration.LabelTextColor;
            LBL_NormalverteilungAbweichend.ForeColor = Preferences.Configuration.LabelTextColor;
            LBL_KomplexeBedarfe.ForeColor = Preferences.Configuration.LabelTextColor;
            LBL_SerielleBedarfe.ForeColor = Preferences.Configuration.LabelTextColor;
            LBL_Tagesprofile.ForeColor = Preferences.Configuration.LabelTextColor;

            // Rahmen

            PNL_Normalverteilung.BackColor = Preferences.Configuration.BackgroundColor;
            PNL_NormalverteilungAbweichend.BackColor = Preferences.Configuration.BackgroundColor;
            PNL_KomplexeBedarfe.BackColor = Preferences.Configuration.BackgroundColor;
            PNL_SerielleBedarfe.BackColor = Preferences.Configuration.BackgroundColor;
            PNL_Tagesprofile.BackColor = Preferences.Configuration.BackgroundColor;

            // Selektierter Berechnungsschritt

            switch (variante)
            {
                // Both normal-distribution variants show the warning label, coloured to blend with
                // the highlighted panel.
                case Berechnungsvariante.Normalverteilung:
                    PNL_Normalverteilung.BackColor = Preferences.Configuration.BackgroundColor2;

                    LBL_WarnungNormalverteilung.BackColor = Preferences.Configuration.BackgroundColor2;
                    LBL_WarnungNormalverteilung.Visible = true;

                    break;

                case Berechnungsvariante.NormalverteilungAbweichend:
                    PNL_NormalverteilungAbweichend.BackColor = Preferences.Configuration.BackgroundColor2;

                    LBL_WarnungNormalverteilung.BackColor = Preferences.Configuration.BackgroundColor2;
                    LBL_WarnungNormalverteilung.Visible = true;

                    break;

                // The remaining variants hide the warning.
                case Berechnungsvariante.Seriell:
                    PNL_SerielleBedarfe.BackColor = Preferences.Configuration.BackgroundColor2;
                    LBL_WarnungNormalverteilung.Visible = false;

                    break;

                case Berechnungsvariante.Komplex:
                    PNL_KomplexeBedarfe.BackColor = Preferences.Configuration.BackgroundColor2;
                    LBL_WarnungNormalverteilung.Visible = false;

                    break;

                case Berechnungsvariante.Tagesprofil:
                    PNL_Tagesprofile.BackColor = Preferences.Configuration.BackgroundColor2;
                    LBL_WarnungNormalverteilung.Visible = false;

                    break;

                // Any other value throws after the panels have already been reset to the default
                // colour, leaving none of them highlighted.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
