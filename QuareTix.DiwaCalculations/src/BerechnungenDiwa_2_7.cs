/*
 * Declares the enumerations, constants and interfaces shared by the Diwa calculation code. They
 * cover value sets for daily-profile units, calculation variants and steps, storage and building
 * kinds, tap points and boiler states. DiwaKonstanten groups fixed limits and reference values as
 * compile-time constants, which are inlined at each use. IBerechnungenUI lets calculation code
 * lock a user interface and report iteration progress, and hands a cancel callback over as an
 * IterationCancelEvent delegate. ISpeicherCalculation abstracts a storage calculation stepped by
 * an integer index that exposes outlet temperature, an error value and a boiler flag.
 */
using System;
using QuareTix.Drawing;

namespace QuareTix.DiwaCalculations
{
    #region Enums
    internal enum TagesprofilEinheit
    {
        /// <summary>
        /// Members are numbered one by one from 0, so Joule is 8, and inserting a member before the
        /// end shifts every stored number after it.
        /// </summary>
        Celsius = 0,
        Kelvin,
        Wattstunde,
        KubikmeterProStunde,
        LiterProStunde,
        LiterProMinute,
        LiterProSekunde,
        Kilowattstunde,
        Joule
    }
    internal enum TagesprofilSkalierung
    {
        Faktor = 0,
        Gesamtbedarf
    }
    /// <summary>
    /// NichtDefiniert is 4, between Seriell (3) and Tagesprofil (5), so it is not the default
    /// value; default(Berechnungsvariante) is Normalverteilung.
    /// </summary>
    public enum Berechnungsvariante
    {
        Normalverteilung = 0,
        NormalverteilungAbweichend,
        Komplex,
        Seriell,
        NichtDefiniert,
        Tagesprofil
    }
    internal enum Berechnungsschritt
    {
        NichtDefiniert = 0,
        Bedarf,
        Heizen,
        Speicher
    }
    internal enum BedarfNormalverteilungTyp
    {
        /// <summary>
        /// Numbering starts at 1, so default(BedarfNormalverteilungTyp) is 0, which matches no
        /// named member; Vereinfacht is 3.
        /// </summary>
        KennzahlErmitteln = 1,
        InputDemandFactor,
        Vereinfacht
    }
    internal enum GebaeudeTyp
    {
        Einfamilienhaus = 0,
        Mehrfamilienhaus

    }

    internal enum SpeicherPerformanceTyp
    {
        Unbekannt = 0,
        High,
        Low,
        UserDefined
    }

    internal enum SpeicherTyp
    {
        Unbekannt = 0,
        Trinkwasser,
        Heizungswasser,
        Kombispeicher,
        Ladesystem,
        Frischwasserstation
    }

    internal enum SpeicherAufstellart
    {
        Unbekannt = 0,
        Stehend,
        Liegend,
        Wandhaengend
    }

    /// <summary>
    /// Has no explicit values, so Speichersystem is 0 and the default, and Unbekannt is 3, unlike
    /// the storage enums where Unbekannt is 0.
    /// </summary>
    public enum Systemtyp
    {
        Speichersystem,
        Ladesystem,
        Friwa,
        Unbekannt
    }

    public enum RaumTyp
    {
        Undefiniert = 0,
        Badezimmer,
        Gaestezimmer
    }
    public enum VorwaermungTyp
    {
        Keine = 0,
        EinSpeicher,
        ZweiSpeicher
    }

    public enum IterationStartwert
    {
        /// <summary>
        /// Ein Dialog wird angezeigt.
        /// </summary>
        Abfragedialog = 1,
        /// <summary>
        /// Startvolumen and Startleistung are numbered 2 and 3 after Abfragedialog = 1, which
        /// leaves 0 unnamed.
        /// </summary>
        Startvolumen,
        Startleistung
    }

    internal enum Kesselzustand
    {
        Off = 0,
        Ignite,
        Running
    }

    internal enum ZapfstelleUngenormtTyp
    {
        Buero = 0,
        Restaurant,
        Fitness,
        SaunaOeffentlich,
        SaunaPrivat,
        FrisoerHerren,
        FrisoerDamen,
        FleischereiMitProduktion,
        FleischereiOhneProduktion,
        Waescherei,
        Baeckerei,
        Brauerei,
        Molkerei,
        Krankenhaus,
        Benutzerdefiniert
    }

    internal enum ZapfstellenTyp
    {
        Ungenormt = 0,
        Badewanne140_NB1,
        Badewanne160_NB2,
        KleinraumWanne_KB,
        GrossraumWanne_GB,
        DuscheSparbrause_BRS,
        DuscheNormalbrause_BRN,
        DuscheLuxusbrause_BRL,
        Waschtisch_WT,
        Bidet_BD,
        Handwaschbecken_HT,
        KuechenSpuele_SP
    }
    #endregion

    internal interface IBerechnungenUI
    {
        void LockUI(bool locked);
        void StartIterationProgress(string caption, IterationCancelEvent CancelIterationHandler);
        void UpdateIterationProgress(string txt1, string txt2 = "");
        void CloseIterationProgress();
    }

    /// <summary>
    /// Takes no arguments and returns nothing; an instance is handed to StartIterationProgress as
    /// the cancel callback.
    /// </summary>
    internal delegate void IterationCancelEvent();

    internal static class DiwaKonstanten
    {
        internal const double Cp = 4186.046511627907;
        internal const double Rho = 1000.0;
        internal const double BezugsdifferenzSpeicherverluste = 45.0;
        /// <summary>
        /// 24 h × 3600 s = 86400 s.
        /// </summary>
        internal const double SekundenProTag = 86400.0;
        /// <summary>
        /// 293.15 K equals 20 °C.
        /// </summary>
        internal const double T_BezugVerluste = 293.15;
        internal const int MaxSimulationsDauer = 172800; //s, Begrenzung der Simulationszeit für Temperaturhaltung auf 48h
        internal const double Min_delta_T = 1;//Kelvin
        internal const double Min_Steigung_T = 0.1; //Kelvin/s
        internal const double Min_Steigung_Q = 10; //Watt/s. Zur Detektion eines stabilen Kreislaufes.
    }

    internal interface ISpeicherCalculation
    {
        void Init();
        double SpeicheraustrittsTemperatur { get; }
        void Calculate(int i, double mp_cp_Bedarf, double mp_cp_Zirkulation, double T_RL);
        SpeicherCalculationError Error { get; }
        void Abort();
        Boolean KesselInBetrieb { get; }
    }
}
