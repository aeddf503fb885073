/*
 * Drives the project-data page: it moves data between the view and the model's Projektdaten,
 * attaches logo images to four of its address records and maintains the saved address book from
 * Preferences.Options. Images the user picks are converted to PNG in the project's temp folder,
 * and the model stores only their file name. Saved addresses keep their images in the program user
 * folder, and saving, applying or adding an address copies the image between the two folders. The
 * address book is fetched on activation and written through Preferences.SaveOptions on
 * deactivation, after the view's input has been read into the model.
 */
using QuareTix.DiwaCalculations;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace QuareTix.Diwa
{
    internal class PageProjektdatenPresenter : AbstractPagePresenter
    {
        /// <summary>
        /// Address book by display name, fetched on each activation; the key-based methods need
        /// ActivateInternal to have run, since it is null before.
        /// </summary>
        private Dictionary<string, Address> _adresses;

        public PageProjektdatenPresenter(PageID id, IAbstractPageView view) : base(id, view)
        { }

        public override Berechnungsschritt DiagramVisible => Berechnungsschritt.NichtDefiniert;

        public override bool BrauchtDefiniertenBedarf => false;

        /// <summary>
        /// Hides the base view with the page-specific interface; the as-cast yields null if the
        /// view does not implement it.
        /// </summary>
        new private IPageProjektdatenView _view => View as IPageProjektdatenView;

        protected override void ActivateInternal()
        {
            _adresses = Preferences.Options.Addressen;

            _view.AdresseVisible();
            UpdateView();

            _view.SetAddresses(_adresses, "");            
        }

        protected override void DeactivateInternal()
        {
            // Input reaches the model before the preferences, with any address-book changes, are
            // saved.
            ReadDataFromView();
            Preferences.SaveOptions();
        }

        public void DataChangedRequest()
        {
            ReadDataFromView();
            UpdateView();
        }

        public override void ReadDataFromView()
        {
            _view.ReadData(_model.Projektdaten);
        }

        public override void UpdateView()
        {          
            _view.DisplayData(_model.Projektdaten);
            // Only file names are stored, so each path is rebuilt from the temp folder; for an
            // empty name Path.Combine returns the temp folder path itself.
            _view.DisplayFachunternehmenImage(Path.Combine(_projekt.TempFolder, _model.Projektdaten.Fachunternehmen.ImageFilename));
            _view.DisplayAnwenderdatenImage(Path.Combine(_projekt.TempFolder, _model.Projektdaten.Anwenderdaten.ImageFilename));
            _view.DisplayPlanerImage(Path.Combine(_projekt.TempFolder, _model.Projektdaten.Planer.ImageFilename));
            _view.DisplayProjectImage(Path.Combine(_projekt.TempFolder, _model.Projektdaten.Projektdaten.ImageFilename));            
        }


        /// <summary>
        /// Returns the full temp-folder path of the chosen image, or an empty string on cancel. The
        /// image is re-encoded as PNG but keeps its name and extension, so pic.jpg holds PNG data.
        /// If that name already exists in the temp folder, the existing file is reused and the
        /// chosen file is not read.
        /// </summary>
        private string LoadAndCopyImage()
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = " (*.png, *.jpg, *.gif, *.tif)|*.png;*.jpg;*.gif;*.tif";
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    string tempFilename = Path.Combine(_projekt.TempFolder, Path.GetFileName(dlg.FileName));
                    if (!File.Exists(tempFilename))
                    {
                        using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(dlg.FileName))
                        {
                            bmp.Save(tempFilename, ImageFormat.Png);
                        }
                    }

                    return tempFilename;
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Reflection checks every public property of Projektdaten whose declared type is exactly
        /// Address, and null ones count as unused; the temp file is deleted only if it exists and
        /// no such property still refers to the name.
        /// </summary>
        private void RemoveAbbildung(string filename)
        {
            bool used = _model.Projektdaten.GetType().GetProperties().Where(p => p.PropertyType == typeof(Address)).Select(p => p.GetValue(_model.Projektdaten) as Address).Any(a => a?.ImageFilename == filename);
            string tempFilename = Path.Combine(_projekt.TempFolder, filename);
            if (File.Exists(tempFilename) && !used)
            {
                File.Delete(tempFilename);
            }
        }

        public void LoadProjectImage()
        {
            string filename = LoadAndCopyImage();
            // A cancelled dialog returns an empty string and keeps the stored logo name.
            if (filename == string.Empty)
                return;
            // The model keeps just the file name while the view gets the full temp path; the other
            // Load methods follow the same pattern.
            _model.Projektdaten.Projektdaten.ImageFilename = Path.GetFileName(filename);
            _view.DisplayProjectImage(filename);
        }

        public void RemoveProjectImage()
        {
            // The Remove methods all run the use check on the temp file first, then clear the name
            // in the model and the view.
            RemoveAbbildung(_model.Projektdaten.Projektdaten.ImageFilename);
            _model.Projektdaten.Projektdaten.ImageFilename = "";
            _view.DisplayProjectImage("");
        }


        public void LoadPlanerImage()
        {
            string filename = LoadAndCopyImage();
            if (filename == string.Empty)
                return;
            _model.Projektdaten.Planer.ImageFilename = Path.GetFileName(filename);
            _view.DisplayPlanerImage(filename);
        }

        public void RemovePlanerImage()
        {
            RemoveAbbildung(_model.Projektdaten.Planer.ImageFilename);
            _model.Projektdaten.Planer.ImageFilename = "";
            _view.DisplayPlanerImage("");
        }

        public void LoadAnwenderdatenImage()
        {
            string filename = LoadAndCopyImage();
            if (filename == string.Empty)
                return;
            _model.Projektdaten.Anwenderdaten.ImageFilename = Path.GetFileName(filename);
            _view.DisplayAnwenderdatenImage(filename);
        }

        public void RemoveAnwenderdatenImage()
        {
            RemoveAbbildung(_model.Projektdaten.Anwenderdaten.ImageFilename);
            _model.Projektdaten.Anwenderdaten.ImageFilename = "";
            _view.DisplayAnwenderdatenImage("");
        }

        public void LoadFachunternehmenImage()
        {
            string filename = LoadAndCopyImage();
            if (filename == string.Empty)
                return;
            _model.Projektdaten.Fachunternehmen.ImageFilename = Path.GetFileName(filename);
            _view.DisplayFachunternehmenImage(filename);
        }

        public void RemoveFachunternehmenImage()
        {
            RemoveAbbildung(_model.Projektdaten.Fachunternehmen.ImageFilename);
            _model.Projektdaten.Fachunternehmen.ImageFilename = "";
            _view.DisplayFachunternehmenImage("");
        }

        /// <summary>
        /// Deletes the saved image from the program user folder only when exactly one address in
        /// the options carries its non-empty name, so an image shared by two saved addresses stays.
        /// An unknown key changes nothing, but the list is still refreshed.
        /// </summary>
        public void DeletAddresse(string key)
        {
            if (_adresses.ContainsKey(key))
            {
                if(Preferences.Options.Addressen.Values.Where(o => o.ImageFilename == _adresses[key].ImageFilename).Count() == 1 && _adresses[key].ImageFilename != string.Empty)
                    File.Delete(Path.Combine(Preferences.ProgramUserFolder, _adresses[key].ImageFilename));
                _adresses.Remove(key);
            }
            _view.SetAddresses(_adresses, "");
        }

        /// <summary>
        /// Overwrites the saved address under key with the open tab's record, chosen by the tab's
        /// Name; an unmatched name copies nothing. The key must exist, or the indexer throws. The
        /// view is read first so unsaved edits are included.
        /// </summary>
        public void SaveSelectedAddress(string key, TabPage page)
        {
            ReadDataFromView();

            string oldImageName = _adresses[key].ImageFilename;
            switch (page.Name)
            {
                case "PAGE_Fachunternehmen":
                    _model.Projektdaten.Fachunternehmen.CopyTo(_adresses[key]);
                    break;
                case "PAGE_Anwenderdaten":
                    _model.Projektdaten.Anwenderdaten.CopyTo(_adresses[key]);
                    break;
                case "Page_Anlagenbetreiber":
                    _model.Projektdaten.AnlagenbetreiberEndkunde.CopyTo(_adresses[key]);
                    break;
                case "PAGE_Planer":
                    _model.Projektdaten.Planer.CopyTo(_adresses[key]);
                    break;
                case "PAGE_Projektdaten2":
                    _model.Projektdaten.Projektdaten.CopyTo(_adresses[key]);
                    break;
            }
            // If the image name changed: an empty new name deletes the old program-folder image
            // once no saved address refers to it; otherwise the temp image is converted to PNG in
            // the program folder, replacing a file of that name.
            if (oldImageName != _adresses[key].ImageFilename)
            {
                string tempFilename = Path.Combine(_projekt.TempFolder, Path.GetFileName(_adresses[key].ImageFilename));
                string programFilename = Path.Combine(Preferences.ProgramUserFolder, Path.GetFileName(_adresses[key].ImageFilename));
                if (_adresses[key].ImageFilename == string.Empty)
                {
                    if (Preferences.Options.Addressen.Values.Where(o => o.ImageFilename == oldImageName).Count() == 0)
                        File.Delete(Path.Combine(Preferences.ProgramUserFolder, oldImageName));
                }
                else
                {
	                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(tempFilename))
                    {
                        bmp.Save(programFilename, ImageFormat.Png);
                    }
                }
            }
                       
            UpdateView();
        }    
        
        /// <summary>
        /// Reverse of SaveSelectedAddress: applies a saved address to the open tab's record. Its
        /// image is copied from the program folder to the temp folder only if no file of that name
        /// is there yet.
        /// </summary>
        public void SetSelectedAddress(string key, TabPage page)
        {
            Address a = _adresses[key];
            switch (page.Name)
            {
                case "PAGE_Fachunternehmen":
                    a.CopyTo(_model.Projektdaten.Fachunternehmen);
                    break;
                case "PAGE_Anwenderdaten":
                    a.CopyTo(_model.Projektdaten.Anwenderdaten);
                    break;
                case "Page_Anlagenbetreiber":
                    a.CopyTo(_model.Projektdaten.AnlagenbetreiberEndkunde);
                    break;
                case "PAGE_Planer":
                    a.CopyTo(_model.Projektdaten.Planer);
                    break;
                case "PAGE_Projektdaten2":
                    a.CopyTo(_model.Projektdaten.Projektdaten);
                    break;
            }

            if (a.ImageFilename != string.Empty)
            {
                string tempFilename = Path.Combine(_projekt.TempFolder, Path.GetFileName(a.ImageFilename));
                string programFilename = Path.Combine(Preferences.ProgramUserFolder, Path.GetFileName(a.ImageFilename));
                if (!File.Exists(tempFilename))
                {
	                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(programFilename))
                    {
                        bmp.Save(tempFilename, ImageFormat.Png);
                    }
                }
            }

            UpdateView();
        }


        /// <summary>
        /// Creates a saved address from the open tab's record and copies its image into the program
        /// folder, replacing a file of that name.
        /// </summary>
        public void AddNewAddress(TabPage page)
        {
            ReadDataFromView();
            Address newAddress = new Address();
            switch (page.Name)
            {
                case "PAGE_Fachunternehmen":
                    _model.Projektdaten.Fachunternehmen.CopyTo(newAddress);
                    break;
                case "PAGE_Anwenderdaten":
                    _model.Projektdaten.Anwenderdaten.CopyTo(newAddress);
                    break;
                case "Page_Anlagenbetreiber":
                    _model.Projektdaten.AnlagenbetreiberEndkunde.CopyTo(newAddress);
                    break;
                case "PAGE_Planer":
                    _model.Projektdaten.Planer.CopyTo(newAddress);
                    break;
                case "PAGE_Projektdaten2":
                    _model.Projektdaten.Projektdaten.CopyTo(newAddress);
                    break;
            }

            if (newAddress.ImageFilename != string.Empty)
            {
                string tempFilename = Path.Combine(_projekt.TempFolder, Path.GetFileName(newAddress.ImageFilename));
                string programFilename = Path.Combine(Preferences.ProgramUserFolder, Path.GetFileName(newAddress.ImageFilename));
                {
	                using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(tempFilename))
                    {
                        bmp.Save(programFilename, ImageFormat.Png);
                    }
                }                
            }

            // The key is Name1 and Comany joined by a space, such as "A B"; a blank result falls
            // back to the resource text. Only the blank test trims, so an empty Comany leaves a
            // trailing space in the key.
            string myNewName = newAddress.Name1 + " " + newAddress.Comany;
            if (myNewName.Trim(' ') == string.Empty)
            {
                myNewName = DiwaCalculations.Properties.Resources.rs_Adresse;
            }
            // Numbering starts at 2: if "A B" is taken, "A B 2", then "A B 3" are tried until a
            // key is free.
            int i = 1;
            string newName = myNewName;
            while(_adresses.ContainsKey(newName))
            {
                i++;
                newName = string.Format("{0} {1}", myNewName, i);
            }
            myNewName = newName;

            _adresses.Add(myNewName, newAddress);
            _view.SetAddresses(_adresses, myNewName);
        }

        /// <summary>
        /// Renames a saved address. The old key is removed before the search, so renaming "A" to
        /// "A" keeps "A" rather than giving "A 2"; a taken name gets the same numbered suffixes as
        /// AddNewAddress. An unknown old key leaves list and view untouched.
        /// </summary>
        public void AddressNameChanged(string newName, string oldkex)
        {
            if (_adresses.TryGetValue(oldkex, out Address v))
            {
                _adresses.Remove(oldkex);
                int i = 1;
                string myNewName = newName;
                while (_adresses.ContainsKey(myNewName))
                {
                    i++;
                    myNewName = string.Format("{0} {1}", newName, i);
                }
                newName = myNewName;
                _adresses[newName] = v;
                _view.SetAddresses(_adresses, newName);
            }
        }
    }
}
