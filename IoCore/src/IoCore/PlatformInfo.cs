/*
 * Detects the operating system once, in the static constructor, and exposes it through simple
 * predicate methods. Windows and macOS are checked through RuntimeInformation first. Otherwise,
 * OperatingSystem checks pick Android, macOS (which also covers Mac Catalyst), iOS or Linux in
 * that order.
 */
using System;
using System.Runtime.InteropServices;

namespace IoCore
{
    public static class PlatformInfo
    { 
        public enum PlatformKind
        {
            Windows = 0,
            macOS = 1,
            iOS = 2,
            Android = 3,
            Linux = 4,

            NotSureLinuxOrAndroid = 5
        }

        /// <summary>
        /// If no branch in the static constructor matches, this keeps its default value,
        /// PlatformKind.Windows (0).
        /// </summary>
        private static PlatformKind platform;
        private static bool isMacCatalyst;
 
        static PlatformInfo()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                platform = PlatformKind.Windows;
            }
            else if (RuntimeInformation.IsOSPlatform(OSPlatform.OSX))
            {
                platform = PlatformKind.macOS;
            }
            else
            {
                // The Mac Catalyst flag is recorded only on this branch. It stays false when the
                // earlier OSX check already matched.
                isMacCatalyst = OperatingSystem.IsMacCatalyst();

                // Android is tested before Linux, so an Android device is never reported as Linux.
                if (OperatingSystem.IsAndroid())
                {
                    platform = PlatformKind.Android;
                }
                else if (OperatingSystem.IsMacOS() || isMacCatalyst)
                {
                    platform = PlatformKind.macOS;
                }
                else if (OperatingSystem.IsIOS())
                {
                    platform = PlatformKind.iOS;
                }
                else if (OperatingSystem.IsLinux())
                {
                    platform = PlatformKind.Linux;
                }
            }
        }
 
        public static bool IsNotSure()
        {
            return platform == PlatformKind.NotSureLinuxOrAndroid;
        }

        public static bool IsWindows()
        {
            return platform == PlatformKind.Windows;
        }

        public static bool IsMacOS()
        {
            return platform == PlatformKind.macOS;
        }


        public static bool IsMacCatalystPlatform()
        {
            return isMacCatalyst;
        }

        public static bool IsIOS()
        {
            return platform == PlatformKind.iOS;
        }
         
        public static bool IsAndroid()
        {
            return platform == PlatformKind.Android;
        }

        public static bool IsLinux()
        {
            return platform == PlatformKind.Linux;
        }
    }
}
