using QuareTix.DiwaCalculations;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace QuareTix.Diwa
{
    /// <summary>
    /// Holds the tank catalogue in memory; Init must run before LadeAlleSpeicher or GetSpeicher,
    /// because both dictionary and list are created there.
    /// </summary>
    internal static class DataModule
    {
        #region Felder

        private static string _databaseFolder;

        /// <summary>
        /// Datenbasis kann nachträglich vom Nutzer verändert werden
        /// </summary>
        private static Dictionary<string, DbSpeicher> _speicherByBaureihe;

        private const string SPEICHER_DATABASE_FILENAME = "Speicherarray.pls";

        #endregion Felder

        #region Methoden

        internal static List<DbSpeicher> AlleSpeicher
        {
            get;
            private set;
        }

        private static string SpeicherDatabaseFileFullPath
        {
            get { return Path.Combine(_databaseFolder, SPEICHER_DATABASE_FILENAME); }
        }

        /// <summary>
        /// Initialisiert alle Datenmodule mit dem Dateipfad zum Datenbankordner
        /// </summary>
        /// <param name="databaseFolder">Datenordner</param>
        internal static void Init(string databaseFolder)
        {
            _databaseFolder = databaseFolder;

			// Datenbank Speicher
			AlleSpeicher = new List<DbSpeicher>();
            _speicherByBaureihe = new Dictionary<string, DbSpeicher>();
        }

        /// <summary>
        /// Lädt alle Speicher aus der Pls-Datei des DiWa-Ordners und legt sie
        /// im Datenmodul ab.
        /// </summary>
        internal static void LadeAlleSpeicher()
        {
            XmlDocument xmlDoc = new XmlDocument();
            // Load throws if the file is missing or not well-formed XML; tanks already added stay
            // in AlleSpeicher, and a second call adds every entry again with new suffixes.
            xmlDoc.Load(SpeicherDatabaseFileFullPath);

            XmlNode plsNode = xmlDoc.DocumentElement;
            foreach (XmlNode node in plsNode.ChildNodes)
            {
                DbSpeicher speicher = new DbSpeicher();
                speicher.LoadFromXml(node);
                AlleSpeicher.Add(speicher);

                // Duplicate Baureihe names are kept under a suffixed key, starting at " - (2)", so
                // a second "X" becomes "X - (2)" and a third "X - (3)"; every loaded tank stays
                // reachable and AlleSpeicher keeps file order.
                if (_speicherByBaureihe.ContainsKey(speicher.Baureihe))
                {
                    int indexer = 1;
                    string baureihe;
                    do
                    {
                        indexer++;
                        baureihe = speicher.Baureihe + " - (" + indexer.ToString() + ")";
                    }
                    while (_speicherByBaureihe.ContainsKey(baureihe));

                    _speicherByBaureihe.Add(baureihe, speicher);
                }
                else
                    _speicherByBaureihe.Add(speicher.Baureihe, speicher);
            }
        }

        internal static DbSpeicher GetSpeicher(string baureihe)
        {
            DbSpeicher result;
            if (_speicherByBaureihe.TryGetValue(baureihe, out result))
                return result;

            // Falls der Speicher nicht über den Dict-Key gefunden werden konnte, wird er über einen Teil der Baureihe gesucht
            return AlleSpeicher.Find(x => x.Baureihe.Contains(baureihe));
        }

        #endregion Methoden
    }
}
