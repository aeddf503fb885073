/*
 * Windows Forms view that copies a ProjectData object into text boxes on five tab pages and back,
 * shows each party's image from a file path, and keeps an address combo box with three buttons in
 * step with the selected tab. The presenter pushes data in through DisplayData, SetAddresses and
 * the Display…Image methods and pulls edits out through ReadData. Text edits and checkbox clicks
 * only tell the presenter that something changed, and they are muted while DisplayData fills the
 * controls. Address actions pass the current tab page or the combo box text to the presenter.
 * _selectedKey holds the address name from before an edit, so a rename reports both the new and
 * the old name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using QuareTix.DiwaCalculations;

using System.Linq;
namespace QuareTix.Diwa {

   internal partial class PageProjektdatenView : AbstractPageView, IPageProjektdatenView {
      /// <summary>
      /// Casts the base class presenter with "as", so it is null whenever that presenter is not a
      /// PageProjektdatenPresenter.
      /// </summary>
      PageProjektdatenPresenter _presenter { get { return _abstractPresenter as PageProjektdatenPresenter; } }

      internal PageProjektdatenView() {
         InitializeComponent();
      }

      /// <summary>
      /// Setting SelectedIndex raises SelectedIndexChanged only if the index actually changes. When
      /// it does, the address controls are hidden for the first tab.
      /// </summary>
      protected override void InitInternal() {
         tabControl1.SelectedIndex = 0;
      }

      /// <summary>
      /// Address name captured when the combo box gets focus or its selection changes. The rename
      /// handlers pass it as the old key, and GetSelectedAdressKey returns it.
      /// </summary>
      private string _selectedKey = "";

      /// <summary>
      /// The remove button is enabled only when the file exists. File.Exists returns false for a
      /// null or empty path, so an unset path clears the picture. The bytes are read into memory
      /// first so the image is decoded from a stream, not from the file that Image.FromFile would
      /// keep locked.
      /// </summary>
      private void DisplayImage(string fileFullPath, PictureBox pictureBox, Button removeButton) {
         bool fileExists = System.IO.File.Exists(fileFullPath);
         removeButton.Enabled = fileExists;
         if (fileExists) {
            pictureBox.Image = Image.FromStream(new MemoryStream(System.IO.File.ReadAllBytes(fileFullPath)));
         }
         else {
            pictureBox.Image = null;
         }
      }

      //========== Interface implementation ==============================================================================
      #region IPageProjektdatenView members

      public void DisplayPlanerImage(string imagePath) {
         DisplayImage(imagePath, IMG_Planer, BT_PlanerRemoveImage);
      }
      public void DisplayProjectImage(string imagePath) {
         DisplayImage(imagePath, IMG_ProjektBild, BT_RemoveImage);
      }
      public void DisplayFachunternehmenImage(string imagePath) {
         DisplayImage(imagePath, IMG_Fachunternehmen, BT_FachunternehmenRemoveImage);
      }
      public void DisplayAnwenderdatenImage(string imagePath) {
         DisplayImage(imagePath, IMG_Anwenderdaten, BT_AnwenderdatenRemoveImage);
      }

      /// <summary>
      /// Rebuilds the list from the dictionary keys in enumeration order. Clearing Items drops any
      /// old selection, so newKey alone decides what ends up selected. For example, with keys "A"
      /// and "B" and newKey "B", index 1 is selected and both buttons stay enabled. With newKey
      /// "C", nothing is selected and both are disabled.
      /// </summary>
      public void SetAddresses(Dictionary<string, Address> addresses, string newKey = "") {
         var sel = COMBO_Adressen.SelectedIndex;
         COMBO_Adressen.Items.Clear();

         // Erzeugen der Items.

         COMBO_Adressen.Text = "";

         BT_AdresseLoeschen.Enabled = true;
         BT_AdresseAendern.Enabled = true;
         foreach (string key in addresses.Keys) {
            var ndx = COMBO_Adressen.Items.Add(key);
            if (newKey == key) {
               COMBO_Adressen.SelectedIndex = ndx;
            }
         }
         if (COMBO_Adressen.SelectedIndex == -1) {
            BT_AdresseLoeschen.Enabled = false;
            BT_AdresseAendern.Enabled = false;
         }
    }



      /// <summary>
      /// Events are suspended so that the many Text and Checked assignments below do not each send
      /// a DataChangedRequest to the presenter.
      /// </summary>
      public void DisplayData(ProjectData daten) {
         SuspendEvents();

         TXT_Projekttitel.Text = daten.Title;
         TXT_Projektnummer.Text = daten.ProjectNumber;
         TXT_ProjektStrasseUndNr.Text = daten.Projektdaten.Street;
         TXT_ProjektPLZ.Text = daten.Projektdaten.PostalCode;
         TXT_ProjektOrt.Text = daten.Projektdaten.City;
         TXT_ProjektKommentar.Text = daten.Comment;

         // Planer
         TXT_AnsprechpartnerFirma.Text = daten.Planer.Comany;
         TXT_AnsprechpartnerAnsprechpartner.Text = daten.Planer.ContactPersonName;
         TXT_AnsprechpartnerInteressentennummer.Text = daten.Planer.Interessensnummer;
         TXT_AnsprechpartnerStrasseUndNr.Text = daten.Planer.Street;
         TXT_AnsprechpartnerPLZ.Text = daten.Planer.PostalCode;
         TXT_AnsprechpartnerOrt.Text = daten.Planer.City;
         TXT_AnsprechpartnerTelefon.Text= daten.Planer.Phone;
         TXT_AnsprechpartnerEmail.Text = daten.Planer.Email;

         // Fachunternehmen
         TXT_FachunternehmenTelefon.Text = daten.Fachunternehmen.Phone;
         TXT_FachunternehmenFirma.Text = daten.Fachunternehmen.Comany;
         TXT_FachunternehmenKundennummer.Text = daten.Fachunternehmen.Customernumber;
         TXT_FachunternehmenInteressentennummer.Text = daten.Fachunternehmen.Interessensnummer;
         TXT_FachunternehmenAnsprechpartner.Text = daten.Fachunternehmen.ContactPersonName;
         TXT_FachunternehmenMail.Text = daten.Fachunternehmen.Email;
         TXT_FachunternehmenStrasseNr.Text = daten.Fachunternehmen.Street;
         TXT_FachunternehmenPLZ.Text = daten.Fachunternehmen.PostalCode;
         TXT_FachunternehmenORT.Text = daten.Fachunternehmen.City;

         // Anwenderdaten
         TXT_Anwenderdaten_PLZ.Text = daten.Anwenderdaten.PostalCode;
         TXT_AnwenderdatenName.Text = daten.Anwenderdaten.Name1;
         TXT_AnwenderdatenTelefon.Text = daten.Anwenderdaten.Phone;
         TXT_AnwenderdatenMail.Text = daten.Anwenderdaten.Email;
         TXT_AnwenderdatenStrasseNr.Text = daten.Anwenderdaten.Street;
         TXT_AnwenderdatenOrt.Text = daten.Anwenderdaten.City;

         // Anlagenbetreiber/Endkunde
         TXT_AnlagenbetreiberOrt.Text = daten.AnlagenbetreiberEndkunde.City;
         TXT_AnlagenbetreiberPLZ.Text = daten.AnlagenbetreiberEndkunde.PostalCode;
         TXT_AnlagenbetreiberMail.Text = daten.AnlagenbetreiberEndkunde.Email;
         TXT_AnlagenbetreiberTelefon.Text = daten.AnlagenbetreiberEndkunde.Phone;
         TXT_AnlagenbetreiberAnsprechpartner.Text = daten.AnlagenbetreiberEndkunde.ContactPersonName;
         TXT_AnlagenbetreiberName.Text = daten.AnlagenbetreiberEndkunde.Name1;
         TXT_AnlagenbetreiberStrasse.Text = daten.AnlagenbetreiberEndkunde.Street;

         // Each checkbox is disabled while the other flag is set, so the user can turn on only one
         // at a time. For example, with the Planer flag true, the Planer box is checked and
         // enabled while the Fachunternehmen box is disabled.
         CB_PlanerAlsAnwender.Checked = daten.PlanerAlsAnwenderdaten;
         CB_PlanerAlsAnwender.Enabled = !daten.FachunternehmenAlsAnwenderdaten;
         CB_FachunternehmenAlsAnwender.Enabled = !daten.PlanerAlsAnwenderdaten;
         CB_FachunternehmenAlsAnwender.Checked = daten.FachunternehmenAlsAnwenderdaten;
 
         // When either party stands in as the user, the user data tab is removed. Otherwise it is
         // restored. TabPages.Add appends, so a restored page sits after the Planer tab rather
         // than in its designer position.
         if (daten.PlanerAlsAnwenderdaten || daten.FachunternehmenAlsAnwenderdaten) {
            if (tabControl1.Contains(PAGE_Anwenderdaten)) {
               tabControl1.TabPages.Remove(PAGE_Anwenderdaten);
            }
         }
         else {
              if (!tabControl1.Contains(PAGE_Anwenderdaten)) {
               tabControl1.TabPages.Add(PAGE_Anwenderdaten);
            }
         }
         ResumeEvents();
      }

      /// <summary>
      /// Mirror of DisplayData: it overwrites every field of the given object with the control
      /// texts. The user data fields are written even while their tab is removed, and they carry
      /// whatever text the hidden boxes last held.
      /// </summary>
      public void ReadData(ProjectData daten) {
         daten.Title = TXT_Projekttitel.Text;
         daten.ProjectNumber = TXT_Projektnummer.Text;
         daten.Projektdaten.Street = TXT_ProjektStrasseUndNr.Text;
         daten.Projektdaten.PostalCode = TXT_ProjektPLZ.Text;
         daten.Projektdaten.City = TXT_ProjektOrt.Text;
         daten.Comment = TXT_ProjektKommentar.Text;

         // Planer
         daten.Planer.Comany = TXT_AnsprechpartnerFirma.Text;
         daten.Planer.ContactPersonName = TXT_AnsprechpartnerAnsprechpartner.Text;
         daten.Planer.Interessensnummer = TXT_AnsprechpartnerInteressentennummer.Text;
         daten.Planer.Street = TXT_AnsprechpartnerStrasseUndNr.Text;
         daten.Planer.PostalCode = TXT_AnsprechpartnerPLZ.Text;
         daten.Planer.City = TXT_AnsprechpartnerOrt.Text;
         daten.Planer.Phone = TXT_AnsprechpartnerTelefon.Text;
         daten.Planer.Email = TXT_AnsprechpartnerEmail.Text;

         // Fachunternehmen
         daten.Fachunternehmen.Phone = TXT_FachunternehmenTelefon.Text;
         daten.Fachunternehmen.Comany = TXT_FachunternehmenFirma.Text;
         daten.Fachunternehmen.Customernumber = TXT_FachunternehmenKundennummer.Text;
         daten.Fachunternehmen.Interessensnummer = TXT_FachunternehmenInteressentennummer.Text;
         daten.Fachunternehmen.ContactPersonName = TXT_FachunternehmenAnsprechpartner.Text;
         daten.Fachunternehmen.Email = TXT_FachunternehmenMail.Text;
         daten.Fachunternehmen.Street = TXT_FachunternehmenStrasseNr.Text;
         daten.Fachunternehmen.PostalCode = TXT_FachunternehmenPLZ.Text;
         daten.Fachunternehmen.City = TXT_FachunternehmenORT.Text;

         // Anwenderdaten
         daten.Anwenderdaten.PostalCode = TXT_Anwenderdaten_PLZ.Text;
         daten.Anwenderdaten.Name1 = TXT_AnwenderdatenName.Text;
         daten.Anwenderdaten.Phone = TXT_AnwenderdatenTelefon.Text;
         daten.Anwenderdaten.Email = TXT_AnwenderdatenMail.Text;
         daten.Anwenderdaten.Street = TXT_AnwenderdatenStrasseNr.Text;
         daten.Anwenderdaten.City = TXT_AnwenderdatenOrt.Text;

         // Anlagenbetreiber/Endkunde
         daten.AnlagenbetreiberEndkunde.City = TXT_AnlagenbetreiberOrt.Text;
         daten.AnlagenbetreiberEndkunde.PostalCode = TXT_AnlagenbetreiberPLZ.Text;
         daten.AnlagenbetreiberEndkunde.Email = TXT_AnlagenbetreiberMail.Text;
         daten.AnlagenbetreiberEndkunde.Phone = TXT_AnlagenbetreiberTelefon.Text;
         daten.AnlagenbetreiberEndkunde.ContactPersonName = TXT_AnlagenbetreiberAnsprechpartner.Text;
         daten.AnlagenbetreiberEndkunde.Name1 = TXT_AnlagenbetreiberName.Text;
         daten.AnlagenbetreiberEndkunde.Street = TXT_AnlagenbetreiberStrasse.Text;

         // Both flags are copied as the checkboxes stand. Only the enabling rule in DisplayData
         // keeps the user from setting both.
         daten.PlanerAlsAnwenderdaten = CB_PlanerAlsAnwender.Checked;
         daten.FachunternehmenAlsAnwenderdaten = CB_FachunternehmenAlsAnwender.Checked;
      }

      #endregion

      //========== Events handler ========================================================================================

      private void EditTextChanged(object sender, EventArgs e) {
         // EventsAllowed is false while DisplayData runs, so only user edits reach the presenter.
         if (EventsAllowed) {
            _presenter.DataChangedRequest();
         }
      }

      private void BT_LoadImage_Click(object sender, EventArgs e) {
         _presenter.LoadProjectImage();
      }

      private void BT_RemoveImage_Click(object sender, EventArgs e) {
         _presenter.RemoveProjectImage();
      }

      private void BT_PlanerLoadImage_Click(object sender, EventArgs e) {
         _presenter.LoadPlanerImage();
      }
      private void BT_PlanerRemoveImage_Click(object sender, EventArgs e) {
         _presenter.RemovePlanerImage();
      }

      private void BT_AnwenderdatenLoadImage_Click(object sender, EventArgs e) {
         _presenter.LoadAnwenderdatenImage();
      }
      private void BT_AnwenderdatenRemoveImage_Click(object sender, EventArgs e) {
         _presenter.RemoveAnwenderdatenImage();
      }

      private void BT_FachunternehmenLoadImage_Click(object sender, EventArgs e) {
         _presenter.LoadFachunternehmenImage();
      }

      private void BT_FachunternehmenRemoveImage_Click(object sender, EventArgs e) {
         _presenter.RemoveFachunternehmenImage();
      }

   /// <summary>
   /// Wired to the checkboxes' Click event, which fires on user toggles but not when DisplayData
   /// sets Checked in code.
   /// </summary>
   private void DataChanged(object sender, EventArgs e) {
         if (EventsAllowed) {
            _presenter.DataChangedRequest();
         }
      }

      private void BT_AdresseSpeichern_Click(object sender, EventArgs e) {
         // The current tab page is passed so the presenter can tell which party's fields the new
         // address comes from.
         _presenter.AddNewAddress(tabControl1.SelectedTab);
      }

      private void BT_AdresseLoeschen_Click(object sender, EventArgs e) {
         // With no selection, SelectedItem is null, so the call is skipped.
         if (COMBO_Adressen.SelectedIndex != -1) {
            _presenter.DeletAddresse(COMBO_Adressen.SelectedItem.ToString());
         }
      }

      private void BT_AdresseSetzen_Click(object sender, EventArgs e) {
         // Sends the selected address name together with the current tab page, so the presenter
         // can store that tab's fields under the name.
         if ((COMBO_Adressen.SelectedItem != null)) {
            _presenter.SaveSelectedAddress(COMBO_Adressen.SelectedItem.ToString(), tabControl1.SelectedTab);
         }
      }

      private void COMBO_Adressen_Leave(object sender, EventArgs e) {
         // Reports the edited text with the name captured on Enter or on a selection change. If
         // nothing was typed, both are the same.
         _presenter.AddressNameChanged(COMBO_Adressen.Text, _selectedKey);
      }

      private void COMBO_Adressen_KeyDown(object sender, KeyEventArgs e) {
         if (e.KeyCode == Keys.Return) {
            // Focus then moves to the save button, which makes the combo box raise Leave, so the
            // presenter receives the same name change a second time.
            _presenter.AddressNameChanged(COMBO_Adressen.Text, _selectedKey);
            ActiveControl = BT_AdresseSpeichern;
         }
      }

      private void COMBO_Adressen_Enter(object sender, EventArgs e) {
         // Remembers the name before any typing, so a later rename can name the entry it replaces.
         _selectedKey = COMBO_Adressen.Text;
      }

      private void COMBO_Adressen_DataSourceChanged(object sender, EventArgs e) {
         // This handler also runs on DropDownClosed. Closing the list with an item chosen asks the
         // presenter to load that address into the current tab, and it enables both address
         // buttons. Closing it with nothing chosen does nothing.
         if (COMBO_Adressen.SelectedItem != null) {
            _presenter.SetSelectedAddress(COMBO_Adressen.SelectedItem.ToString(), tabControl1.SelectedTab);
            BT_AdresseLoeschen.Enabled = true;
            BT_AdresseAendern.Enabled = true;
         }

      }

      private void COMBO_Adressen_SelectedValueChanged(object sender, EventArgs e) {
         // Also fires when SetAddresses selects newKey, so _selectedKey follows a selection made
         // from code as well.
         _selectedKey = COMBO_Adressen.Text;
      }

      public string GetSelectedAdressKey() { return _selectedKey; }
      
      public string GetSelectedTabName() {
        // Returns the designer Name of the page, such as "PAGE_Planer", not its caption.
        return tabControl1.SelectedTab.Name;
      }
      
      private void tabControl1_SelectedIndexChanged(object sender, EventArgs e) {
         // Switching tabs drops the address selection and disables delete, so an address chosen
         // for one party cannot be applied or deleted from another tab.
         COMBO_Adressen.SelectedIndex = -1;
         BT_AdresseLoeschen.Enabled = false;
         // The first tab shows no address controls, and every other tab shows all four.
         COMBO_Adressen.Visible = tabControl1.SelectedIndex != 0;
         BT_AdresseLoeschen.Visible = tabControl1.SelectedIndex != 0;
         BT_AdresseAendern.Visible = tabControl1.SelectedIndex != 0;
         BT_AdresseSpeichern.Visible = tabControl1.SelectedIndex != 0;
      }

      /// <summary>
      /// Applies the same visibility rule as a tab change, without clearing the selection. It
      /// serves callers where SelectedIndex did not change and so no event fired.
      /// </summary>
      public void AdresseVisible() {
         COMBO_Adressen.Visible = tabControl1.SelectedIndex != 0;
         BT_AdresseLoeschen.Visible = tabControl1.SelectedIndex != 0;
         BT_AdresseAendern.Visible = tabControl1.SelectedIndex != 0;
         BT_AdresseSpeichern.Visible = tabControl1.SelectedIndex != 0;
      }
   }
}
