using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Liste mit Zapfstellen.
    /// </summary>
    internal class ZapfstellenListe : IEquatable<ZapfstellenListe>, IEnumerable<Zapfstelle>
    {
        /// <summary>
        /// Listet intern nach Zapfstellen getrennt.
        /// </summary>
        private readonly List<Zapfstelle> _zapfstellen;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        internal ZapfstellenListe()
        {
            // Starts empty; entries come in through Add, which also sets the cold-water
            // temperature of each new tap point.
            _zapfstellen = new List<Zapfstelle>();
        }

        #region Wrapper
        /// <summary>
        /// Führt die angegebene Action für jede Zapfstelle aus.
        /// </summary>
        /// <param name="action">Action</param>
        public void ForEach(Action<Zapfstelle> action)
        {
            _zapfstellen.ForEach(action);
        }

        public int Count
        {
            get { return _zapfstellen.Count; }
        }

        internal Zapfstelle this[int i]
        {
            get { return _zapfstellen[i]; }
            set { _zapfstellen[i] = value; }
        }
        #endregion Wrapper

        /// <summary>
        /// Replaces the target's content with clones, so the two lists share no Zapfstelle
        /// instances afterwards.
        /// </summary>
        internal void CopyTo(ZapfstellenListe other)
        {
            other._zapfstellen.Clear();
            // Clone is used so that later changes to the target do not alter the entries of this
            // list.
            other._zapfstellen.AddRange(_zapfstellen.Select(x => x.Clone()));
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside 0..Count-1, like List.RemoveAt.
        /// </summary>
        internal void Remove(int idx)
        {
            _zapfstellen.RemoveAt(idx);
        }

        #region IEquatable<ZapfstellenListe>
        /// <summary>
        /// Prüft, ob eine Zapfstellenliste einer anderen Zapfstellenliste gleicht.
        /// </summary>
        /// <param name="other">Andere Zapfstellenliste.</param>
        /// <returns>True Zapfstellenlisten gleichen sich, ansonsten false.</returns>
        public bool Equals(ZapfstellenListe other)
        {
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            if (other == null)
            {
                return false;
            }

            if (Count != other.Count)
            {
                return false;
            }

            // Compares element by element in order, so the same tap points in a different order
            // count as unequal.
            for (var i = 0; i < Count; i++)
            {
                if (!this[i].Equals(other[i]))
                {
                    return false;
                }
            }

            return true;
        }
        #endregion IEquatable<ZapfstellenListe>

        /// <summary>
        /// Fügt den angegebenen Zapfstellentyp in die Zapfstellenliste ein.
        /// </summary>
        /// <param name="z">Der einzufügende Zapfstellentyp.</param>
        /// <param name="kaltwasserTemperatur">Kaltwassertemperatur.</param>
        internal void Add(Zapfstelle z, double kaltwasserTemperatur)
        {
            // The passed object is changed before it is stored, so the caller's instance carries
            // the new cold-water temperature too.
            z.KaltwasserTemperatur.SIValue = kaltwasserTemperatur;
            _zapfstellen.Add(z);
        }

        #region IEnumerable<Zapfstelle>
        public IEnumerator<Zapfstelle> GetEnumerator()
        {
            return _zapfstellen.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
        #endregion IEnumerable<Zapfstelle>

        /// <summary>
        /// Gibt den höchsten Zapftemperatur in der Liste zurück.
        /// </summary>
        /// <returns>Höchste Zapftemperatur in Kelvin.</returns>
        internal double MaxZapftemperatur
        {
            get
            {
                // Starts at 0, so an empty list yields 0 K rather than an exception.
                double maxZapftemperatur = 0;
                foreach (var zapfstelle in _zapfstellen) 
                {
                    maxZapftemperatur = Math.Max(maxZapftemperatur, zapfstelle.Zapftemperatur.SIValue);
                }
                return maxZapftemperatur;
            }
        }

        /// <summary>
        /// Gibt die Zapfstelle mit der höchsten dokumentierten Verbrauchsenergie zurück.
        /// </summary>
        /// <returns>Zapfstelle.</returns>
        internal Zapfstelle Groesste
        {
            get
            {
                // Aggregate throws on an empty sequence, so the empty case returns null instead.
                if (Count == 0)
                {
                    return null;
                }
                
                // On equal energy the later entry wins, because only a strictly greater value
                // keeps z1.
                return this.Aggregate((z1, z2) => z1.VerbrauchEnergie.SIValue > z2.VerbrauchEnergie.SIValue ? z1 : z2);
            }
        }

        /// <summary>
        /// Setzt für die enthaltenden Zapfstellen die angegebene Kaltwassertemperatur.
        /// </summary>
        /// <param name="temperatur">Die zu setzende Temperatur in Kelvin.</param>
        internal void SetKaltwasserTemperatur(double temperatur)
        {
            foreach (var zapfstelle in _zapfstellen)
            {
                zapfstelle.KaltwasserTemperatur.SIValue = temperatur;
                // Called after each assignment so that values derived from the temperature are
                // updated for every tap point.
                zapfstelle.TemperaturChanged();
            }
        }
    }
}
