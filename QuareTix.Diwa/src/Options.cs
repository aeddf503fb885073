/*
 * Holds the user settings that XmlSerializer writes to and reads from the options file. The
 * address dictionary cannot be serialized, so Save copies it into two parallel lists and Load
 * rebuilds it through RestoreAfterDeserialization. The two IntModelValue limits are likewise
 * skipped and travel through their Raw integers. CopyTo, Equals and GetHashCode cover the same
 * settings, and the recent-projects list is kept newest-first and capped.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace QuareTix.Diwa
{
    /// <summary>
    /// Alle Einstellungen, die in der Optionsdatei gespeichert werden sollen.
    /// </summary>
    public class Options
    {
        /// <summary>
        /// Cap for LetzteProjekte, enforced by trimming the end of the list in AddLetztesProjekt.
        /// </summary>
        private const int MAX_ANZAHL_LETZTE_PROJEKTE = 8;

        public string ProjektePath { get; set; }
        public string ProfileImportPath { get; set; }
        public string BerichtePath { get; set; }

        public bool Expertenmodus { get; set; }

        public IterationStartwert IterationStartwert { get; set; }

        /// <summary>
        /// Set once in the constructor and never replaced; its SI value reaches the XML through
        /// MaxBindungBereitschaftRaw.
        /// </summary>
        [XmlIgnore]
        public IntModelValue MaxBindungBereitschaft { get; private set; }
        [XmlIgnore]
        public IntModelValue MaxBindungVorwaermung { get; private set; }

        /// <summary>
        /// XmlSerializer calls the parameterless constructor before setting properties, so these
        /// setters find the IntModelValue objects already created.
        /// </summary>
        public int MaxBindungBereitschaftRaw { get { return MaxBindungBereitschaft.SIValue; } set { MaxBindungBereitschaft.SIValue = value; } }
        public int MaxBindungVorwaermungRaw { get { return MaxBindungVorwaermung.SIValue; } set { MaxBindungVorwaermung.SIValue = value; } }

        public bool MaxBindungBereitschaftWarnungAusgeben { get; set; }
        public bool MaxBindungVorwaermungWarnungAusgeben { get; set; }

        [XmlArrayItem(ElementName = "Projekt")]
        public List<string> LetzteProjekte { get; set; }

        /// <summary>
        /// Ignored by XML and mirrored into the two lists below, which must stay index-aligned so
        /// that key i belongs to value i.
        /// </summary>
        [XmlIgnore]
        public Dictionary<string, Address> Addressen { get; set; } = new Dictionary<string, Address>();

        // Workaround for XML-Serialization
        public List<string> AddressenKeys { get; set; } = new List<string>();
        public List<Address> AddressenValues { get; set; } = new List<Address>();

        public Options()
        {
            LetzteProjekte = new List<string>();
            ProfileImportPath = String.Empty;
            ProjektePath = String.Empty;
            BerichtePath = String.Empty;
            IterationStartwert = IterationStartwert.Abfragedialog;

            // Both limits get the same arguments. The logger passed is whatever Preferences holds
            // when the constructor runs, including during deserialization.
            MaxBindungBereitschaft = new IntModelValue(String.Empty, Quantity.Bedarfsdauer, 2700);
            MaxBindungBereitschaft.InitMinMaxCheckUserValue(1, 600, Preferences.ModelErrorLogger);
            MaxBindungBereitschaftWarnungAusgeben = true;

            MaxBindungVorwaermung = new IntModelValue(String.Empty, Quantity.Bedarfsdauer, 2700);
            MaxBindungVorwaermung.InitMinMaxCheckUserValue(1, 600, Preferences.ModelErrorLogger);
            MaxBindungVorwaermungWarnungAusgeben = true;

            Expertenmodus = false;
        }

        /// <summary>
        /// Fills an existing instance. The recent list is cleared and refilled, so other keeps its
        /// own list, but Addressen is assigned by reference, leaving both instances sharing one
        /// dictionary.
        /// </summary>
        internal void CopyTo(Options other)
        {
            other.ProjektePath = ProjektePath;
            other.BerichtePath = BerichtePath;
            other.ProfileImportPath = ProfileImportPath;
            other.LetzteProjekte.Clear();
            other.LetzteProjekte.AddRange(LetzteProjekte);
            other.IterationStartwert = IterationStartwert;
            other.MaxBindungBereitschaft.SIValue = MaxBindungBereitschaft.SIValue;
            other.MaxBindungBereitschaftWarnungAusgeben = MaxBindungBereitschaftWarnungAusgeben;
            other.MaxBindungVorwaermung.SIValue = MaxBindungVorwaermung.SIValue;
            other.MaxBindungVorwaermungWarnungAusgeben = MaxBindungVorwaermungWarnungAusgeben;
            other.Expertenmodus = Expertenmodus;
            other.Addressen = Addressen;
        }

        /// <summary>
        /// Stops at the first differing setting. The recent list and the dictionary are compared in
        /// enumeration order, so equal contents in another order count as unequal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (this == obj)
            {
                return true;
            }

            Options other = obj as Options;
            if (other == null)
                return false;
            if (!ProjektePath.Equals(other.ProjektePath))
                return false;
            if (!BerichtePath.Equals(other.BerichtePath))
                return false;
            if (!ProfileImportPath.Equals(other.ProfileImportPath))
                return false;
            if (!LetzteProjekte.SequenceEqual(other.LetzteProjekte))
                return false;
            if (!IterationStartwert.Equals(other.IterationStartwert))
                return false;
            if (!MaxBindungBereitschaft.Equals(other.MaxBindungBereitschaft))
                return false;
            if (!MaxBindungBereitschaftWarnungAusgeben.Equals(other.MaxBindungBereitschaftWarnungAusgeben))
                return false;
            if (!MaxBindungVorwaermung.Equals(other.MaxBindungVorwaermung))
                return false;
            if (!MaxBindungVorwaermungWarnungAusgeben.Equals(other.MaxBindungVorwaermungWarnungAusgeben))
                return false;
            if (!Expertenmodus.Equals(other.Expertenmodus))
                return false;
            if (!Addressen.SequenceEqual(other.Addressen))
                return false;
            return true;
        }

        /// <summary>
        /// Nothing is added when either list is null or their counts differ. The indexer
        /// overwrites, so a repeated key keeps the value at the higher index.
        /// </summary>
        public void RestoreAfterDeserialization()
        {
            if (AddressenKeys != null &&
                AddressenValues != null &&
                AddressenKeys.Count == AddressenValues.Count)
            {
                for (int i = 0; i < AddressenKeys.Count; i++)
                {
                    Addressen[AddressenKeys[i]] = AddressenValues[i];
                }
            }
        }


        #region load
        /// <summary>
        /// Open and parse errors propagate; Preferences.InitOptions catches them and falls back to
        /// defaults.
        /// </summary>
        internal static Options Load(string filepath)
        {
            using (FileStream f = new FileStream(filepath, FileMode.Open, FileAccess.Read))
            {
                XmlSerializer s = new XmlSerializer(typeof(Options));
                Options result = (Options)s.Deserialize(f);
                result.RestoreAfterDeserialization();
                return result;
            }
        }

        internal void Save(string filepath)
        {
            // The mirror lists are refreshed first; otherwise the file would carry the addresses
            // from the last load or save.
            AddressenKeys = Addressen.Keys.ToList();
            AddressenValues = Addressen.Values.ToList();

            using (FileStream f = new FileStream(filepath, FileMode.Create, FileAccess.Write))
            {
                XmlSerializer s = new XmlSerializer(typeof(Options));
                s.Serialize(f, this);
            }
        }

        #endregion

        #region letzteProjekte

        internal void RemoveLetztesProjekt(string path)
        {
            // Removes only the first occurrence; an unknown path is ignored.
            if (LetzteProjekte.IndexOf(path) >= 0)
                LetzteProjekte.Remove(path);
        }

        /// <summary>
        /// Moves or adds the path to the front. A full list of 8 plus a new path grows to 9, and
        /// the oldest entry is dropped. Re-adding a listed path first removes it, so nothing is
        /// lost.
        /// </summary>
        internal void AddLetztesProjekt(string path)
        {
            RemoveLetztesProjekt(path);
            LetzteProjekte.Insert(0, path);
            while (LetzteProjekte.Count > MAX_ANZAHL_LETZTE_PROJEKTE)
                LetzteProjekte.RemoveAt(LetzteProjekte.Count - 1);
        }


        #endregion

        /// <summary>
        /// Folds each setting into a running value by multiply-and-add, with overflow wrapping in
        /// the default unchecked context. The model values enter through their Raw integers.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 1710385167;
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ProjektePath);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(BerichtePath);
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(ProfileImportPath);
            hashCode = hashCode * -1521134295 + IterationStartwert.GetHashCode();
            hashCode = hashCode * -1521134295 + MaxBindungBereitschaftRaw.GetHashCode();
            hashCode = hashCode * -1521134295 + MaxBindungBereitschaftWarnungAusgeben.GetHashCode();
            hashCode = hashCode * -1521134295 + MaxBindungVorwaermungRaw.GetHashCode();
            hashCode = hashCode * -1521134295 + MaxBindungVorwaermungWarnungAusgeben.GetHashCode();
            hashCode = hashCode * -1521134295 + EqualityComparer<List<string>>.Default.GetHashCode(LetzteProjekte);
            hashCode = hashCode * -1521134295 + EqualityComparer<bool>.Default.GetHashCode(Expertenmodus);
            hashCode = hashCode * -1521134295 + EqualityComparer<Dictionary<string, Address>>.Default.GetHashCode(Addressen);
            return hashCode;
        }
    }
}
