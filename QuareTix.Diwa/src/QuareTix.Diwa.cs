/*
 * Starts a Windows Forms desktop application and supplies the UI pieces its calculations and
 * diagrams rely on. Main loads preferences, sets the UI language, refuses to start when the
 * configuration checksum fails, then wires a view and presenter and runs the message loop.
 * BerechnungenDiwaUI lets a calculation lock the UI and drive a modeless IterationDlg that shows
 * progress and reports cancellation. AbstractDataDiagramEntity turns the project's calculation
 * state into an ordered list of DiagramData series, which TooltipGenerator formats line by line at
 * a mouse position. UiModelErrorLogger reports input range violations in message boxes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using QuareTix.DiwaCalculations;
using QuareTix.Common.UnitConversion;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    public static class Program
    {
        [System.Runtime.InteropServices.DllImport("msvcrt.dll")]
        private static extern uint _control87(uint a, uint b);

        [System.Runtime.InteropServices.DllImport("msvcrt.dll")]
        private static extern uint _clearfp();

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Preferences are initialised in a fixed order: executable path, then command line,
            // then configuration, since Configuration is read right after.
            Preferences.Init(Application.ExecutablePath);
            Preferences.InitCommandline(args);
            Preferences.InitConfiguration();
            // The UI culture is set before any resource string is read, so the checksum error
            // below already appears in the configured language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(Preferences.Configuration.Language);
            if (!Preferences.Configuration.ChecksumValid)
            {
                MessageBox.Show(DiwaCalculations.Properties.Resources.rs_KonfigurationBeschaedigtBitteNeuInstallieren, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Application.Exit does not leave Main by itself; the return is what keeps
                // Application.Run from starting.
                Application.Exit();
                return;
            }

            // View and presenter refer to each other, so the presenter is created with the view
            // and then handed back to it.
            MainView view = new MainView();
            MainPresenter presenter = new MainPresenter(view);
            view.SetPresenter(presenter);

            Application.Run(view);
        }

        /// <summary>
        /// Reads the current floating-point control word, clears the allowed_interrupts bit from it
        /// and writes the result back, changing only the bits covered by mask; pending status flags
        /// are cleared first with _clearfp.
        /// </summary>
        static void InitFPU()
        {
            uint current = _control87(0,0);
            uint mask = 0x8001f;
            uint allowed_interrupts = 0x00000010;
            uint newbits = current & ~allowed_interrupts;
            _clearfp();
            _control87(newbits, mask);
        }
    }

    /// <summary>
    /// Bridges the calculation layer to the UI: locking goes to a delegate from the creator, and
    /// progress uses at most one dialog, held in _iterationProgressDlg.
    /// </summary>
    class BerechnungenDiwaUI : IBerechnungenUI
    {
        IterationDlg _iterationProgressDlg = null;
        Action<bool> _lockUIHander = null;

        internal BerechnungenDiwaUI(Action<bool> lockUIHandler)
        {
            _lockUIHander = lockUIHandler;
        }

        /// <summary>
        /// Forwards to the delegate passed to the constructor; it is not checked for null.
        /// </summary>
        public void LockUI(bool locked)
        {
            _lockUIHander(locked);
        }

        /// <summary>
        /// The dialog is shown modeless so the calculation keeps running on the same thread and
        /// pushes text through UpdateIterationProgress.
        /// </summary>
        public void StartIterationProgress(string caption, IterationCancelEvent CancelIterationHandler)
        {
            _iterationProgressDlg = new IterationDlg()
            {
                Text = caption,
                StartPosition = FormStartPosition.CenterParent,
                OnIterationCancelled = CancelIterationHandler
            };
            _iterationProgressDlg.Show();
            // The dialog is centred on the main view by hand after Show. Example: view at X=100,
            // width 800, dialog width 300 gives X = 100 + (800 - 300) / 2 = 350.
            _iterationProgressDlg.Location = new System.Drawing.Point(GuiHelper.MainView.Location.X + (GuiHelper.MainView.Width - _iterationProgressDlg.Width) / 2, GuiHelper.MainView.Location.Y + (GuiHelper.MainView.Height - _iterationProgressDlg.Height) / 2);
            _iterationProgressDlg.BringToFront();
            // Empty text clears the labels and, through ShowText, lets the new dialog paint once.
            _iterationProgressDlg.ShowText(string.Empty, string.Empty);
        }

        public void UpdateIterationProgress(string txt1, string txt2 = "")
        {
            // Does nothing when no dialog is open, so calling it before Start or after Close is
            // harmless.
            _iterationProgressDlg?.ShowText(txt1, txt2);
        }

        /// <summary>
        /// Close, Dispose and clearing the field can run more than once; later calls find null and
        /// skip.
        /// </summary>
        public void CloseIterationProgress()
        {
            _iterationProgressDlg?.Close();
            _iterationProgressDlg?.Dispose();
            _iterationProgressDlg = null;

            GuiHelper.MainView.BringToFront();
        }
    }

    /// <summary>
    /// Progress window with two text lines and a Cancel button, which calls the handler set in
    /// OnIterationCancelled; it has no control box.
    /// </summary>
    class IterationDlg : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label LBL_Text_1;
        private Button BT_Cancel;
        private Label LBL_Text_2;

        internal IterationDlg()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only the dialog reads the handler; callers can only set it.
        /// </summary>
        internal IterationCancelEvent OnIterationCancelled { private get; set; }

        internal void ShowText(string zeile1, string zeile2)
        {
            LBL_Text_1.Text = zeile1;
            LBL_Text_2.Text = zeile2;
            // DoEvents repaints the labels and processes a pending Cancel click while the
            // calculation blocks the UI thread.
            Application.DoEvents();
            BringToFront();
        }

        private void BT_Cancel_Click(object sender, EventArgs e)
        {
            // Raises the cancel handler directly; the dialog does not close itself here.
            OnIterationCancelled();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IterationDlg));
            this.LBL_Text_1 = new Label();
            this.BT_Cancel = new Button();
            this.LBL_Text_2 = new Label();
            this.SuspendLayout();
            // 
            // LBL_Text_1
            // 
            resources.ApplyResources(this.LBL_Text_1, "LBL_Text_1");
            this.LBL_Text_1.Name = "LBL_Text_1";
            // 
            // BT_Cancel
            // 
            resources.ApplyResources(this.BT_Cancel, "BT_Cancel");
            this.BT_Cancel.Name = "BT_Cancel";
            this.BT_Cancel.UseVisualStyleBackColor = true;
            this.BT_Cancel.Click += new EventHandler(this.BT_Cancel_Click);
            // 
            // LBL_Text_2
            // 
            resources.ApplyResources(this.LBL_Text_2, "LBL_Text_2");
            this.LBL_Text_2.Name = "LBL_Text_2";
            // 
            // IterationDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.LBL_Text_2);
            this.Controls.Add(this.BT_Cancel);
            this.Controls.Add(this.LBL_Text_1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "IterationDlg";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// One diagram series with its unit, axis, pen, legend text and layout flags; every value is
    /// set once in the constructor.
    /// </summary>
    class DiagramData
    {
        public Dataseries Dataseries { get; private set; }
        public Quantity Quantity { get; private set; }
        /// <summary>
        /// Null for temperature series, which turns off the slope part of their tooltip line.
        /// </summary>
        public Quantity QuantityProZeit { get; private set; }
        public YAchse YAchse { get; private set; }
        public System.Drawing.Pen Pen { get; private set; }
        public string Text { get; private set; }
        /// <summary>
        /// Derived from the pen: solid lines are drawn in bold text, dashed or dotted ones are not.
        /// </summary>
        public bool Bold { get { return Pen.DashStyle == System.Drawing.Drawing2D.DashStyle.Solid; } }
        /// <summary>
        /// Makes the tooltip insert an empty line after this series.
        /// </summary>
        public bool BlankLineAfter { get; private set; }

        public DiagramData(Dataseries dataseries, Quantity quantity, Quantity quantityProZeit, YAchse yAchse, System.Drawing.Pen pen, string text, bool blankLineAfter = false)
        {
            Dataseries = dataseries;
            Quantity = quantity;
            QuantityProZeit = quantityProZeit;
            YAchse = yAchse;
            Pen = pen;
            Text = text;
            BlankLineAfter = blankLineAfter;
        }
    }

    class AbstractDataDiagramEntity : AbstractDiagramEntity
    {
        internal YAchseLinks YAchseLinks { get; set; }
        internal YAchseRechts YAchseRechts { get; set; }

        public AbstractDataDiagramEntity(DiagramProperties props, Projekt p) : base(props, p) { }

        /// <summary>
        /// Rebuilt on every read, and the order of the entries is the order of the tooltip lines.
        /// Each early return matches how far the calculation got: NichtDefiniert gives an empty
        /// list, Bedarf gives demand only, and Heizen stops before the storage series.
        /// </summary>
        protected List<DiagramData> AktiveDatenreihen
        {
            get
            {
                List<DiagramData> result = new List<DiagramData>();
                // True for every VorwaermungTyp except Keine. It adds the standby and
                // preheating series and, in expert mode, their storage temperatures.
                bool vorwaermungAnBereitschaft = _projekt.Model.Heizen.VorwaermungTyp != VorwaermungTyp.Keine;
                // In a Friwa system no storage output series is added at the end.
                bool dwlSystem = _projekt.Model.Heizen.Systemtyp == Systemtyp.Friwa;

                // The demand label depends on the model: including distribution losses, daily
                // profile, or otherwise the defined demand; the first case also selects
                // storage-loss labels for the heating series.
                if (_profile.Berechnungsschritt == Berechnungsschritt.NichtDefiniert)return result;

                // --- Bilanzzeiten ---
                //----------------------
                if (_projekt.Model.BedarfInklVerteilverlusten)
                    result.Add(new DiagramData(_profile.Bedarf, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.BedarfPen, DiwaCalculations.Properties.Resources.rs_BedarfsLastprofilInklVerteilverlusten));
                else if (_projekt.Model.Berechnungsvariante == Berechnungsvariante.Tagesprofil)
                    result.Add(new DiagramData(_profile.Bedarf, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.BedarfPen, DiwaCalculations.Properties.Resources.rs_BedarfsLastprofil));
                else
                    result.Add(new DiagramData(_profile.Bedarf, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.BedarfPen, DiwaCalculations.Properties.Resources.rs_DefinierterBedarf));

                // After the demand step only the demand series exists.
                if (_profile.Berechnungsschritt == Berechnungsschritt.Bedarf)return result;

                // --- Heizzeiten ---
                //--------------------
                if (_projekt.Model.BedarfInklVerteilverlusten)
                {
                    // The true flag puts a blank tooltip line after this series, separating it
                    // from the useful-heat line.
                    result.Add(new DiagramData(_profile.Heizlinie.BedarfMitVerlusten, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.BedarfMitVerlustenPen, DiwaCalculations.Properties.Resources.rs_BedarfInklSpeicherverluste, true));
                    result.Add(new DiagramData(_profile.Heizlinie.Nutzwaerme, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.NutzwaermePen, DiwaCalculations.Properties.Resources.rs_NutzwaermeOhneSpeicherverluste));
                }
                else
                {
                    result.Add(new DiagramData(_profile.Heizlinie.BedarfMitVerlusten, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.BedarfMitVerlustenPen, DiwaCalculations.Properties.Resources.rs_BedarfInklVerluste, true));
                    result.Add(new DiagramData(_profile.Heizlinie.Nutzwaerme, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.NutzwaermePen, DiwaCalculations.Properties.Resources.rs_NutzwaermeOhneVerluste));
                }
                result.Add(new DiagramData(_profile.Heizlinie.Abgabe, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.HeizenPen, DiwaCalculations.Properties.Resources.rs_Heizen, true));
                if (vorwaermungAnBereitschaft)
                {
                    result.Add(new DiagramData(_profile.Heizlinie.AbgabeBereitschaft, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.HeizenBereitschaftPen, DiwaCalculations.Properties.Resources.rs_KesselAnBereitschaft));
                    result.Add(new DiagramData(_profile.Heizlinie.VorwaermungAnBereitschaft, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.HeizenVonVorwaermungPen, DiwaCalculations.Properties.Resources.rs_VorwaermungAnBereitschaft));
                    result.Add(new DiagramData(_profile.Heizlinie.AbgabeVorwaermung, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.HeizenVorwaermungPen, DiwaCalculations.Properties.Resources.rs_NTQuelleAnVorwaermung, true));
                }

                // The Heizen step stops here, so the storage series is never listed in it.
                if (_profile.Berechnungsschritt == Berechnungsschritt.Heizen)
                {
                    // Speichertemperaturen für Debugging
                    if (Preferences.Options.Expertenmodus)
                    {
                        // Temperatures use the right axis and pass null for QuantityProZeit, so no
                        // slope is shown for them.
                        result.Add(new DiagramData(_profile.Heizlinie.SpeicherMittelTemperaturBereitschaft, Quantity.Temperatur, null, YAchseRechts, _properties.TemperaturMittelBereitschaftPen, DiwaCalculations.Properties.Resources.rs_MittlereSpeichertemperatur + " (" + DiwaCalculations.Properties.Resources.rs_Abk_Bereitschaft + ")"));
                        result.Add(new DiagramData(_profile.Heizlinie.SpeicherAustrittsTemperaturBereitschaft, Quantity.Temperatur, null, YAchseRechts, _properties.TemperaturAustrittBereitschaftPen, DiwaCalculations.Properties.Resources.rs_Speicheraustrittstemperatur + " (" + DiwaCalculations.Properties.Resources.rs_Abk_Bereitschaft + ")", true));
                        if (vorwaermungAnBereitschaft)
                        {
                            result.Add(new DiagramData(_profile.Heizlinie.SpeicherMittelTemperaturVorwaermung, Quantity.Temperatur, null, YAchseRechts, _properties.TemperaturMittelVorwaermungPen, DiwaCalculations.Properties.Resources.rs_MittlereSpeichertemperatur + " (" + DiwaCalculations.Properties.Resources.rs_Abk_Vorwaermung + ")"));
                            result.Add(new DiagramData(_profile.Heizlinie.SpeicherAustrittsTemperaturVorwaermung, Quantity.Temperatur, null, YAchseRechts, _properties.TemperaturAustrittVorwaermungPen, DiwaCalculations.Properties.Resources.rs_Speicheraustrittstemperatur + " (" + DiwaCalculations.Properties.Resources.rs_Abk_Vorwaermung + ")"));
                        }
                    }
                    return result;
                }

                // --- Speicherzeiten ---
                //----------------------
                if (!dwlSystem)result.Add(new DiagramData(_profile.HeizlinieSpeicher.Abgabe, Quantity.ThermischeEnergie, Quantity.ThermischeLeistung, YAchseLinks, _properties.SpeicherPen, DiwaCalculations.Properties.Resources.rs_Speicher));
                // Storage step: demand, heating series and, unless Friwa, the storage output.
                return result;
            }
        }
    }

    class TooltipGenerator : AbstractDataDiagramEntity
    {
        public XAchse XAchse { get; set; }

        public TooltipGenerator(DiagramProperties props, Projekt p) : base(props, p) { }

        /// <summary>
        /// Two lines for the time and its following break, one per series, plus one per blank line.
        /// Example: Heizen step, no preheating, no expert mode gives four series with two blank
        /// lines, so 2 + 4 + 2 = 8.
        /// </summary>
        public int NrTooltipLines
        {
            get { return 2 + AktiveDatenreihen.Count + AktiveDatenreihen.Where(x => x.BlankLineAfter == true).Count(); }
        }

        public void DrawTooltip(System.Drawing.Graphics g, int xPos)
        {
            // Debug mode shows three decimals, otherwise one.
            int dplWerte = DebugMode.IsActive?3:1;
            // The x position is shifted by the axis margin before being converted to a time.
            int t = XAchse.GetTime(xPos - XAchse.LeftMargin);
            string text;
            string wert;
            string steigung;

            // DrawHintText and DrawHintLinebreak move this point by ref, stacking the lines
            // downwards.
            System.Drawing.Point p = new System.Drawing.Point(0, 0);
            text = TextHelper.DPL(DiwaCalculations.Properties.Resources.rs_Zeit) + MathHelper.FormatTime(t, DebugMode.IsActive);
            GuiHelper.DrawHintText(g, text, ref p, true, System.Drawing.Color.Black);
            GuiHelper.DrawHintLinebreak(ref p);

            foreach (DiagramData d in AktiveDatenreihen)
            {
                wert = QuareTix.Common.UnitConversion.UnitConvert.ToUserValueAndUnitWithDecimalPlaces(d.Dataseries.Wert(t), d.Quantity, dplWerte);
                text = TextHelper.DPL(d.Text) + wert;
                // The slope is always formatted as thermal power, whatever quantity the series
                // stores in QuantityProZeit.
                if (d.QuantityProZeit != null)
                {
                    steigung = QuareTix.Common.UnitConversion.UnitConvert.ToUserValueAndUnitWithDecimalPlaces(d.Dataseries.SteigungUm(t), Quantity.ThermischeLeistung, dplWerte);
                    text = text + " / " + steigung;
                }
                GuiHelper.DrawHintText(g, text, ref p, d.Bold, d.Pen.Color);
                if (d.BlankLineAfter) GuiHelper.DrawHintLinebreak(ref p);
            }
        }

    }

    /// <summary>
    /// Shows range errors as modal error boxes; the message is built from the localized template
    /// and the limit alone.
    /// </summary>
    class UiModelErrorLogger : IModelErrorLogger
    {
        public void ValueMustBeGreaterThanOrEqualTo(string actualValue, string minValue, string name)
        {
            MessageBox.Show(string.Format(DiwaCalculations.Properties.Resources.rs_DerEingegebeneWertMussGroesserOderGleichSeinAls, minValue), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void ValueMustBeLessThanorEqualTo(string actualValue, string maxValue, string name)
        {
            MessageBox.Show(string.Format(DiwaCalculations.Properties.Resources.rs_DerEingegebeneWertMussKleinerOderGleichSeinAls, maxValue), "", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

}
