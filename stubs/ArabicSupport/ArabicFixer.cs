// Stand-in for the ArabicSupport text library: drops the tashkeel marks U+064B-U+0652 when tashkeel
// is false and maps 0-9 to U+0660-U+0669 when hinduNumbers is true; letters are not shaped.
using System.Linq;

namespace ArabicSupport
{
    public static class ArabicFixer
    {
        public static string Fix(string str, bool showTashkeel, bool useHinduNumbers) =>
            new string(str.Where(c => showTashkeel || c < '\u064B' || c > '\u0652')
                .Select(c => useHinduNumbers && c >= '0' && c <= '9' ? (char)(c - '0' + '\u0660') : c).ToArray());
    }
}
