/*
 * Holds one report line as a dictionary of named fields, built from alternating name and value
 * arguments, and disposes any field values that are disposable.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.Diwa
{
    internal class ReportLine : IDisposable
    {
        private const string Fehler1 = "Die Anzahl der Elemente und Definitionen einer Tabellenzeile muß gerade und größer Null sein.";
        private const string Fehler2 = "Die Feldnamen müssen vom Typ string sein.";

        internal IDictionary<string, object> Felder { get; private set; }

        internal ReportLine(params object[] items)
        {
            Felder = new Dictionary<string, object>();

            // An odd or empty argument list is rejected before any field is added. Pair i takes
            // its name from index 2i and its value from 2i+1, so ("Typ", "Daten1spaltig", "Wert",
            // "x") gives two fields. A repeated name makes Add throw.
            if (items.Length % 2 != 0 || items.Length == 0)
            {
                throw new ArgumentException(Fehler1);
            }
            for (int i = 0; i < items.Length / 2; i++)
            {
                if (items[i * 2].GetType() != typeof(string))
                {
                    throw new ArgumentException(Fehler2);
                }
                Felder.Add((string)items[i * 2], items[(i * 2) + 1]);
            }
        }

        public void Dispose()
        {
            foreach (var obj in Felder.Where(obj => obj.Value is IDisposable))
            {
                ((IDisposable)obj.Value).Dispose();
            }
        }
    }
}
