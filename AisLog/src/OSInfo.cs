/*
 * Detects the host platform once, in the constructor, by probing the windir variable and known
 * system files; an unsupported host makes construction throw, and only the Windows result is
 * exposed through IsWindows.
 */
using System;
using System.IO;

namespace AisLog
{
    public class OSInfo
    {
        private bool _isWindows { get; set; }
        private bool _isLinux { get; set; }
        private bool _isMacOsX { get; set; }

        private readonly string windir = Environment.GetEnvironmentVariable("windir");

        public OSInfo()
        {
            // Windows needs windir to be set, to contain a backslash, and to name an existing
            // directory.
            if (!string.IsNullOrEmpty(windir) && windir.Contains(@"\") && Directory.Exists(windir))
            {
                _isWindows = true;
            }
            else if (File.Exists(@"/proc/sys/kernel/ostype"))
            {
                string osType = File.ReadAllText(@"/proc/sys/kernel/ostype");
                // Any other kernel name, compared case-insensitively, throws a plain Exception,
                // the same as the final fallback.
                if (osType.StartsWith("Linux", StringComparison.OrdinalIgnoreCase))
                {
                    // Note: Android gets here too
                    _isLinux = true;
                }
                else
                {
                    throw new Exception("UnsupportedPlatformException: Данная платформа не поддерживается приложенем");
                }
            }
            else if (File.Exists(@"/System/Library/CoreServices/SystemVersion.plist"))
            {
                // Note: iOS gets here too
                _isMacOsX = true;
            }
            else
            {
                throw new Exception("UnsupportedPlatformException: Данная платформа не поддерживается приложенем");
            }
        }



        /// <summary>
        /// Every other flag stays false, so on Linux and macOS this returns false.
        /// </summary>
        public bool IsWindows()
        {
            return _isWindows;
        }
    }
}
