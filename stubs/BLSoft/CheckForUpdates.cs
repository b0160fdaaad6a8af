// Stand-in for the vendor's update service (BLSoft library, not served): reads the product list in
// CheckForUpdates.txt beside the program, one product a line: name|current version|release notes URL|installer URL.
using System;
using System.IO;

namespace BLSoft
{
    public static class CheckForUpdates
    {
        // The listed fields of the product, or null when it is not listed.
        static string[] FindProduct(string product)
        {
            foreach (string line in File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CheckForUpdates.txt")))
            {
                string[] fields = (line + "|||").Split('|');
                if (fields[0] == product)
                    return fields;
            }
            return null;
        }

        public static bool IsUpToDate(string product, string version)
        {
            string[] fields = FindProduct(product);
            return fields != null && new Version(version) >= new Version(fields[1]);
        }

        public static string GetCurrentVersion(string product)
        {
            string[] fields = FindProduct(product);
            return fields == null ? string.Empty : fields[1];
        }

        public static string GetReleaseNotesURL(string product)
        {
            string[] fields = FindProduct(product);
            return fields == null ? string.Empty : fields[2];
        }

        public static string GetInstallerURL(string product)
        {
            string[] fields = FindProduct(product);
            return fields == null ? string.Empty : fields[3];
        }
    }
}
