// Stand-in for the start-up of the hidden string table: the placeholder table in
// StringTables.StringTable needs no preparation.
namespace Bootstrap
{
    internal static class Startup
    {
        /// <summary>
        /// Where the string table would be prepared; the stand-in table needs nothing.
        /// </summary>
        public static void Initialize()
        {
        }
    }
}
