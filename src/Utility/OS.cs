/*
 * Detects the running Windows version and finds the index of the Shell details column that holds a
 * media creation date. Both results are stored in static properties shared by every caller. Detect
 * must run before either property is read. It sets Version first because the column search takes
 * its first guess from that value.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace Rexifer.Utility
{
    class OS
    {
#region	Constants
        public enum OSVersion
        {
            NotSupported,
            WindowsXP,
            WindowsVita,
            Windows7,
            Windows8,
            Windows8_1,
            Windows10,
        }
#endregion

#region	Properties
        public static OSVersion Version { get; set; }
        /// <summary>
        /// Holds the found column index, or -1 when no matching column was found.
        /// </summary>
        public static int DetailsColumnMediaCreated { get; set; }
#endregion
        static public void Detect()
        {
            detectVersion();
            detectDetailsColumn();
        }

        /// <summary>
        /// Maps the NT major and minor version to an enum value; for example, 6.1 becomes Windows7
        /// and 5.1 becomes WindowsXP.
        /// </summary>
        static private void detectVersion()
        {
            var os = System.Environment.OSVersion;
      
            if (os.Platform == PlatformID.Win32NT)
            {
                if (os.Version.Major == 5 && os.Version.Minor == 1)
                {
                    Version = OSVersion.WindowsXP;
                }
                else if (os.Version.Major == 6)
                {
                    if (os.Version.Minor == 0)
                    {
                        Version = OSVersion.WindowsVita;
                    }
                    else if (os.Version.Minor == 1)
                    {
                        Version = OSVersion.Windows7;
                    }
                    else if (os.Version.Minor == 2)
                    {
                        Version = OSVersion.Windows8;
                    }
                    else if (os.Version.Minor == 3)
                    {
                        Version = OSVersion.Windows8_1;
                    }
                }
                else if (os.Version.Major == 10)
                {
                    // Any major version 10 counts as Windows10, whatever the minor version.
                    Version = OSVersion.Windows10;
                }
                else
                {
                    Version = OSVersion.NotSupported;
                }
            }
            else
            {
                Version = OSVersion.NotSupported;
            }
        }

        /// <summary>
        /// Tries a known column index for the detected version first, then scans indexes from 0
        /// until a name matches or the names run out.
        /// </summary>
        static private void detectDetailsColumn()
        {
            // A value of -1 means there is no first guess to try, as for XP or unsupported
            // versions.
            int i = -1;
            switch (Version)
            {
                case OSVersion.WindowsVita:
                case OSVersion.Windows7:
                case OSVersion.Windows8:
                case OSVersion.Windows8_1:
                    i = 191;
                    break;
                case OSVersion.Windows10:
                    i = 208;
                    break;
                case OSVersion.WindowsXP:
                case OSVersion.NotSupported:
                default:
                    break;
            }
            // Matches the Japanese column name or the English spellings. The scan below lowercases
            // each name before testing it, but the first guess is tested as returned.
            Func<string, bool> isMediaCreated = x => x.Contains("メディアの作成日時") || x.Contains("medium created") || x.Contains("media created");

            if (0 <= i)
            {
                var tmp = ShellAPI.GetDetailsColumnName(i);
                if (!String.IsNullOrEmpty(tmp) && isMediaCreated(tmp))
                {
                    DetailsColumnMediaCreated = i;
                    return;
                }
            }

            // The scan starts from index 0 and may test the first-guess index again.
            i = 0;
            // Counts consecutive null or empty names; any nonempty name resets the count to zero.
            var null_false = 0;
            while (true)
            {
                var tmp = ShellAPI.GetDetailsColumnName(i);
                if (!String.IsNullOrEmpty(tmp))
                {
                    tmp = tmp.ToLower();
                    if (isMediaCreated(tmp))
                    {
                        DetailsColumnMediaCreated = i;
                        return;
                    }
                    null_false = 0;
                }
                else
                {
                    null_false++;
                }
                // The scan stops after six empty names in a row; for example, if indexes 40
                // through 45 are all empty, it ends at 45.
                if (5 < null_false)
                {
                    break;
                }
                i++;
            }

            // Reached only when neither the first guess nor the scan found a match.
            DetailsColumnMediaCreated = -1;
        }
    }
}
