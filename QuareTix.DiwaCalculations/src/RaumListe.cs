/*
 * A list of rooms with deep copying into another list and order-sensitive, element-wise equality.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
  internal class RaumListe : List<Raum>, IEquatable<RaumListe>
  {
    public bool Equals(RaumListe other)
    {
      if (ReferenceEquals(this, other))
        return true;

      if (other == null)
        return false;

      if (Count != other.Count)
        return false;

      // Rooms are compared by position, so the same rooms reordered compare unequal.
      for (int i = 0; i < Count; i++)
      {
        if (!this[i].Equals(other[i]))
          return false;
      }

      return true;
    }

    internal void CopyTo(RaumListe other)
    {
      other.Clear();
      other.AddRange(this.Select(x => x.Clone()));
    }
  }
}
