/*
 * A WinForms view that shows draw-off points and their profiles and passes user actions on to a
 * presenter. The presenter fills it through the Set and Select methods. Those methods bracket
 * their changes with SuspendEvents and ResumeEvents, and the handlers act only while EventsAllowed
 * is true, so values written by code are not reported back as edits. Text edits are committed on
 * Return or when focus leaves the box. EditChanged sends each one to a presenter request chosen by
 * which box raised it. The presenter can then pull current values back with ReadZapfprofil and
 * ReadZapfstelle.
 */
using QuareTix.DiwaCalculations;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QuareTix.Diwa {

    partial class PageBedarf_Komplex_View : AbstractPageView, IPageBedarf_Komplex_View {

        internal PageBedarf_Komplex_View() {
            InitializeComponent();
        }

        // -------------------------

        #region Private Methods

        private PageBedarf_Komplex_Presenter _presenter {
            // Casts the base class's presenter with as, so this yields null rather than throwing
            // when the stored presenter has another type.
            get {
                return _abstractPresenter as PageBedarf_Komplex_Presenter;
            }
        }

        /// <summary>
        /// The add, copy and remove buttons of both lists get the same height of 22, passed through
        /// GuiHelper.ScaleDpi, so they stay uniform when the display scaling changes.
        /// </summary>
        protected override void InitInternal() {
            BT_AddZapfstelle    .Height = GuiHelper.ScaleDpi(22 , null);
            BT_CopyZapfstelle   .Height = GuiHelper.ScaleDpi(22 , null);
            BT_RemoveZapfstelle .Height = GuiHelper.ScaleDpi(22 , null);

            BT_AddZapfprofil    .Height = GuiHelper.ScaleDpi(22 , null);
            BT_RemoveZapfprofil .Height = GuiHelper.ScaleDpi(22 , null);
        }

        #endregion // Private methods

        #region Public methods

        /// <summary>
        /// A null profile is a no-op. The raw box texts are handed to SetUserValue unparsed, so
        /// turning the text into a value is left to the profile's value objects.
        /// </summary>
        public void ReadZapfprofil(Zapfprofil zp) {
            if (zp == null) return;

            zp.Nutzeranzahl .SetUserValue(TXT_Profil_Nutzeranzahl.Text);
            zp.Startzeit.SetUserValue(TXT_Profil_Entnahmebeginn.Text);
        }

        /// <summary>
        /// Returns when the list is empty or nothing is selected (-1); any other index outside the
        /// list would throw from the Items indexer. A blank or whitespace name keeps the existing
        /// name, while Kuerzel is always overwritten after trimming, even with an empty string. For
        /// example, " A " is stored as "A". Of the numeric boxes, this method reads back only
        /// ParalleleVerbraucher; the others reach the presenter through EditChanged.
        /// </summary>
        public void ReadZapfstelle(int idx) {
            if (LST_Zapfstellen.Items.Count == 0 || idx == -1) return;
            Zapfstelle zp = LST_Zapfstellen.Items[idx] as Zapfstelle;

            string name = TXT_Z_Name.Text.Trim();
            if (!String.IsNullOrWhiteSpace(name)) zp.Name = name;
            zp.Kuerzel = TXT_Z_Kuerzel.Text.Trim();

            zp.ParalleleVerbraucher .SetUserValue(TXT_Z_ParalleleVerbraucher.Text);
            zp.Aktiv = CHK_Aktiv.Checked;
        }

        /// <summary>
        /// A null profile or an empty list clears and disables both profile boxes but leaves the
        /// list selection as it was. If zp is not in the list, IndexOf gives -1, which clears the
        /// selection while the boxes are still filled from zp.
        /// </summary>
        public void SelectZapfprofil(Zapfprofil zp) {
            SuspendEvents();
            if (zp == null || LST_Zapfprofile.Items.Count == 0) {
                TXT_Profil_Nutzeranzahl     .Text = String.Empty;
                TXT_Profil_Entnahmebeginn   .Text = String.Empty;

                TXT_Profil_Nutzeranzahl     .Enabled = false;
                TXT_Profil_Entnahmebeginn   .Enabled = false;
            } else {
                int idx = LST_Zapfprofile.Items.IndexOf(zp);
                LST_Zapfprofile.SelectedIndex = idx;

                TXT_Profil_Nutzeranzahl     .Text = zp.Nutzeranzahl     .ToUserValue();
                TXT_Profil_Entnahmebeginn   .Text = zp.Startzeit        .ToUserValue();

                TXT_Profil_Nutzeranzahl     .Enabled = true;
                TXT_Profil_Entnahmebeginn   .Enabled = true;
            }
            ResumeEvents();
        }

        /// <summary>
        /// An index of -1 clears and disables every field and also disables BT_AddZapfprofil, so a
        /// profile can only be added while a draw-off point is selected. This branch calls
        /// ResumeEvents before its early return so events are not left suspended.
        /// </summary>
        public void SelectZapfstelle(int idx) {
            SuspendEvents();
            if (idx == -1) {
                TXT_Z_Name                  .Text = String.Empty;
                TXT_Z_Kuerzel               .Text = String.Empty;
                TXT_Z_ParalleleVerbraucher  .Text = String.Empty;
                TXT_Z_Temperatur            .Text = String.Empty;
                TXT_Z_Bedarfsrate           .Text = String.Empty;
                TXT_Z_Bedarfsdauer          .Text = String.Empty;
                TXT_Z_VerbrauchVolumen      .Text = String.Empty;
                TXT_Z_VerbrauchEnergie      .Text = String.Empty;
                CHK_Aktiv                   .Checked = false;

                TXT_Z_Name                  .Enabled = false;
                TXT_Z_Kuerzel               .Enabled = false;
                TXT_Z_ParalleleVerbraucher  .Enabled = false;
                TXT_Z_Temperatur            .Enabled = false;
                TXT_Z_Bedarfsrate           .Enabled = false;
                TXT_Z_Bedarfsdauer          .Enabled = false;
                TXT_Z_VerbrauchVolumen      .Enabled = false;
                TXT_Z_VerbrauchEnergie      .Enabled = false;
                BT_RemoveZapfstelle         .Enabled = false;
                BT_CopyZapfstelle           .Enabled = false;
                BT_AddZapfprofil            .Enabled = false;
                CHK_Aktiv                   .Enabled = false;

                ResumeEvents();
                return;
            }

            // The list selection is set before the item is read. Because events are suspended,
            // setting it does not send a selection request back to the presenter.
            LST_Zapfstellen.SelectedIndex = idx;
            Zapfstelle zp = LST_Zapfstellen.Items[idx] as Zapfstelle;

            TXT_Z_Name                  .Text = zp.Name;
            TXT_Z_Kuerzel               .Text = zp.Kuerzel;
            TXT_Z_ParalleleVerbraucher  .Text = zp.ParalleleVerbraucher     .ToUserValue();
            TXT_Z_Temperatur            .Text = zp.Zapftemperatur           .ToUserValue();
            TXT_Z_Bedarfsrate           .Text = zp.Bedarfsrate              .ToUserValue();
            TXT_Z_Bedarfsdauer          .Text = zp.Bedarfsdauer             .ToUserValue();
            TXT_Z_VerbrauchVolumen      .Text = zp.VerbrauchVolumen         .ToUserValue();
            TXT_Z_VerbrauchEnergie      .Text = zp.VerbrauchEnergie         .ToUserValue();
            CHK_Aktiv                   .Checked = zp.Aktiv;

            TXT_Z_Name                  .Enabled = true;
            TXT_Z_Kuerzel               .Enabled = true;
            TXT_Z_ParalleleVerbraucher  .Enabled = true;
            TXT_Z_Temperatur            .Enabled = true;
            TXT_Z_Bedarfsrate           .Enabled = true;
            TXT_Z_Bedarfsdauer          .Enabled = true;
            TXT_Z_VerbrauchVolumen      .Enabled = true;
            TXT_Z_VerbrauchEnergie      .Enabled = true;
            BT_RemoveZapfstelle         .Enabled = true;
            BT_CopyZapfstelle           .Enabled = true;
            BT_AddZapfprofil            .Enabled = true;
            CHK_Aktiv                   .Enabled = true;

            ResumeEvents();
        }

        /// <summary>
        /// The remove button is enabled only for a non-null, non-empty list. Refresh runs after
        /// ResumeEvents because the owner-draw handler skips drawing while events are not allowed,
        /// so repainting any earlier would leave the rows blank.
        /// </summary>
        public void SetZapfprofile(ZapfprofilListe zapfprofile) {
            SuspendEvents();
            LST_Zapfprofile.Items.Clear();
            BT_RemoveZapfprofil.Enabled = zapfprofile != null && zapfprofile.Count > 0;
            if (zapfprofile != null) LST_Zapfprofile.Items.AddRange(zapfprofile.ToArray());
            ResumeEvents();
            LST_Zapfprofile.Refresh();
        }

        /// <summary>
        /// The copy button follows the remove button's state: both need at least one draw-off
        /// point. The list selection is not restored here, so the presenter has to select an item
        /// again after calling this.
        /// </summary>
        public void SetZapfstellen(ZapfstellenListe zapfstellen) {
            SuspendEvents();
            LST_Zapfstellen.Items.Clear();
            BT_RemoveZapfstelle.Enabled = zapfstellen != null && zapfstellen.Count > 0;
            BT_CopyZapfstelle.Enabled   = BT_RemoveZapfstelle.Enabled;
            if (zapfstellen != null) LST_Zapfstellen.Items.AddRange(zapfstellen.ToArray());
            ResumeEvents();
        }

        /// <summary>
        /// Setting the texts here raises no period request, since the Leave and KeyUp handlers
        /// check EventsAllowed or only react to user key presses.
        /// </summary>
        public void SetZeitraum(string von, string bis) {
            SuspendEvents();
            TXT_ZeitraumStart.Text = von;
            TXT_ZeitraumEnde.Text = bis;
            ResumeEvents();
        }

        #endregion // Public methods

        // -------------------------

        #region Event handler

        private void BT_AddZapfprofil_Click(object sender, EventArgs e) {
            _presenter.AddZapfprofilRequest();
        }

        private void BT_AddZapfstelle_Click(object sender, EventArgs e) {
            _presenter.AddZapfstelleRequest();
        }

        private void BT_CopyZapfstelle_Click(object sender, EventArgs e) {
            _presenter.CopyZapfstelleRequest();
        }

        private void BT_RemoveZapfprofil_Click(object sender, EventArgs e) {
            _presenter.RemoveZapfprofilRequest();
        }

        private void BT_RemoveZapfstelle_Click(object sender, EventArgs e) {
            _presenter.RemoveZapfstelleRequest();
        }

        private void BT_ZapfprofilTabelleAnzeigen_Click(object sender, EventArgs e) {
            _presenter.ShowZapfprofilTabelleRequest();
        }

        /// <summary>
        /// Only signals a change; the checkbox state itself is picked up by ReadZapfstelle.
        /// </summary>
        private void CHK_Aktiv_CheckedChanged(object sender, EventArgs e) {
            if (EventsAllowed) _presenter.DataChangedRequest();
        }

        /// <summary>
        /// Valid profiles are drawn in the control's font, with white text when selected and
        /// ForeColor otherwise. Invalid ones use a bold italic copy of the list font in red,
        /// whether selected or not.
        /// </summary>
        private void LST_Zapfprofile_DrawItem(object sender, DrawItemEventArgs e) {
            if (!EventsAllowed || e.Index < 0) return;

            // fügt weißen "Selektierer-Hintergrund" je nach Selektionszustand hinzu
            e.DrawBackground();

            Zapfprofil item = LST_Zapfprofile.Items[e.Index] as Zapfprofil;
            System.Drawing.Font font = item.IsValid ? 
                new System.Drawing.Font(Font, System.Drawing.FontStyle.Regular) :
                new System.Drawing.Font(LST_Zapfprofile.Font, System.Drawing.FontStyle.Italic | System.Drawing.FontStyle.Bold);

            System.Drawing.Color c = item.IsValid ? 
                (e.State & DrawItemState.Selected) == DrawItemState.Selected ? System.Drawing.Color.White : ForeColor :
                System.Drawing.Color.Red;

            TextRenderer.DrawText(e.Graphics, item.DisplayText, font, e.Bounds.Location, c);

            // A new Font is created for every drawn item, so it is disposed here once the text has
            // been drawn.
            font.Dispose();

            // fokussiertes Element berandern
            if (e.State == DrawItemState.Selected) e.DrawFocusRectangle();
        }

        /// <summary>
        /// Return commits the box's text. The EventsAllowed check is made inside EditChanged.
        /// </summary>
        private void TextBoxKeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return) EditChanged(sender);
        }

        /// <summary>
        /// Leaving a box also commits, so pressing Return and then leaving sends the same value
        /// twice.
        /// </summary>
        private void TextBoxLeave(object sender, EventArgs e) {
            if (EventsAllowed) EditChanged(sender);
        }

        /// <summary>
        /// Both period boxes share this handler and the Leave handler, so a change to either one
        /// always sends start and end together.
        /// </summary>
        private void TXT_ZeitraumStart_KeyUp(object sender, KeyEventArgs e) {
            if (e.KeyCode == Keys.Return)
                _presenter.ZeitraumChangedRequest(
                    TXT_ZeitraumStart.Text, TXT_ZeitraumEnde.Text);
        }

        private void TXT_ZeitraumStart_Leave(object sender, EventArgs e) {
            if (EventsAllowed)
                _presenter.ZeitraumChangedRequest(
                    TXT_ZeitraumStart.Text, TXT_ZeitraumEnde.Text);
        }

        /// <summary>
        /// Sender identity picks the presenter request. Boxes without their own branch, such as
        /// Kuerzel and ParalleleVerbraucher, fall through to the generic DataChangedRequest. The as
        /// TextBox cast assumes only text boxes are wired to this method.
        /// </summary>
        private void EditChanged(object sender) {
            if (!EventsAllowed) return;
            string s = (sender as TextBox).Text;
            
            if (sender == TXT_Z_Bedarfsrate)             _presenter.ZapfstelleBedarfsrateChangedRequest(s);
            else if (sender == TXT_Z_Bedarfsdauer)       _presenter.ZapfstelleBedarfsdauerChangedRequest(s);
            else if (sender == TXT_Z_Temperatur)         _presenter.ZapfstelleTemperaturChangedRequest(s);
            else if (sender == TXT_Z_VerbrauchVolumen)   _presenter.ZapfstelleVerbrauchVolumenChangedRequest(s);
            else if (sender == TXT_Z_VerbrauchEnergie)   _presenter.ZapfstelleVerbrauchEnergieChangedRequest(s);

            else if (sender == TXT_Z_Name)               _presenter.ZapfstelleNameChangedRequest(s);

            else if (sender == TXT_Profil_Entnahmebeginn) _presenter.ZapfprofilStartzeitChangedRequest(s);
            else if (sender == TXT_Profil_Nutzeranzahl)  _presenter.ZapfprofilAnzahlNutzerChangedRequest(s);
            
            else _presenter.DataChangedRequest();
        }

        /// <summary>
        /// List rows show GetFullName for the Komplex calculation variant instead of the item's
        /// ToString.
        /// </summary>
        private void LST_Zapfstellen_Format(object sender, ListControlConvertEventArgs e) {
            e.Value = (e.ListItem as Zapfstelle).GetFullName(Berechnungsvariante.Komplex);
        }

        private void LST_Zapfstellen_SelectedIndexChanged(object sender, EventArgs e) {
            // Forwards the index even when it is -1, letting the presenter handle an empty
            // selection.
            if (EventsAllowed) _presenter.ZapfstelleSelectedRequest(LST_Zapfstellen.SelectedIndex);
        }

        private void LST_Zapfprofile_SelectedIndexChanged(object sender, EventArgs e) {
            // Unlike the draw-off point list, a cleared selection (-1) is not forwarded here.
            if (EventsAllowed && LST_Zapfprofile.SelectedIndex >= 0) 
                _presenter.ZapfprofilSelectedRequest(LST_Zapfprofile.SelectedIndex);
        }

        #endregion // Event handler
    }
}
