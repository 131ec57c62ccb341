using System.Linq;
using Tool.Models;

namespace Tool.Common
{
    internal class KeyLoader
    {
        //--------------------------
        internal static void All()
        {
            GenerateKp();
            GenerateKt();
        }
        //--------------------------
        private static void GenerateKp()
        {
            // Each code is turned into a character with (p - 3) / 7 using integer division, e.g.
            // 13 gives 1.
            GlobalValues.A1 = string.Join("", CodeSource.Z1().Select(p => (char)((p - 3) / 7)).ToList());
        }
        //--------------------------
        private static void GenerateKt()
        {
            // Each code is turned into a character with (p - 7) / 9 using integer division, e.g.
            // 25 gives 2.
            GlobalValues.A2 = string.Join("", CodeSource.Z2().Select(p => (char)((p - 7) / 9)).ToList());
        }
        //--------------------------
        internal static void GenerateKey(string[] kw)
        {
            GlobalValues.ValueKeys = kw;
        }
    }
}
