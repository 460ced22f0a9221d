// Stand-in for the hidden string table: the real strings are hidden from the reader and are not
// decoded here. Each number is answered with a placeholder that names it.
namespace StringTables
{
    /// <summary>
    /// Answers string number n with "S" followed by n, so GetString(480) is "S480".
    /// </summary>
    internal static class StringTable
    {
        public static string GetString(int id)
        {
            return "S" + id;
        }
    }
}
