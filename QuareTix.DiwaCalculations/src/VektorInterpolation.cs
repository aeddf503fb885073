using QuareTix.Drawing;
using QuareTix.Drawing.BasicTypes;
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Interpolation aufgrund von vorhandenen Punkten im 3D Raum.
    /// </summary>
    public class VektorInterpolation : List<DrawingPoint3D>
    {
        #region Private Members

        private readonly bool _mitExtrapolation;
        private int[] _indices;

        /// <summary>
        /// Initializes a new instance of the <see cref="VektorInterpolation"/> class.
        /// </summary>
        /// <param name="collection">Die einzeln in 3D berechneten Messpunkte</param>
        /// <param name="mitExtrapolation">Gibt an, ob extrapoliert werden darf</param>
        public VektorInterpolation(IEnumerable<DrawingPoint3D> collection, bool mitExtrapolation)
            : base(collection)
        {
            _mitExtrapolation = mitExtrapolation;
        }

        /// <summary>
        /// Sortiert alle Punkte bezüglich Nähe zum Punkt.
        /// </summary>
        /// <param name="v"></param>
        /// <remarks>Sortiert alle Punkte bezüglich Nähe zum Punkt. Die Nächstgelegenen Punkte sind am Anfang der Liste. </remarks>
        private void PunkteSortieren(DrawingPoint3D v)
        {
            // Squared x/y distance is enough for ordering, and Z is ignored.
            List<(double Distanz2D, int Index)> distanzen = new List<(double Distanz2D, int Index)>();

            for (int i = 0; i < Count; i++)
            {
                distanzen.Add((Distanz2D: ((v.X - this[i].X) * (v.X - this[i].X) + (v.Y - this[i].Y) * (v.Y - this[i].Y)), Index: i));
            }

            distanzen.Sort((a, b) => a.Distanz2D.CompareTo(b.Distanz2D));

            _indices = distanzen.Select(x => x.Index).ToArray();
        }

        /// <summary>
        /// Tries point pairs from nearest outward and takes the first pair that lies on one line
        /// with v.
        /// </summary>
        private bool FindLine(DrawingPoint3D v, out DrawingPoint3D v1, out DrawingPoint3D v2)
        {
            v1 = null;
            v2 = null;

            for (int i = 0; i < Count - 1; i++)
            {
                v1 = this[_indices[i]];
                for (int j = i + 1; j < Count; j++)
                {
                    v2 = this[_indices[j]];
                    if (DrawingHelper.InEinerLinie2D(v, v1, v2))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The nearest point stays fixed as one corner; the other two are chosen from ever farther
        /// points. The first non-degenerate triangle containing v wins. At least three points are
        /// needed.
        /// </summary>
        private bool FindTriangle(DrawingPoint3D v, out DrawingPoint3D v1, out DrawingPoint3D v2, out DrawingPoint3D v3)
        {
            v1 = this[_indices[0]];
            v2 = this[_indices[1]];
            v3 = this[_indices[2]];

            for (int i = 2; i < Count; i++)
            {
                v2 = this[_indices[i]];
                for (int j = 1; j < i; j++)
                { // i=2: j=1			
                    v3 = this[_indices[j]];
                    if (DrawingHelper.PunktImDreieck(v, v1, v2, v3))
                    {
                        if (!DrawingHelper.InEinerLinie2D(v1, v2, v3))
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        #endregion Private Members

        #region Methods

        /// <summary>
        /// Holt den interpolierten Wert bezogen auf einen Punkt im 2D-Raum.
        /// </summary>
        /// <param name="x">x im 2D Raum</param>
        /// <param name="y">y im 2D-Raum</param>
        /// <returns>Interpolierter Z-Wert</returns>
        public (bool isValid, double interpolatedZ) Interpoliere(double x, double y)
        {
            // With one or two points no search is made: a constant or a straight line is used.
            if (Count == 1)
            {
                return (false, this[0].Z);
            }

            DrawingPoint3D v1, v2, v3;
            DrawingPoint3D v = new DrawingPoint3D(x, y, 0);

            if (Count == 2)
            {
                var res = DrawingHelper.InterpolationLinie(v, this[0], this[1], _mitExtrapolation);
                return (res.Item2, res.Item1);
            }

            // The search methods below depend on _indices, which this call fills.
            PunkteSortieren(v);

            //Datenbestand ist uneindeutig. z.B.: 4 Linien bzw. 4 Punkte
            //Pruefe bestehende Interpolationsmoeglichkeiten:
            //Versuche ein zusammenhaengendens Dreieck zu finden
            if (FindTriangle(v, out v1, out v2, out v3))
            {
                return (true, DrawingHelper.InterpolationDreieck(v, v1, v2, v3));
            }

            //Versuche eine realistische Linie zu finden
            if (FindLine(v, out v1, out v2))
            {
                var line = DrawingHelper.InterpolationLinie(v, v1, v2, _mitExtrapolation);

                if (line.Item2)
                {
                    return (true, line.Item1);
                }
            }

            // Wir haben nur Rohdaten bekommen
            v1 = this[_indices[0]];
            v2 = this[_indices[1]];
            v3 = this[_indices[2]];

            // Without a containing triangle or line, the nearest points are used for
            // extrapolation, and only when extrapolation is allowed.
            if (_mitExtrapolation && DrawingHelper.InEinerLinie2D(v, v1, v2))
            {
                return (false, DrawingHelper.InterpolationLinie(v, v1, v2, _mitExtrapolation).Item1);
            }

            if (_mitExtrapolation && !DrawingHelper.InEinerLinie2D(v1, v2, v3))
            {
                return (false, DrawingHelper.InterpolationDreieck(v, v1, v2, v3));
            }

            // drei Punkte auf einer Linie
            // eine Entscheidung ist praktisch nicht moeglich, da nur zufaellig
            // der Endpunkte der Linien getroffen wird, dh. dieser liefert das richtige Ergebnis
            return (false, v1.Z);
        }

        #endregion Methods
    }
}
