/*
 * Maps a QuickBooks edition enum to its two-letter country code.
 */
namespace QuickBookApp.SessionFramework
{
    static class QBEdition
    {
        public static readonly string[] codes = new string[]
        {
            "US",    // ENEdition.edUS
            "CA",    // ENEdition.edCA
            "UK"     // ENEdition.edUK
		};
        
        public static string getEdition(ENEdition ed)
        {
            // Values outside 0 to 2 throw IndexOutOfRangeException.
            return codes[(int)ed];
        }
    }
}
