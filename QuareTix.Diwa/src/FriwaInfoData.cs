/*
 * Decides whether a fresh-water station can still be added to the current selection and builds its
 * tooltip. A product's series string is mapped to a FriwaTyp, and Auswaehlbar compares that type
 * with the types of the stations already selected: one type stands alone, some combine only with
 * the identical series, and the rest follow fixed pairing rules in Valid. GetTooltipMessage asks
 * Auswaehlbar first and then explains the state of the performance data.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QuareTix.DiwaCalculations;
using QuareTix.DiwaCalculations.Properties;

namespace QuareTix.Diwa
{
   /// <summary>Klasse zur Verwaltung von Frischwasserspeicher</summary>
   internal class FriwaInfoData : SpeicherInfoData
   {
      /// <summary>
      /// Type groups used by Auswaehlbar: FS160 cannot be combined, FS2, FS20 and Sonstige combine
      /// only with the same series, and FS27 and FS40 combine with themselves as well as through
      /// the pairing rules in Valid.
      /// </summary>
      private FriwaTyp[] _nichtKombinierbareFriwas = new[] { FriwaTyp.FS160 };
      private FriwaTyp[] _nurSelbstKombinierbareFriwas = new[] {  FriwaTyp.FS2, FriwaTyp.FS20, FriwaTyp.Sonstige};
      private FriwaTyp[] _auchSelbstKombinierbareFriwas = new[] { FriwaTyp.FS27, FriwaTyp.FS40 };

      /// <summary>
      /// GetFriwaTyp searches this list in order with Contains, so the first listed series found
      /// inside a product's series string decides its type.
      /// </summary>
      private readonly List<(string Baureihe, FriwaTyp Typ)> _zuordnungenBaureihe = new List<(string, FriwaTyp)>
      {
         /* 00 */ ("FS/2", FriwaTyp.FS2),
         /* 01 */ ("FS20/2", FriwaTyp.FS20),
         /* 02 */ ("FS27/3", FriwaTyp.FS27),
         /* 03 */ ("FS40/3", FriwaTyp.FS40),
         /* 04 */ ("FS54/3", FriwaTyp.FS54),
         /* 05 */ ("FS80/3", FriwaTyp.FS80),
         /* 06 */ ("FS120/3", FriwaTyp.FS120),
         /* 07 */ ("FS160/3", FriwaTyp.FS160)
      };

      public override System.Drawing.Color BackgroundColor => base.BackgroundColor;

      public override bool Auswaehlbar
      {
         get
         {
             // Only selected stations of type Frischwasserstation count; every rule below looks at
             // the first of them and at how many there are.
             var gewaehlteProdukte = GetAusgewaehlteBereitschaftsSpeicher().Where(s => s.Typ == SpeicherTyp.Frischwasserstation).ToList();

             //Keines ausgewaehlt, also dann schon auxwaehlen
            if(gewaehlteProdukte.Count == 0)
            {
               return true;
            }

            // A single selected FS160 blocks any further station; with two or more selected this
            // check does not apply.
            if (gewaehlteProdukte.Count == 1 && NichtKombinierbar(gewaehlteProdukte[0]))
            {
               return false;
            }

            //Prüfen, ob nur selbst kombinierbar 
            if (NurSelbstKombinierbar(gewaehlteProdukte[0]) && gewaehlteProdukte.Count < 4)
            {
               return Speicher.Baureihe.Equals(gewaehlteProdukte[0].Baureihe);
            }
            else if (AlleGleich(gewaehlteProdukte) && AuchSelbstKombinierbar(gewaehlteProdukte[0]) && gewaehlteProdukte.Count < 4)
            {
               return true;
            }

             //Dann kann es von den anderen Selbstkombinierbaren auch ausgewählt werden
            return Valid(gewaehlteProdukte);              
         }
      }

      
      public FriwaInfoData(DbSpeicher speicher) : base(speicher)
      {
      }

      private bool AuchSelbstKombinierbar(DbSpeicher produkt)
      {
         return _auchSelbstKombinierbareFriwas.Contains(GetFriwaTyp(produkt));
      }

      private bool AlleGleich(List<DbSpeicher> gewaehlteProdukte)
      {
         return gewaehlteProdukte.All(p => p.Baureihe.Equals(Speicher.Baureihe));
      }

      private bool NichtKombinierbar(DbSpeicher produkt)
      {
         return _nichtKombinierbareFriwas.Contains(GetFriwaTyp(produkt));
      }

      private bool NurSelbstKombinierbar(DbSpeicher produkt)
      {
         return _nurSelbstKombinierbareFriwas.Contains(GetFriwaTyp(produkt));
      }

      private bool Valid(List<DbSpeicher> gewaehlteProdukte)
      {
         //Erst absteigend sortieren, damit wir immer mit FS120 anfangen
          var gewaehlteTypen = gewaehlteProdukte.Select(p => GetFriwaTyp(p)).OrderByDescending(t => (int)t).ToList();
          // After the descending sort the first entry is the type with the highest enum value, and
          // the rules below treat it as the main station.
          var hauptspeicherTyp = gewaehlteTypen[0];

          var aktuellerHauptspeicherTyp = GetFriwaTyp(Speicher);

         // One station selected: FS27 and FS54 pair with each other, FS40 goes with FS40, FS80 or
         // FS120, FS80 with FS40 or FS80, and FS120 only with FS40; any other single type throws
         // NotImplementedException.
         switch (gewaehlteTypen.Count)
         {
            case 1:
               {
                  switch (hauptspeicherTyp)
                  {
                     case FriwaTyp.FS27: return aktuellerHauptspeicherTyp == FriwaTyp.FS27 || aktuellerHauptspeicherTyp == FriwaTyp.FS54;
                     case FriwaTyp.FS54: return aktuellerHauptspeicherTyp == FriwaTyp.FS27 || aktuellerHauptspeicherTyp == FriwaTyp.FS54;
                     case FriwaTyp.FS40: return aktuellerHauptspeicherTyp == FriwaTyp.FS40 || aktuellerHauptspeicherTyp == FriwaTyp.FS80 || aktuellerHauptspeicherTyp == FriwaTyp.FS120;
                     case FriwaTyp.FS80: return aktuellerHauptspeicherTyp == FriwaTyp.FS40 || aktuellerHauptspeicherTyp == FriwaTyp.FS80;
                     case FriwaTyp.FS120: return aktuellerHauptspeicherTyp == FriwaTyp.FS40;                        
                     default:
                        throw new NotImplementedException("Nicht vorhanden.");
                  }
               }
            // Two stations selected allow exactly one completing type: FS54 with FS27 needs FS27,
            // two FS27 need FS54, FS80 with FS40 needs FS40 and two FS40 need FS80; any other pair
            // is rejected.
            case 2:
               {
                  var zweiterFriwaTyp = gewaehlteTypen[1];

                  if (hauptspeicherTyp == FriwaTyp.FS54 && zweiterFriwaTyp == FriwaTyp.FS27)
                  {
                     return aktuellerHauptspeicherTyp == FriwaTyp.FS27;
                  }
                  else if (hauptspeicherTyp == FriwaTyp.FS27 && zweiterFriwaTyp == FriwaTyp.FS27)
                  {
                     return aktuellerHauptspeicherTyp == FriwaTyp.FS54;
                  }
                  else if (hauptspeicherTyp == FriwaTyp.FS80 && zweiterFriwaTyp == FriwaTyp.FS40)
                  {
                     return aktuellerHauptspeicherTyp == FriwaTyp.FS40;
                  }
                  else if (hauptspeicherTyp == FriwaTyp.FS40 && zweiterFriwaTyp == FriwaTyp.FS40)
                  {
                     return aktuellerHauptspeicherTyp == FriwaTyp.FS80;
                  }
                  else
                  {
                     return false;
                  }
               }
            // Three or four selected stations admit nothing more, and more than four throws.
            case 3:
            case 4:
               return false;
            default:
               throw new NotImplementedException("Nicht vorhanden.");
         }
      }

      private FriwaTyp GetFriwaTyp(DbSpeicher produkt)
      {
         foreach (var (baureihe, typ) in _zuordnungenBaureihe)
         {
            // Substring match, so a series string that contains the listed text plus more still
            // maps to that type; no match at all gives Sonstige.
            if (produkt.Baureihe.Contains(baureihe))
            {
               return typ;
            }
         }

         return FriwaTyp.Sonstige;
      }

      protected override string GetTooltipMessage()
      {
         var msg = Speicher.Baureihe;

         // A blocked product gets only the note that no further stations can be chosen, without
         // any performance-data hints.
         if (!Auswaehlbar)
         {
            msg += Environment.NewLine;
            msg += Environment.NewLine;
            msg += Resources.rs_EsKoennenKeineWeiterenFriwasAusgewaehltWerden;
            return msg;
         }

         // Set by the branches below when the product stays selectable despite a data problem,
         // namely measured data at a cold-water temperature other than 10 °C or data that cannot
         // be calculated; missing but calculable data adds its own note and no hint.
         var trotzdemAuswaehlbarHinweis = false;

         //Wenn Kaltwassertemperatur nicht passt, welche gemessen wurde
         if (LeistungsdatenGemessenVorhanden && !Kaltwassertemperatur10C)
         {
            msg += Environment.NewLine;
            msg += Environment.NewLine;
            msg += Resources.rs_KaltwasserTemperaturNichtGleich10GradCelsius;
            trotzdemAuswaehlbarHinweis = true;
         }
         else if (!LeistungsdatenGemessenVorhanden && !LeistungsdatenNichtBerechenbar)
         {
            msg += Environment.NewLine;
            msg += Environment.NewLine;
            msg += Resources.rs_KeineMessdatenFuerAusgewaehltesProdukt;
            msg += Environment.NewLine;
            msg += Environment.NewLine;
            msg += Resources.rs_DieLeistungsdatenWerdenBerechnet;
            trotzdemAuswaehlbarHinweis = false;
         }
         else if (LeistungsdatenNichtBerechenbar)
         {
            msg += Environment.NewLine;
            msg += Environment.NewLine;
            msg += Resources.rs_KeineMessdatenKannNichtBerechnetWerden;
            trotzdemAuswaehlbarHinweis = true;
         }

         if (trotzdemAuswaehlbarHinweis)
         {
            msg += Environment.NewLine;
            msg += Environment.NewLine;
            msg += Resources.rs_DasProduktKannTrotzdemAusgewaehltWerden;
         }

         return msg;
      }
   }
}
