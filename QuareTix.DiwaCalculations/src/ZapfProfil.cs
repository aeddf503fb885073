/*
 * Models draw-off profiles and a list of them. Each profile is a start time and a user count, plus
 * three validity flags that other code sets. A profile can be cloned, compared, and written to or
 * read from XML, but only copying carries the flags, so an XML round trip leaves them at whatever
 * value they already had. The flags drive IsValid and the warning suffix in DisplayText. The list
 * copies by cloning each element, compares element by element in order, and sorts itself by
 * ascending start time with a stable merge sort.
 */
using System;
using System.Linq;
using System.Xml;

using QuareTix.Common.UnitConversion;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Einzelnes Zapfprofil
    /// </summary>
    class Zapfprofil : AbstractModelBase<Zapfprofil>
    {
        #region Eigenschaften

        /// <summary>
        /// These are set from outside. Each false flag makes IsValid false and selects a warning in
        /// DisplayText.
        /// </summary>
        public bool GueltigerZeitraum { get; set; }
        public bool GueltigeNutzeranzahl { get; set; }
        public bool GueltigerBereich { get; set; }

        public TimeModelValue Startzeit { get; private set; }
        public IntModelValue Nutzeranzahl { get; private set; }

        #endregion

        #region Konstruktor

        internal Zapfprofil(IModelErrorLogger errorHandler)
            : base(errorHandler)
        {
            Startzeit = new TimeModelValue("DrawOffProfile.StartTime", 0);
            Nutzeranzahl = new IntModelValue("DrawOffProfile.UserCount", Quantity.Dimensionslos, 0, 2, -1);
            // A new profile starts with all three flags false, so it counts as invalid until other
            // code sets them.
            GueltigerZeitraum = false;
            GueltigeNutzeranzahl = false;
            GueltigerBereich = false;
        }

        #endregion

        #region Schnittstellenmethoden

        /// <summary>
        /// Copies to internal.
        /// </summary>
        /// <param name="other">The other.</param>
        internal override void CopyToInternal(AbstractModelBase<Zapfprofil> other)
        {
            (other as Zapfprofil).GueltigerZeitraum = this.GueltigerZeitraum;
            (other as Zapfprofil).GueltigeNutzeranzahl = this.GueltigeNutzeranzahl;
            (other as Zapfprofil).GueltigerBereich = this.GueltigerBereich;

            this.Startzeit.CopyTo((other as Zapfprofil).Startzeit);
            this.Nutzeranzahl.CopyTo((other as Zapfprofil).Nutzeranzahl);
        }

        /// <summary>
        /// Clone this instance.
        /// </summary>
        /// <returns></returns>
        internal Zapfprofil Clone()
        {
            // The clone keeps this profile's error logger.
            Zapfprofil newProfil = new Zapfprofil(this._errorHandler);
            this.CopyTo(newProfil);
            return newProfil;
        }

        /// <summary>
        /// Gets a value indicating whether this instance is valid.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is valid; otherwise, <c>false</c>.
        /// </value>
        internal bool IsValid
        {
            get { return this.GueltigerZeitraum && this.GueltigeNutzeranzahl && this.GueltigerBereich; }
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        internal override void ReadXml(XmlNode xmlNode)
        {
            // Only the start time and user count are stored. The validity flags keep the value the
            // object already has, which is false for a new profile.
            this.Startzeit.SIValue = XmlHelper.ReadInt(xmlNode, "Startzeit");
            this.Nutzeranzahl.SIValue = XmlHelper.ReadInt(xmlNode, "Nutzeranzahl");
        }

        /// <summary>
        /// Builds the XML.
        /// </summary>
        /// <param name="xmlNode">The XML node.</param>
        internal override void BuildXml(XmlNode xmlNode)
        {
            XmlHelper.AddIntNode(xmlNode, "Startzeit", this.Startzeit.SIValue);
            XmlHelper.AddIntNode(xmlNode, "Nutzeranzahl", this.Nutzeranzahl.SIValue);
        }

        /// <summary>
        /// Equalses the specified other.
        /// </summary>
        /// <param name="other">The other.</param>
        /// <returns>
        /// <c>true</c> if the specified <see cref="Zapfprofil" /> is equal to this instance; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Zapfprofil other)
        {
            if (this == other)
                return true;

            if (other == null)
                return false;

            // The validity flags are not compared, so two profiles with the same time and user
            // count are equal even if only one is flagged invalid.
            return (this.Startzeit.Equals(other.Startzeit) &&
                this.Nutzeranzahl.Equals(other.Nutzeranzahl));
        }

        #endregion

        #region Datenzugriff

        /// <summary>
        /// Gets the display text.
        /// </summary>
        /// <value>
        /// The display text.
        /// </value>
        internal string DisplayText
        {
            get
            {
                // This builds "time / count " from the user-facing forms of both values. The
                // singular wording is added only for exactly one user, so zero users also get the
                // plural.
                string text = Startzeit.ToUserValue(null) + " / " + Nutzeranzahl.ToUserValue(null) + " ";
                
                if (Nutzeranzahl.SIValue == 1)
                    text += Properties.Resources.rs_BedarfSingular;
                else
                    text += Properties.Resources.rs_BedarfPlural;

                // Only the first failing check is named, in the order time range, user count,
                // overlap. A profile that fails several checks shows only the time-range note.
                if (!GueltigerZeitraum)
                    text += TextHelper.LKK(Properties.Resources.rs_Zapfprofil_auszerhalb);
                else if (!GueltigeNutzeranzahl)
                    text += TextHelper.LKK(Properties.Resources.rs_Zapfprofil_NutzeranzahlZuGross);
                else if (!GueltigerBereich)
                    text += TextHelper.LKK(Properties.Resources.rs_Zapfprofil_Ueberschneidungen);

                return text;
            }
        }

        #endregion
    }

    /// <summary>
    /// Liste von Zapfprofilen
    /// </summary>
    class ZapfprofilListe : System.Collections.Generic.List<Zapfprofil>, IEquatable<ZapfprofilListe>
    {
        #region Schnittstellenmethoden

        /// <summary>
        /// Order matters here: the same profiles in a different order make the lists unequal.
        /// </summary>
        public bool Equals(ZapfprofilListe other)
        {
            if (this == other)
                return true;

            if (other == null)
                return false;

            if (this.Count != other.Count)
                return false;

            for (int i = 0; i < Count; ++i)
                if (!this[i].Equals(other[i]))
                    return false;

            return true;
        }

        /// <summary>
        /// This makes a deep copy. Items already in other are dropped and each profile is cloned,
        /// so later changes to the profiles in one list do not reach the other.
        /// </summary>
        internal void CopyTo(ZapfprofilListe other)
        {
            other.Clear();
            other.AddRange(this.Select(x => x.Clone()));
        }

        #endregion

        #region Datenzugriffsmethoden

        /// <summary>
        /// Merges the specified linke liste.
        /// </summary>
        /// <param name="linkeListe">The linke liste.</param>
        /// <param name="rechteListe">The rechte liste.</param>
        /// <param name="zielListe">The ziel liste.</param>
        /// <param name="comparer">The comparer.</param>
        private static void Merge(ZapfprofilListe linkeListe, ZapfprofilListe rechteListe, ZapfprofilListe zielListe, System.Collections.Generic.IComparer<Zapfprofil> comparer)
        {
            // Clearing is possible even when zielListe is the list being sorted, because MergeSort
            // has already copied its items into the two halves.
            zielListe.Clear();
            int i = 0;
            int j = 0;
            while ((i <= linkeListe.Count - 1) || (j <= rechteListe.Count - 1))
            {
                // Once one side is used up, the rest of the other side is appended in its existing
                // order.
                if (i == linkeListe.Count)
                {
                    zielListe.Add(rechteListe[ j ]);
                    j++;
                    continue;
                }
                if (j == rechteListe.Count)
                {
                    zielListe.Add(linkeListe[ i ]);
                    i++;
                    continue;
                }
                // With the comparer from SortByTime, Compare returns 1 when the left start time is
                // smaller and 0 when they are equal. So the smaller time goes first, and on a tie
                // the left item wins, which keeps equal start times in their earlier order.
                // Example: left [10], right [5] gives Compare = -1, so 5 is taken first.
                if (comparer.Compare(linkeListe[ i ], rechteListe[ j ]) >= 0)
                {
                    zielListe.Add(linkeListe[ i ]);
                    i++;
                    continue;
                }
                zielListe.Add(rechteListe[ j ]);
                j++;
            }
            return;
        }

        /// <summary>
        /// Merges the sort.
        /// </summary>
        /// <param name="liste">The liste.</param>
        /// <param name="comparer">The comparer.</param>
        private static void MergeSort(ZapfprofilListe liste, System.Collections.Generic.Comparer<Zapfprofil> comparer)
        {
            // Lists of zero or one item are already sorted and end the recursion.
            if (liste.Count <= 1)
                return;

            ZapfprofilListe linkeListe = new ZapfprofilListe();
            ZapfprofilListe rechteListe = new ZapfprofilListe();
            // Rounding up gives the left half the extra item, so 5 items split into 3 and 2.
            int middle = (liste.Count + 1) / 2;

            for (int i = 0; i <= middle - 1; i++)
                linkeListe.Add(liste[ i ]);

            for (int i = middle; i <= liste.Count - 1; i++)
                rechteListe.Add(liste[ i ]);

            MergeSort(linkeListe, comparer);
            MergeSort(rechteListe, comparer);
            // The merge writes back into liste itself, so the caller sees its own list sorted in
            // place.
            Merge(linkeListe, rechteListe, liste, comparer);
            return;
        }

        /// <summary>
        /// Sorts the by time.
        /// </summary>
        internal void SortByTime()
        {
            // The comparer returns -1 when x starts later, which reverses the usual sign. Merge
            // also takes the left item on a result of 0 or more. Together the two reversals give
            // ascending start times.
            System.Collections.Generic.Comparer<Zapfprofil> comparer = System.Collections.Generic.Comparer<Zapfprofil>.Create(
                delegate(Zapfprofil x, Zapfprofil y)
                { return x.Startzeit.SIValue == y.Startzeit.SIValue ? 0 : (x.Startzeit.SIValue > y.Startzeit.SIValue ? -1 : 1); });
            MergeSort(this, comparer);
        }

        #endregion
    }
}
