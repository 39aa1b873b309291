/*
 * Holds the license file path, set under the startup folder by InitVars.
 */
namespace DIF
{
    static class IOLicense
    {
        public static string filename = string.Empty;

        public static void InitVars(string startupPath)
        {
            filename = startupPath + "\\license.txt";
        }
    }
}
