using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;

namespace DIF {
    /// <summary>
    /// Validate license key.
    /// </summary>
    static class License {
        static public bool IsLicensed = false;

        /// <summary>
        /// Check the license key.
        /// </summary>
        public static void CheckLicense() {
            IsLicensed = false;

            try {
                if (File.Exists(IOLicense.filename)) {
                    // Only the first line of the file is read. A missing or empty file leaves
                    // IsLicensed false.
                    TextReader filein = new StreamReader(IOLicense.filename);
                    string currentLine = filein.ReadLine();
                    if (currentLine != null) {
                        if (currentLine == "LICENSE-KEY-PLACEHOLDER")
                            IsLicensed = true;
                    }
                    filein.Close();
                }

            } catch (Exception ex) {
                // A read error leaves IsLicensed false, because it was reset before the try.
                ShowError.Show("CheckLicense", ex.Message);
            }
        }

        /// <summary>
        /// Check to see if the license is valid.
        /// </summary>
        /// <param name="license">The license text to validate.</param>
        /// <returns>True if the license is valid.</returns>
        public static bool IsLicenseValid(string license) {
            // remove anything that is not a number from the license
            try {
                string t = license.Trim();

                // strip off anything that is not a number
                List<int> numbersOnly = new List<int>();
                // Only digits count, so letters and separators do not change the sum. For example,
                // "12-34" sums to 10.
                for (int j = 0; j < t.Length; j++) {
                    string n = t.Substring(j, 1);
                    if ("0123456789".Contains(n)) {
                        numbersOnly.Add(short.Parse(n));
                    }
                }

                int currentYear = DateTime.Now.Year;
                // The target sum depends on the current year, so a key that is valid now stops
                // being valid when the year changes.
                int offset = currentYear - 2000 + 20;

                int sum = 0;
                foreach (int n in numbersOnly) {
                    sum += n;
                }

                return (sum == offset);
            } catch (Exception ex) {
                ShowError.Show("IsLicenseValid", ex.Message);
            }
            // A null license throws on Trim. The error is reported and the result is false.
            return false;
        }
    }
}
