/*
 * Models one draw-off point of a hot-water demand calculation: its demand rate, demand duration,
 * consumed volume and the heat energy needed to warm that volume from the cold-water temperature
 * to the draw-off temperature. These four values are tied together by the *Changed methods:
 * whichever one the caller edits, the matching method recomputes the others. Create fills presets
 * for the standard and non-standard point types, and GenormteZapfstellen and UngenormteZapfstellen
 * build catalogue lists from it. Each point owns a list of Zapfprofil entries with start time and
 * user count. The interval methods bucket and count these entries against a time window and check
 * them against ParalleleVerbraucher.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.DiwaCalculations.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace QuareTix.DiwaCalculations
{
    /// <summary>
    /// Builds on AbstractModelBase, whose copy and XML hooks are overridden below; every numeric
    /// input is a model value object that carries its SI value alongside a user-facing value.
    /// </summary>
    internal class Zapfstelle : AbstractModelBase<Zapfstelle>
    {
        internal const double Verbrauch_NB1 = 2.05128e+07;

        #region ctor

        /// <summary>
        /// The constructor sets defaults and, when withChecks is true, attaches a range check to
        /// each user input through errorHandler. Create passes withChecks only when a logger
        /// exists.
        /// </summary>
        internal Zapfstelle( IModelErrorLogger errorHandler, bool withChecks = true )
            : base( errorHandler )
        {
            Name = "--- not defined ---";
            Kuerzel = String.Empty;
            Typ = ZapfstellenTyp.Badewanne140_NB1;
            Aktiv = true;
            Zapfprofile = new ZapfprofilListe();

            // Count of identical points. The limits 0 to 10000 apply to the user value, not to the
            // stored SI value.
            Anzahl = new IntModelValue( "TapConnection.Count", Quantity.Dimensionslos, 1, 2 );
            if (withChecks) 
            {
                Anzahl.InitMinMaxCheckUserValue(0, 10000, errorHandler);
            }

            ParalleleVerbraucher = new IntModelValue( "TapConnection.ParallelConsumerCount", Quantity.Dimensionslos, 1, 2 );
            if (withChecks)
            {
                ParalleleVerbraucher.InitMinMaxCheckUserValue(0, 10000, errorHandler);
            }
            
            Pause = new TimeModelValue( "TapConnection.Pause", 5 * 60 );
            if (withChecks)
            {
                Pause.InitMinMaxCheckUserValue(0, 86400, errorHandler);
            }

            Nutzeranzahl = new IntModelValue( "TapConnection.UserCount", Quantity.Dimensionslos, 1, 2 );
            if (withChecks)
            {
                Nutzeranzahl.InitMinMaxCheckUserValue(0, 10000, errorHandler);
            }

            // Stored in kelvin (45 °C plus 273.15), while the range check of 0 to 100 applies to
            // the user value; Create later sets that user value to 45.
            Zapftemperatur = new FloatModelValue( "TapConnection.TappingTemperature", Quantity.Temperatur, 45.0 + 273.15, 1 );
            if (withChecks)
            {
                Zapftemperatur.InitMinMaxCheckUserValue(0.0, 100.0, errorHandler);
            }

            KaltwasserTemperatur = new FloatModelValue( "TapConnection.ColdWaterTemperature", Quantity.Temperatur, 10.0 + 273.15, 1 );
            if (withChecks)
            {
                KaltwasserTemperatur.InitMinMaxCheckUserValue(1.0, 35.0, errorHandler);
            }

            // Default rate of 0.14 m³ spread over 600 s, about 2.33e-4 m³/s, which reproduces a
            // 0.14 m³ volume with the default duration.
            Bedarfsrate = new FloatModelValue( "TapConnection.DemandRate", Quantity.Bedarfsrate, 0.14 / 600.0, 2 );
            if (withChecks)
            {
                Bedarfsrate.InitMinMaxCheckUserValue(0.0, 2000.0, errorHandler);
            }

            Bedarfsdauer = new FloatModelValue( "TapConnection.DemandDuration", Quantity.Bedarfsdauer, 600.0, 1 );
            if (withChecks)
            {
                Bedarfsdauer.InitMinMaxCheckUserValue(0.0, 1440.0, errorHandler);
            }

            VerbrauchVolumen = new FloatModelValue( "TapConnection.ConsumptionVolume", Quantity.VolumenFluessigkeit, 0.0, 2 );
            if (withChecks)
            {
                VerbrauchVolumen.InitMinMaxCheckUserValue(0.0, 100000.0, errorHandler);
            }

            VerbrauchEnergie = new FloatModelValue( "TapConnection.ConsumptionEnergy", Quantity.ThermischeEnergie, 0.0, 3 );
            if (withChecks)
            {
                VerbrauchEnergie.InitMinMaxCheckUserValue(0.0, 10000.0, errorHandler);
            }

            // Share of the consumption that is actually scheduled, 1.0 meaning all of it. It has
            // no range check, and ScheduledEnergy multiplies it into the energy.
            AngesetzterVerbrauch = new FloatModelValue( "TapConnection.ScheduledConsumption", Quantity.Anteil, 1.0, 0 );
            // Has to run after every model value exists, because it reads rate, duration and both
            // temperatures. It replaces the 0.0 volume default with 0.14 m³ and derives the
            // matching energy.
            BedarfsrateChanged();
        }

        #endregion

        #region properties

        internal string Name
        {
            get;
            set;
        }

        internal string Kuerzel
        {
            get;
            set;
        }

        internal ZapfstellenTyp Typ
        {
            get;
            set;
        }

        /// <summary>
        /// Read and written as an int SI value in BuildXml and ReadXml.
        /// </summary>
        internal IntModelValue Anzahl
        {
            get;
            private set;
        }

        /// <summary>
        /// Upper limit for simultaneous users. PruefeZapfprofile and GetKumulierteListe compare
        /// profile and bucket counts against it.
        /// </summary>
        internal IntModelValue ParalleleVerbraucher
        {
            get;
            private set;
        }

        internal IntModelValue Nutzeranzahl
        {
            get;
            private set;
        }

        /// <summary>
        /// Profiles of this point, each with a Startzeit and a Nutzeranzahl. ReadXml and
        /// AddZapfprofil append to this list.
        /// </summary>
        internal ZapfprofilListe Zapfprofile
        {
            get;
            private set;
        }

        /// <summary>
        /// Time value with a default of 5 * 60 = 300 s, stored as an int SI value; its user value
        /// is range-checked from 0 to 86400.
        /// </summary>
        internal TimeModelValue Pause
        {
            get;
            private set;
        }

        internal FloatModelValue AngesetzterVerbrauch
        {
            get;
            private set;
        }

        /// <summary>
        /// Decides in GetFullName whether the scheduled consumption or the replacement text is
        /// appended.
        /// </summary>
        internal bool Aktiv
        {
            get;
            set;
        }

        internal FloatModelValue Zapftemperatur
        {
            get;
            private set;
        }

        internal FloatModelValue KaltwasserTemperatur
        {
            get;
            private set;
        }

        internal FloatModelValue Bedarfsrate
        {
            get;
            private set;
        }

        /// <summary>
        /// Besides feeding the volume formula, this length decides how long each profile occupies
        /// in the interval methods.
        /// </summary>
        internal FloatModelValue Bedarfsdauer
        {
            get;
            private set;
        }

        internal FloatModelValue VerbrauchVolumen
        {
            get;
            private set;
        }

        internal FloatModelValue VerbrauchEnergie
        {
            get;
            private set;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Scalars are assigned, while model values and the profile list are copied into the
        /// target's own existing objects through their CopyTo. The target must be a Zapfstelle; any
        /// other type turns the cast into null, and the first assignment then throws.
        /// </summary>
        internal override void CopyToInternal( AbstractModelBase<Zapfstelle> other )
        {
            ( other as Zapfstelle ).Name = Name;
            ( other as Zapfstelle ).Kuerzel = Kuerzel;

            ( other as Zapfstelle ).Typ = Typ;

            Anzahl.CopyTo( ( other as Zapfstelle ).Anzahl );
            ParalleleVerbraucher.CopyTo( ( other as Zapfstelle ).ParalleleVerbraucher );
            Nutzeranzahl.CopyTo( ( other as Zapfstelle ).Nutzeranzahl );
            Zapfprofile.CopyTo( ( other as Zapfstelle ).Zapfprofile );
            Pause.CopyTo( ( other as Zapfstelle ).Pause );
            AngesetzterVerbrauch.CopyTo( ( other as Zapfstelle ).AngesetzterVerbrauch );

            ( other as Zapfstelle ).Aktiv = Aktiv;
            Zapftemperatur.CopyTo( ( other as Zapfstelle ).Zapftemperatur );
            KaltwasserTemperatur.CopyTo( ( other as Zapfstelle ).KaltwasserTemperatur );

            Bedarfsrate.CopyTo( ( other as Zapfstelle ).Bedarfsrate );
            Bedarfsdauer.CopyTo( ( other as Zapfstelle ).Bedarfsdauer );

            VerbrauchEnergie.CopyTo( ( other as Zapfstelle ).VerbrauchEnergie );
            VerbrauchVolumen.CopyTo( ( other as Zapfstelle ).VerbrauchVolumen );
        }

        /// <summary>
        /// Compares field by field after the == shortcut and the null check. Model values and the
        /// profile list are compared through their own Equals.
        /// </summary>
        public override bool Equals( Zapfstelle other )
        {
            if ( this == other )
            {
                return true;
            }
            if ( other == null )
            {
                return false;
            }

            return 
                Name.Equals( other.Name ) && 
                Kuerzel.Equals( other.Kuerzel ) &&

                Typ.Equals( other.Typ ) &&
                Anzahl.Equals( other.Anzahl ) &&
                ParalleleVerbraucher.Equals( other.ParalleleVerbraucher ) &&
                Zapfprofile.Equals( other.Zapfprofile ) &&
                Aktiv == other.Aktiv &&
                Pause.Equals( other.Pause ) &&
                AngesetzterVerbrauch.Equals( other.AngesetzterVerbrauch ) &&
                Zapftemperatur.Equals( other.Zapftemperatur ) &&
                Bedarfsdauer.Equals( other.Bedarfsdauer ) &&
                Bedarfsrate.Equals( other.Bedarfsrate ) &&
                Nutzeranzahl.Equals( other.Nutzeranzahl ) &&
                VerbrauchEnergie.Equals( other.VerbrauchEnergie ) &&
                VerbrauchVolumen.Equals( other.VerbrauchVolumen );
        }

        #endregion

        #region xml stuff

        /// <summary>
        /// Writes each value as its SI number under a fixed element name, then writes one
        /// Zapfprofil child per profile under a single Zapfprofile element. ReadXml relies on these
        /// names and on this nesting.
        /// </summary>
        internal override void BuildXml( XmlNode xmlNode )
        {
            XmlHelper.AddStringNode( xmlNode, "Name", Name );
            XmlHelper.AddStringNode( xmlNode, "Kuerzel", Kuerzel );

            XmlHelper.AddIntNode( xmlNode, "Typ", (int)Typ );

            XmlHelper.AddIntNode( xmlNode, "Anzahl", Anzahl.SIValue );
            XmlHelper.AddIntNode( xmlNode, "ParalleleVerbraucher", ParalleleVerbraucher.SIValue );

            XmlHelper.AddBoolNode( xmlNode, "Aktiv", Aktiv );
            XmlHelper.AddIntNode( xmlNode, "Pause", Pause.SIValue );
            XmlHelper.AddDoubleNode( xmlNode, "AngesetzterVerbrauch", AngesetzterVerbrauch.SIValue );

            XmlHelper.AddIntNode( xmlNode, "Nutzeranzahl", Nutzeranzahl.SIValue );
            XmlHelper.AddDoubleNode( xmlNode, "Zapftemperatur", Zapftemperatur.SIValue );
            XmlHelper.AddDoubleNode( xmlNode, "KaltwasserTemperatur", KaltwasserTemperatur.SIValue );

            XmlHelper.AddDoubleNode( xmlNode, "Bedarfsrate", Bedarfsrate.SIValue );
            XmlHelper.AddDoubleNode( xmlNode, "Bedarfsdauer", Bedarfsdauer.SIValue );

            XmlHelper.AddDoubleNode( xmlNode, "VerbrauchVolumen", VerbrauchVolumen.SIValue );
            XmlHelper.AddDoubleNode( xmlNode, "VerbrauchEnergie", VerbrauchEnergie.SIValue );

            // The container element is created even when the list is empty, so ReadXml always
            // finds it.
            XmlNode zapfprofile = xmlNode.AppendChild( xmlNode.OwnerDocument.CreateElement( "Zapfprofile" ) );
            foreach ( var zp in Zapfprofile )
            {
                zp.BuildXml( zapfprofile.AppendChild( zapfprofile.OwnerDocument.CreateElement( "Zapfprofil" ) ) );
            }
        }

        /// <summary>
        /// Mirrors BuildXml by setting SI values directly, so none of the *Changed recomputations
        /// run, and derived values come back exactly as they were saved.
        /// </summary>
        internal override void ReadXml( XmlNode xmlNode )
        {
            Name = XmlHelper.ReadString( xmlNode, "Name" );
            Kuerzel = XmlHelper.ReadString( xmlNode, "Kuerzel" );
            Typ = (ZapfstellenTyp)XmlHelper.ReadInt( xmlNode, "Typ" );

            // ReadInt and ReadDouble results go straight into SIValue, so a value that lies
            // outside the user ranges set in the constructor is taken as it is.
            Anzahl.SIValue = XmlHelper.ReadInt( xmlNode, "Anzahl" );
            ParalleleVerbraucher.SIValue = XmlHelper.ReadInt( xmlNode, "ParalleleVerbraucher" );

            Aktiv = XmlHelper.ReadBool( xmlNode, "Aktiv" );
            Pause.SIValue = XmlHelper.ReadInt( xmlNode, "Pause" );
            AngesetzterVerbrauch.SIValue = XmlHelper.ReadDouble( xmlNode, "AngesetzterVerbrauch" );

            Nutzeranzahl.SIValue = XmlHelper.ReadInt( xmlNode, "Nutzeranzahl" );
            Zapftemperatur.SIValue = XmlHelper.ReadDouble( xmlNode, "Zapftemperatur" );
            KaltwasserTemperatur.SIValue = XmlHelper.ReadDouble( xmlNode, "KaltwasserTemperatur" );

            Bedarfsrate.SIValue = XmlHelper.ReadDouble( xmlNode, "Bedarfsrate" );
            Bedarfsdauer.SIValue = XmlHelper.ReadDouble( xmlNode, "Bedarfsdauer" );

            VerbrauchVolumen.SIValue = XmlHelper.ReadDouble( xmlNode, "VerbrauchVolumen" );
            VerbrauchEnergie.SIValue = XmlHelper.ReadDouble( xmlNode, "VerbrauchEnergie" );

            // SelectSingleNode returns null when the element is missing, so the following loop
            // needs a Zapfprofile element in the input.
            XmlNode zapfprofile = xmlNode.SelectSingleNode( "Zapfprofile" );
            // Profiles are appended through AddZapfprofil without clearing the list first, so
            // reading into an instance that already has profiles keeps the old ones.
            foreach ( XmlNode zapfprofil in zapfprofile.ChildNodes )
            {
                AddZapfprofil().ReadXml( zapfprofil );
            }
        }

        #endregion

        #region methods

        /// <summary>
        /// Creates the profile with this point's error logger, appends it at the end of the list
        /// and returns it so the caller can fill it in.
        /// </summary>
        internal Zapfprofil AddZapfprofil()
        {
            var result = new Zapfprofil( _errorHandler );
            Zapfprofile.Add( result );
            return result;
        }

        /// <summary>
        /// Builds a preset point: the switch sets name, abbreviation, volume and duration, and sets
        /// temperature for non-standard types. The tail of the method then derives rate and energy
        /// from those values.
        /// </summary>
        internal static Zapfstelle Create( IModelErrorLogger errorHandler, ZapfstellenTyp typ, ZapfstelleUngenormtTyp ungenormtTyp = ZapfstelleUngenormtTyp.Benutzerdefiniert )
        {
            // Range checks are only attached when there is a logger to report to.
            bool withChecks = errorHandler != null;
            var result = new Zapfstelle( errorHandler, withChecks ) { Typ = typ };

            // Standard types keep this 45 in user units; the non-standard branches overwrite it
            // through SIValue.
            result.Zapftemperatur.UserValue = 45;

            // A type without a case here keeps the constructor defaults, including the placeholder
            // name.
            switch ( typ )
            {
                case ZapfstellenTyp.Badewanne140_NB1:
                    result.Name = Resources.rs_DIN_Name_NB1;
                    result.Kuerzel = Resources.rs_DIN_NB1;

                    // Example for this type: 0.140 m³ over 600 s gives a rate of 0.140 / 600 ≈
                    // 2.333e-4 m³/s in the step after the switch.
                    result.VerbrauchVolumen.SIValue = 0.140; // m³
                    result.Bedarfsdauer.SIValue = 600.0;

                    break;

                case ZapfstellenTyp.Badewanne160_NB2:
                    result.Name = Resources.rs_DIN_Name_NB2;
                    result.Kuerzel = Resources.rs_DIN_NB2;

                    result.VerbrauchVolumen.SIValue = 0.160; // m³
                    result.Bedarfsdauer.SIValue = 600.0;

                    break;

                case ZapfstellenTyp.KleinraumWanne_KB:
                    result.Name = Resources.rs_DIN_Name_KB;
                    result.Kuerzel = Resources.rs_DIN_KB;

                    result.VerbrauchVolumen.SIValue = 0.120; // m³
                    result.Bedarfsdauer.SIValue = 600.0;

                    break;

                case ZapfstellenTyp.GrossraumWanne_GB:
                    result.Name = Resources.rs_DIN_Name_GB;
                    result.Kuerzel = Resources.rs_DIN_GB;

                    result.VerbrauchVolumen.SIValue = 0.200; // m³
                    result.Bedarfsdauer.SIValue = 600.0;

                    break;

                case ZapfstellenTyp.DuscheSparbrause_BRS:
                    result.Name = Resources.rs_DIN_Name_BRS;
                    result.Kuerzel = Resources.rs_DIN_BRS;

                    result.VerbrauchVolumen.SIValue = 0.04; // m³
                    result.Bedarfsdauer.SIValue = 360.0;

                    break;

                case ZapfstellenTyp.DuscheNormalbrause_BRN:
                    result.Name = Resources.rs_DIN_Name_BRN;
                    result.Kuerzel = Resources.rs_DIN_BRN;

                    result.VerbrauchVolumen.SIValue = 0.09; // m³
                    result.Bedarfsdauer.SIValue = 360.0;

                    break;

                case ZapfstellenTyp.DuscheLuxusbrause_BRL:
                    result.Name = Resources.rs_DIN_Name_BRL;
                    result.Kuerzel = Resources.rs_DIN_BRL;

                    result.VerbrauchVolumen.SIValue = 0.18; // m³
                    result.Bedarfsdauer.SIValue = 360.0;

                    break;

                case ZapfstellenTyp.Waschtisch_WT:
                    result.Name = Resources.rs_DIN_Name_WT;
                    result.Kuerzel = Resources.rs_DIN_WT;

                    result.VerbrauchVolumen.SIValue = 0.017; // m³
                    result.Bedarfsdauer.SIValue = 180.0;

                    break;

                case ZapfstellenTyp.Bidet_BD:
                    result.Name = Resources.rs_DIN_Name_BD;
                    result.Kuerzel = Resources.rs_DIN_BD;

                    result.VerbrauchVolumen.SIValue = 0.02; // m³
                    result.Bedarfsdauer.SIValue = 60.0;

                    break;

                case ZapfstellenTyp.Handwaschbecken_HT:
                    result.Name = Resources.rs_DIN_Name_HT;
                    result.Kuerzel = Resources.rs_DIN_HT;

                    result.VerbrauchVolumen.SIValue = 0.009; // m³
                    result.Bedarfsdauer.SIValue = 180.0;

                    break;

                case ZapfstellenTyp.KuechenSpuele_SP:
                    result.Name = Resources.rs_DIN_Name_SP;
                    result.Kuerzel = Resources.rs_DIN_SP;

                    result.VerbrauchVolumen.SIValue = 0.030; // m³
                    result.Bedarfsdauer.SIValue = 300.0;

                    break;

                // Non-standard presets set only Name, so Kuerzel stays empty and GetFullName
                // appends no abbreviation for them.
                case ZapfstellenTyp.Ungenormt:
                    switch ( ungenormtTyp )
                    {
                        case ZapfstelleUngenormtTyp.Buero:

                            result.VerbrauchVolumen.SIValue = 0.050; // m³
                            result.Bedarfsdauer.SIValue = 28800.0;
                            // The SI temperatures below are kelvin, for example 313.15 = 40 +
                            // 273.15 and 333.15 = 60 + 273.15.
                            result.Zapftemperatur.SIValue = 313.15;

                            result.Name = Resources.rs_Ungenormt_Buero;

                            break;

                        case ZapfstelleUngenormtTyp.Restaurant:

                            result.VerbrauchVolumen.SIValue = 0.008; // m³
                            // A duration of 0 sends this preset into the else branch after the
                            // switch, where energy is computed from the volume alone.
                            result.Bedarfsdauer.SIValue = 0.0;
                            result.Zapftemperatur.SIValue = 333.15;

                            result.Name = Resources.rs_Ungenormt_Restaurant;

                            break;

                        case ZapfstelleUngenormtTyp.Fitness:

                            result.VerbrauchVolumen.SIValue = 0.065; // m³
                            result.Bedarfsdauer.SIValue = 0.0;
                            result.Zapftemperatur.SIValue = 313.15;

                            result.Name = Resources.rs_Ungenormt_Fitness;

                            break;

                        case ZapfstelleUngenormtTyp.SaunaOeffentlich:

                            result.VerbrauchVolumen.SIValue = 0.115; // m³
                            result.Bedarfsdauer.SIValue = 0.0;
                            result.Zapftemperatur.SIValue = 313.15;

                            result.Name = Resources.rs_Ungenormt_SaunaOeffentlich;

                            break;

                        case ZapfstelleUngenormtTyp.SaunaPrivat:

                            result.VerbrauchVolumen.SIValue = 0.060; // m³
                            result.Bedarfsdauer.SIValue = 0.0;
                            result.Zapftemperatur.SIValue = 313.15;

                            result.Name = Resources.rs_Ungenormt_SaunaPrivat;

                            break;

                        case ZapfstelleUngenormtTyp.FrisoerHerren:

                            result.VerbrauchVolumen.SIValue = 0.100; // m³
                            result.Bedarfsdauer.SIValue = 28800.0;
                            result.Zapftemperatur.SIValue = 313.15;

                            result.Name = Resources.rs_Ungenormt_FrisoerHerren;

                            break;

                        case ZapfstelleUngenormtTyp.FrisoerDamen:

                            result.VerbrauchVolumen.SIValue = 0.200; // m³
                            result.Bedarfsdauer.SIValue = 28800.0;
                            result.Zapftemperatur.SIValue = 313.15;

                            result.Name = Resources.rs_Ungenormt_FrisoerDamen;

                            break;

                        case ZapfstelleUngenormtTyp.FleischereiMitProduktion:

                            result.VerbrauchVolumen.SIValue = 0.300; // m³
                            result.Bedarfsdauer.SIValue = 28800.0;
                            result.Zapftemperatur.SIValue = 338.15;

                            result.Name = Resources.rs_Ungenormt_FleischereiMitProduktion;

                            break;

                        case ZapfstelleUngenormtTyp.FleischereiOhneProduktion:

                            result.VerbrauchVolumen.SIValue = 0.115; // m³
                            result.Bedarfsdauer.SIValue = 28800.0;
                            result.Zapftemperatur.SIValue = 338.15;

                            result.Name = Resources.rs_Ungenormt_FleischereiOhneProduktion;

                            break;

                        case ZapfstelleUngenormtTyp.Waescherei:

                            result.VerbrauchVolumen.SIValue = 0.250; // m³
                            result.Bedarfsdauer.SIValue = 0.0;
                            result.Zapftemperatur.SIValue = 348.15;

                            result.Name = Resources.rs_Ungenormt_Waescherei;

                            break;

                        case ZapfstelleUngenormtTyp.Baeckerei:

                            result.VerbrauchVolumen.SIValue = 0.095; // m³
                            result.Bedarfsdauer.SIValue = 28800.0;
                            result.Zapftemperatur.SIValue = 333.15;

                            result.Name = Resources.rs_Ungenormt_Baeckerei;

                            break;

                        case ZapfstelleUngenormtTyp.Brauerei:

                            result.VerbrauchVolumen.SIValue = 0.250; // m³
                            result.Bedarfsdauer.SIValue = 0.0;
                            result.Zapftemperatur.SIValue = 333.15;

                            result.Name = Resources.rs_Ungenormt_Brauerei;

                            break;

                        case ZapfstelleUngenormtTyp.Molkerei:

                            result.VerbrauchVolumen.SIValue = 0.002; // m³
                            result.Bedarfsdauer.SIValue = 0.0;
                            result.Zapftemperatur.SIValue = 348.15;

                            result.Name = Resources.rs_Ungenormt_Molkerei;

                            break;

                        case ZapfstelleUngenormtTyp.Krankenhaus:

                            result.VerbrauchVolumen.SIValue = 0.020; // m³
                            result.Bedarfsdauer.SIValue = 3600.0;
                            result.Zapftemperatur.SIValue = 313.15;

                            result.Name = Resources.rs_Ungenormt_Krankenhaus;

                            break;

                        // The custom preset starts with zero volume, zero duration and a zero rate
                        // at 318.15 K, which is 45 °C, so its energy comes out as zero.
                        case ZapfstelleUngenormtTyp.Benutzerdefiniert:

                            result.VerbrauchVolumen.SIValue = 0;
                            result.Bedarfsdauer.SIValue = 0;
                            result.Zapftemperatur.SIValue = 318.15;
                            result.Bedarfsrate.SIValue = 0;

                            result.Name = Resources.rs_Ungenormt_Benutzerdefiniert;

                            break;
                    }

                    break;
            }

            // With a positive duration, the rate is derived from the volume and then run back
            // through BedarfsrateChanged, so volume and energy come out of the same rounded path
            // that user edits use.
            if ( result.Bedarfsdauer.SIValue > 0 )
            {
                // Example: BRN gives 0.09 / 360 = 2.5e-4 m³/s, and BedarfsrateChanged then
                // recomputes 2.5e-4 * 360 = 0.09 m³ and its energy.
                result.Bedarfsrate.SIValue = result.VerbrauchVolumen.SIValue / result.Bedarfsdauer.SIValue;
                result.BedarfsrateChanged();
            }
            else
            {
                // A duration of zero would make the rate division meaningless, so only the energy
                // is derived from the preset volume here.
                result.TemperaturChanged();
            }

            return result;
        }

        /// <summary>
        /// To be called after either temperature changes. Energy = volume * Cp * Rho * (draw-off
        /// temperature − cold-water temperature), and the kelvin offsets cancel in the difference.
        /// </summary>
        internal void TemperaturChanged()
        {
            VerbrauchEnergie.SIValueRounded = VerbrauchVolumen.SIValue * DiwaKonstanten.Cp *
                DiwaKonstanten.Rho * ( Zapftemperatur.SIValue - KaltwasserTemperatur.SIValue );
        }

        /// <summary>
        /// Inverts the energy formula to recover a volume, then runs VerbrauchVolumenChanged so
        /// that rate and energy follow the new volume.
        /// </summary>
        internal void VerbrauchEnergieChanged()
        {
            // Divides by the temperature difference, so equal draw-off and cold-water temperatures
            // leave no finite volume.
            VerbrauchVolumen.SIValueRounded = VerbrauchEnergie.SIValue / DiwaKonstanten.Cp /
                DiwaKonstanten.Rho / ( Zapftemperatur.SIValue - KaltwasserTemperatur.SIValue );
            VerbrauchVolumenChanged();
        }

        /// <summary>
        /// Keeps the rate fixed and scales volume with the new duration, then recomputes energy
        /// from that volume.
        /// </summary>
        internal void BedarfsdauerChanged()
        {
            VerbrauchVolumen.SIValueRounded = Bedarfsrate.SIValue * Bedarfsdauer.SIValue;

            VerbrauchEnergie.SIValueRounded = VerbrauchVolumen.SIValue * DiwaKonstanten.Cp *
                DiwaKonstanten.Rho * ( Zapftemperatur.SIValue - KaltwasserTemperatur.SIValue );
        }

        /// <summary>
        /// Keeps the duration fixed: volume = rate * duration, and the energy follows from it.
        /// Example: 2.333e-4 m³/s * 600 s ≈ 0.14 m³.
        /// </summary>
        internal void BedarfsrateChanged()
        {
            VerbrauchVolumen.SIValueRounded = Bedarfsrate.SIValue * Bedarfsdauer.SIValue;

            VerbrauchEnergie.SIValueRounded = VerbrauchVolumen.SIValue * DiwaKonstanten.Cp *
                DiwaKonstanten.Rho * ( Zapftemperatur.SIValue - KaltwasserTemperatur.SIValue );
        }

        /// <summary>
        /// Derives the rate from the edited volume and then recomputes volume from that rate, so
        /// the stored volume is always the one the stored rate and duration reproduce.
        /// </summary>
        internal void VerbrauchVolumenChanged()
        {
            if ( Bedarfsdauer.SIValue > 0 )
            {
                Bedarfsrate.SIValueRounded = VerbrauchVolumen.SIValue / Bedarfsdauer.SIValue;
            }
            else
            {
                // Without a duration the rate is set to 0, so the next line sets the volume to 0 *
                // 0 = 0 as well, and the energy becomes 0.
                Bedarfsrate.SIValueRounded = 0;
            }

            VerbrauchVolumen.SIValueRounded = Bedarfsrate.SIValue * Bedarfsdauer.SIValue;

            VerbrauchEnergie.SIValueRounded = VerbrauchVolumen.SIValue * DiwaKonstanten.Cp *
                DiwaKonstanten.Rho * ( Zapftemperatur.SIValue - KaltwasserTemperatur.SIValue );
        }

        /// <summary>
        /// Sets three validity flags on each profile for the window von to bis. The time flag needs
        /// the whole occupancy, from start to start plus Bedarfsdauer, inside the window; the user
        /// flag compares the profile's users with ParalleleVerbraucher; the range flag checks the
        /// cumulative count in one-minute buckets.
        /// </summary>
        internal void PruefeZapfprofile( int von, int bis )
        {
            foreach ( var zp in Zapfprofile )
            {
                zp.GueltigerZeitraum = zp.Startzeit.SIValue >= von && zp.Startzeit.SIValue + Bedarfsdauer.SIValue <= bis;
                zp.GueltigeNutzeranzahl = zp.Nutzeranzahl.SIValue <= ParalleleVerbraucher.SIValue;
            }

            // Builds one-minute buckets in which each bucket holds the sum of users of every
            // profile running in that minute.
            var kumuliert = GetKumulierteListe( von, bis, 60 );
            foreach ( var zp in Zapfprofile )
            {
                // Reset first so that profiles skipped by the condition below never keep an old
                // false flag.
                zp.GueltigerBereich = true;

                // Only profiles already valid in time and user count, and with at least one user,
                // get a bucket lookup; the time check keeps their start inside the window.
                if ( zp.GueltigerZeitraum && zp.GueltigeNutzeranzahl && zp.Nutzeranzahl.SIValue != 0 )
                {
                    // Bucket of the profile's start, for example von = 0 and Startzeit = 125 gives
                    // i = 2. Only that starting bucket is compared with the limit.
                    int i = ( zp.Startzeit.SIValue - von ) / 60;
                    zp.GueltigerBereich = kumuliert[i].Anzahl <= ParalleleVerbraucher.SIValue;
                }
            }
        }

        /// <summary>
        /// Appends the abbreviation when there is one. For the two listed variants it also appends
        /// either the scheduled consumption in user units or, for inactive points, the replacement
        /// text.
        /// </summary>
        internal string GetFullName( Berechnungsvariante variante = Berechnungsvariante.NichtDefiniert )
        {
            string result = Name;
            if ( !String.IsNullOrEmpty( Kuerzel ) )
            {
                result += TextHelper.LKK( Kuerzel );
            }
            if ( variante == Berechnungsvariante.NichtDefiniert ||
                variante == Berechnungsvariante.NormalverteilungAbweichend )
            {
                result += Aktiv ?
                    TextHelper.LKK( AngesetzterVerbrauch.ToUserValueAndUnit() ) :
                    TextHelper.LKK( Resources.rs_ErsetztKleineVerbraucher );
            }

            return result;
        }

        #endregion

        /// <summary>
        /// Mean power over the demand duration, energy / duration, which is watts when energy is in
        /// joules and duration in seconds.
        /// </summary>
        internal double Power => VerbrauchEnergie.SIValue / Bedarfsdauer.SIValue;

        /// <summary>
        /// Makes a fresh instance without a logger and copies this instance's state into it through
        /// the base class's CopyTo.
        /// </summary>
        internal Zapfstelle Clone()
        {
            var result = new Zapfstelle( null, withChecks: true );

            CopyTo( result );

            return result;
        }

        /// <summary>
        /// True only for the three shower types; all other types count as non-showers.
        /// </summary>
        internal bool IsShower => new ZapfstellenTyp[] { ZapfstellenTyp.DuscheLuxusbrause_BRL, ZapfstellenTyp.DuscheNormalbrause_BRN, ZapfstellenTyp.DuscheSparbrause_BRS }.Contains(Typ);

        /// <summary>
        /// Example: AngesetzterVerbrauch 0.5 and energy E give 0.5 * E.
        /// </summary>
        internal double ScheduledEnergy()
        {
            return AngesetzterVerbrauch.SIValue * VerbrauchEnergie.SIValue;
        }

        /// <summary>
        /// Catalogue of the eleven standard presets in a fixed order, each added with a second
        /// value of 0. Every call builds new instances.
        /// </summary>
        internal static ZapfstellenListe GenormteZapfstellen( IModelErrorLogger errorHandler )
        {
            return new ZapfstellenListe()
            {
                { Create( errorHandler, ZapfstellenTyp.Badewanne140_NB1 ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Badewanne160_NB2 ), 0 },
                { Create( errorHandler, ZapfstellenTyp.KleinraumWanne_KB ), 0 },
                { Create( errorHandler, ZapfstellenTyp.GrossraumWanne_GB ), 0 },
                { Create( errorHandler, ZapfstellenTyp.DuscheSparbrause_BRS ), 0 },
                { Create( errorHandler, ZapfstellenTyp.DuscheNormalbrause_BRN ), 0 },
                { Create( errorHandler, ZapfstellenTyp.DuscheLuxusbrause_BRL ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Waschtisch_WT ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Bidet_BD ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Handwaschbecken_HT ), 0 },
                { Create( errorHandler, ZapfstellenTyp.KuechenSpuele_SP ), 0 }
            };
        }

        /// <summary>
        /// Catalogue of the fifteen non-standard presets, the custom one last, built the same way
        /// as the standard list.
        /// </summary>
        internal static ZapfstellenListe UngenormteZapfstellen( IModelErrorLogger errorHandler )
        {
            return new ZapfstellenListe()
            {
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.Buero ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.Restaurant ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.Fitness ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.SaunaOeffentlich ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.SaunaPrivat ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.FrisoerHerren ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.FrisoerDamen ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.FleischereiMitProduktion ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.FleischereiOhneProduktion ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.Waescherei ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.Baeckerei ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.Brauerei ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.Molkerei ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.Krankenhaus ), 0 },
                { Create( errorHandler, ZapfstellenTyp.Ungenormt, ZapfstelleUngenormtTyp.Benutzerdefiniert ), 0 }
            };
        }

        /// <summary>
        /// False for an empty profile list.
        /// </summary>
        internal bool HasInvalidZapfprofile => Zapfprofile.Any( z => !z.IsValid );
        /// <summary>
        /// Returns the position the profile had before it was removed.
        /// </summary>
        internal int RemoveZapfprofil(Zapfprofil zp)
        {
            int result = Zapfprofile.IndexOf(zp);
            Zapfprofile.RemoveAt(result);
            return result;
        }

        internal void RemoveZapfprofil(int idx)
        {
            Zapfprofile.RemoveAt(idx);
        }

        /// <summary>
        /// Sums users of the profiles whose occupancy overlaps von to bis, both ends inclusive. A
        /// profile occupies Startzeit to Startzeit + Bedarfsdauer − 1.
        /// </summary>
        internal int GetAnzahlBedarfe(int von, int bis)
        {
            int result = 0;
            foreach (var zp in Zapfprofile)
            {
                // Example: Startzeit 100 and duration 60 occupy 100 to 159, so von = 159 counts
                // the profile and von = 160 does not.
                if (von <= zp.Startzeit.SIValue + Bedarfsdauer.SIValue - 1 && bis >= zp.Startzeit.SIValue)
                {
                    result += zp.Nutzeranzahl.SIValue;
                }
            }

            return result;
        }

        /// <summary>
        /// Removes the profiles whose start lies in von to bis, both ends inclusive.
        /// </summary>
        internal void RemoveZapfprofileBeginnendZwischen(int von, int bis)
        {
            // Runs backwards so that each removal shifts only indices that have already been
            // visited.
            for (int i = Zapfprofile.Count - 1; i >= 0; i--)
            {
                if (Zapfprofile[i].Startzeit.SIValue >= von && Zapfprofile[i].Startzeit.SIValue <= bis)
                {
                    RemoveZapfprofil(i);
                }
            }
        }

        /// <summary>
        /// Sums users of the profiles that start in von to bis, both ends inclusive, without
        /// looking at their duration; the loop order does not affect the sum.
        /// </summary>
        internal int GetAnzahlStartendeBedarfe(int von, int bis)
        {
            int result = 0;
            for (int i = Zapfprofile.Count - 1; i >= 0; i--)
            {
                if (Zapfprofile[i].Startzeit.SIValue >= von && Zapfprofile[i].Startzeit.SIValue <= bis)
                {
                    result += Zapfprofile[i].Nutzeranzahl.SIValue;
                }
            }
            return result;
        }

        /// <summary>
        /// Buckets the window von to bis into steps of intervall. Each bucket gets the users of
        /// every profile running in it and is flagged Valid when its sum stays within
        /// ParalleleVerbraucher.
        /// </summary>
        internal ZapfstelleProfilListe GetKumulierteListe(int von, int bis, int intervall)
        {
            var result = new ZapfstelleProfilListe(von, bis - von, intervall);
            foreach (Zapfprofil zp in Zapfprofile)
            {
                // Integer division puts the start into its bucket, for example start 120, von 0,
                // intervall 60 gives bucket 2.
                int anfang = (zp.Startzeit.SIValue - von) / intervall;
                // Last occupied bucket: with start 120, duration 600 and von 0, Round(660) / 60 =
                // 11, so buckets 2 to 11 cover the 600 s.
                int ende = MathHelper.Round(zp.Startzeit.SIValue + Bedarfsdauer.SIValue - von - 60) / intervall;
                // A profile that does not fit completely into the bucket range is left out
                // entirely rather than clipped.
                if (anfang >= 0 && ende < result.Count)
                {
                    for (int i = anfang; i <= ende; i++)
                    {
                        result[i].Anzahl += zp.Nutzeranzahl.SIValue;
                    }
                }
            }

            // Validity is set only after all profiles have been summed, so each bucket is judged
            // on its final total.
            foreach (var kv in result.Values)
            {
                kv.Valid = kv.Anzahl <= ParalleleVerbraucher.SIValue;
            }

            return result;
        }
    }
}
