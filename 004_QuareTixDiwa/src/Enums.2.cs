namespace QuareTix.Diwa
{
    enum SpeicherViewAuswahl
    {
        Friwa,
        Bereitschaftsspeicher,
        Vorwaermspeicher
    };

    /// <summary>
    /// Result of checking a saved project's format version; only the two Conversion values mean the
    /// project needs converting before use.
    /// </summary>
    enum ProjectConversionStatus
    {
        ModelVersionTooNew,
        ModelCorrupt,
        NoConversionNeeded,
        ConversionOldFormat,
        ConversionNewFormat
    }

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
