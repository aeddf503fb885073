/*
 * Enumerations for page IDs, import options, message kinds, storage selection and project loading;
 * ProjektManager maps each ProjectConversionStatus it gets from the converter onto a
 * ProjectLoadingResult.
 */
using System.Text;

namespace QuareTix.Diwa
{
  /// <summary>
  /// The values are explicit. The Bedarf subpages 410 to 450 lie between Bedarf at 400 and
  /// Systemtyp at 500, while NextPage and PreviousPage use 1 and 2, below every page value.
  /// </summary>
  internal enum PageID
  {
    NextPage = 1,
    PreviousPage = 2,
    Startseite = 100,
    Projektdaten = 200,
    Berechnungsvariante = 300,
    Bedarf = 400,
    BedarfNormverteilung = 410,
    BedarfNormverteilungAbweichend = 420,
    BedarfKomplex = 430,
    BedarfSeriell = 440,
    BedarfTagesprofil = 450,
    Systemtyp = 500,
    Heizen = 600,
    Speicher = 700
  }

  internal enum ImportKodierung
  {
    Ascii
  }

  internal enum ImportZeichen
  {
    Komma,
    Punkt,
    Semikolon
  }

  internal enum ImportInhalt
  {
    Volumenstrom,
    Energie
  }

  internal enum MeldungTyp
  {
    Ueberschrift,
    WarnungHeizen,
    WarnungSpeicher,
    Hinweis,
    Daten
  }

  // beschreibt alle möglichen FriWa
  enum FriwaTyp
  {
    FS2,
    FS20,
    FS27,
    FS40,
    FS54,
    FS80,
    FS120,
    FS160,
    Sonstige
  }

  internal enum HydraLadenStatus
  {
    Ok,
    KeineProjekteGefunden,
    SchnittstellendateiNichtGefunden,
    SchnittstellendateiKannNichtGeladenWerden,
    ProjektKannNichtGeladenWerden
  }

  enum SpeicherViewAuswahl
  {
    Friwa,
    Bereitschaftsspeicher,
    Vorwaermspeicher
  };

  /// <summary>
  /// In CheckAndConvert, ModelVersionTooNew becomes NewerVersion and ModelCorrupt becomes
  /// CorruptFile; the other three become Ok. Only ConversionOldFormat also makes loading continue
  /// with a new file path.
  /// </summary>
  enum ProjectConversionStatus
  {
    ModelVersionTooNew,
    ModelCorrupt,
    NoConversionNeeded,
    ConversionOldFormat,
    ConversionNewFormat
  }

  /// <summary>
  /// Load returns false for every value except Ok. AlreadyOpenedInThisInstance is the exception: it
  /// returns true unless Preferences.CalledFromHydra is set.
  /// </summary>
  enum ProjectLoadingResult
  {
    Ok,
    CorruptFile,
    NewerVersion,
    InvalidFileExtension,
    AlreadyOpenedInThisInstance,
    AlreadyOpenedInOtherInstance
  }
}
