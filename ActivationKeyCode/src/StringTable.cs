// StringTable.cTst(id) returns strings that the code hides from a reader (registry value names,
// separators, formats, commands). The class itself is missing from the repository. It holds no
// texts: every id gives an empty string. No id is decoded and no decoder is written.
namespace ActivationKeyCode
{
    public static class StringTable
    {
        public static string cTst(int nId)
        {
            return string.Empty;
        }
    }
}
