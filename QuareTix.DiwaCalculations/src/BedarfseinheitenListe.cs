/*
 * A list of demand units whose CopyTo replaces the target's contents with a clone of each unit,
 * and whose Equals checks the count first and then compares units pairwise by position.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
  internal class BedarfseinheitenListe : List<Bedarfseinheit>, IEquatable<BedarfseinheitenListe>
  {
    /// <summary>
    /// Kopiert alle Elemente in ein anderes Liste
    /// </summary>
    /// <param name="other">die Liste</param>
    internal void CopyTo(BedarfseinheitenListe other)
    {
      // Clearing first means entries already in other are discarded, not merged.
      other.Clear();
      other.AddRange(this.Select(x => x.Clone()));
    }

    public bool Equals(BedarfseinheitenListe other)
    {
      if (ReferenceEquals(this, other))
        return true;

      if (other == null)
        return false;

      if (Count != other.Count)
        return false;

      for (int i = 0; i < Count; i++)
      {
        if (!this[i].Equals(other[i]))
          return false;
      }

      return true;
    }
  }
}
