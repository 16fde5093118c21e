namespace QuickBookApp.SessionFramework
{
    /// <summary>
    /// Editions of the company file, in the order QBEdition.codes indexes them.
    /// </summary>
    public enum ENEdition
    {
        edUS,
        edCA,
        edUK
    }

    public enum ENLogLevel
    {
        CRITICAL
    }
}
