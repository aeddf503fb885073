/*
 * Ordered collection of DbSpeicher entries with aggregate queries over them: summed volumes, a
 * standby-loss total, a test whether all entries share one Baureihe, and the subset that is not
 * heating-water storage. Insertion order is kept and matters: Equals compares entries position by
 * position, and BuildXml writes one Speicher element per entry in list order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    class SpeicherListe : AbstractModelBase<SpeicherListe>, IEnumerable<DbSpeicher>
    {
        private readonly List<DbSpeicher> _alleSpeicher;

        internal SpeicherListe(IModelErrorLogger errorHandler) : base(errorHandler)
        {
            _alleSpeicher = new List<DbSpeicher>();
        }

        /// <summary>
        /// Builds a new list on every access, so adding to or removing from the result leaves this
        /// collection unchanged.
        /// </summary>
        internal List<DbSpeicher> MitLeistungsdaten
        {
            get
            {
                return _alleSpeicher.Where(s => s.Typ != SpeicherTyp.Heizungswasser).ToList();
            }
        }

        /// <summary>
        /// Replaces the target's contents with the result of Clone() on each entry, in the same
        /// order.
        /// </summary>
        internal override void CopyToInternal(AbstractModelBase<SpeicherListe> other)
        {
            (other as SpeicherListe)._alleSpeicher.Clear();
            (other as SpeicherListe)._alleSpeicher.AddRange(this.Select(x => x.Clone()));
        }

        internal DbSpeicher this[int i]
        {
            get
            {
                return _alleSpeicher[i];
            }
        }

        internal void Delete(int idx)
        {
            _alleSpeicher.RemoveAt(idx);
        }

        /// <summary>
        /// Removes only the first entry that List.Remove considers equal; Delete removes by
        /// position instead.
        /// </summary>
        internal void Remove(DbSpeicher speicher)
        {
            _alleSpeicher.Remove(speicher);
        }

        internal void Add(DbSpeicher speicher)
        {
            _alleSpeicher.Add(speicher);
        }

        internal void Clear()
        {
            _alleSpeicher.Clear();
        }

        internal int Count
        {
            get
            {
                return _alleSpeicher.Count;
            }
        }

        /// <summary>
        /// An empty list gives false and a single entry gives true; otherwise every entry's
        /// Baureihe is compared with that of the first entry.
        /// </summary>
        internal bool AlleGleich
        {
            get
            {
                if (_alleSpeicher.Count == 0) return false;
                if (_alleSpeicher.Count == 1) return true;
                for (int i = 1; i < _alleSpeicher.Count; ++i)
                {
                    if (!_alleSpeicher[i].Baureihe.Equals(_alleSpeicher[0].Baureihe))
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        internal double GesamtBereitschaftsvolumen
        {
            get
            {
                return _alleSpeicher.Sum(s => s.Bereitschaftsvolumen.SIValue);
            }
        }

        internal double GesamtVolumen
        {
            get
            {
                return _alleSpeicher.Sum(s => s.Volumen.SIValue);
            }
        }

        /// <summary>
        /// Sums the per-tank loss values, divides by the reference difference and multiplies by the
        /// excess of T_speicher over the loss reference temperature. A result of zero, for instance
        /// when no tank has a loss value, switches to the volume table in
        /// Speicher.StandardStandbyVerluste for the total volume; at a T_speicher equal to the
        /// reference that table also returns zero.
        /// </summary>
        internal double GesamtStandbyVerluste(double T_speicher)
        {
            double verluste = _alleSpeicher.Sum(s => s.Bereitschaftsverluste.SIValue);
            verluste /= DiwaKonstanten.BezugsdifferenzSpeicherverluste;
            verluste *= T_speicher - DiwaKonstanten.T_BezugVerluste;
            if (MathHelper.Equal(0, verluste))
                return Speicher.StandardStandbyVerluste(GesamtVolumen, T_speicher);
            return verluste;
        }

        public override bool Equals(SpeicherListe other)
        {
            if (this == other) return true;
            if (other == null) return false;
            if (_alleSpeicher.Count != other._alleSpeicher.Count) return false;
            for (int i = 0; i < _alleSpeicher.Count; ++i)
            {
                if (!_alleSpeicher[i].Equals(other._alleSpeicher[i]))
                {
                    return false;
                }
            }
            return true;
        }

        internal override void BuildXml(XmlNode xmlNode)
        {
            foreach (DbSpeicher speicher in _alleSpeicher)
            {
                speicher.BuildXml(xmlNode.AppendChild(xmlNode.OwnerDocument.CreateElement("Speicher")));
            }
        }

        /// <summary>
        /// Appends to the entries already present rather than replacing them, so loading into a
        /// used list needs Clear first. Each entry is added to the list before its own ReadXml
        /// runs.
        /// </summary>
        internal override void ReadXml(XmlNode xmlNode)
        {
            foreach (XmlNode node in xmlNode.SelectNodes("Speicher"))
            {
                DbSpeicher speicher = new DbSpeicher();
                _alleSpeicher.Add(speicher);
                speicher.ReadXml(node);
            }
        }

        public IEnumerator<DbSpeicher> GetEnumerator()
        {
            return _alleSpeicher.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _alleSpeicher.GetEnumerator();
        }
    }
}
