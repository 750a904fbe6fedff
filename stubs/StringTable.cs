// Stand-in for the program's hidden string table: nothing decodes the hidden strings, so each id
// comes back as its own text (GetString(9670) gives "9670").
namespace App.Strings
{
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }
    }
}
