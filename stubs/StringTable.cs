// Stand-in for the program's hidden-string table, which is not part of the sources.
// Get returns the id itself as text: nothing is decoded, so hidden strings show as their numbers.
namespace StringTable
{
    public static class StringTable
    {
        public static string Get(int id)
        {
            return id.ToString();
        }
    }
}
