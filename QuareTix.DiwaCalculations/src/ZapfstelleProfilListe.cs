using System;
using System.Collections.Generic;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Zapfstelleneintrag für ein Zapfstellenprofil.
    /// </summary>
    internal class ZapfstelleProfilEintrag
    {
        /// <summary>
        /// Anzahl.
        /// </summary>
        internal int Anzahl;

        /// <summary>
        /// Unterbrechungsfrei in Nutzung.
        /// </summary>
        internal bool Valid;
    }

    /// <summary>
    /// Liste mit Zapfstelleneinträgen für ein Zapfstellenprofil als Dictionary.
    /// </summary>
    internal class ZapfstelleProfilListe : Dictionary<int, ZapfstelleProfilEintrag>
    {
        /// <summary>
        /// Keys run from 0 to len-1; start is not used in sizing the list.
        /// </summary>
        internal ZapfstelleProfilListe(int start, int dauer, int intervall)
        {
            // Number of intervals, rounded up: dauer 10, intervall 3 gives 3 plus one partial
            // slot, so 4 entries. An intervall of 0 throws DivideByZeroException.
            var len = dauer / intervall;

            if (dauer % intervall > 0) 
            {
                len++;
            }

            // Each slot starts with count 0 and marked valid.
            for (var i = 0; i < len; i++)
            {
                var newZPE = new ZapfstelleProfilEintrag {Anzahl = 0, Valid = true};
                Add(i, newZPE);
            }
        }

        /// <summary>
        /// Gibt die maximale Anzahl zurück.
        /// </summary>
        /// <returns>Die Anzahl.</returns>
        internal int GetMaxAnzahl()
        {
            // Starting at 0 means an empty profile or one with only negative counts returns 0.
            var counter = 0;
            foreach (var profilData in Values)
            {
                counter = Math.Max(counter, profilData.Anzahl);
            }
            return counter;
        }
    }
}
