/*
 * Writes the wallpaper style values to the current user's registry, then asks Windows to load the
 * picture file as the wallpaper, save the choice to the user profile and broadcast the change. The
 * registry is written before the call so that the new style is already in place when the wallpaper
 * is applied.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace KQ6ArtPlayer
{
    /// <summary>
    /// Sets the desktop wallpaper.
    /// </summary>
    public static class Wallpaper
    {
        private const int SPI_SETDESKWALLPAPER = 20;
        private const int SPIF_UPDATEINIFILE = 0x01;
        private const int SPIF_SENDWININICHANGE = 0x02;

        public enum Style
        {
            Tiled,
            Centered,
            Stretched
        }

        /// <summary>
        /// Sets the image at the given Uri as wallpaper in the given style.
        /// </summary>
        public static void Set(Uri uri, Style style)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Control Panel\Desktop"))
            {
                // Stretched gives WallpaperStyle 2. Tiled and Centered both give 0 and differ only
                // in TileWallpaper, which is 1 or 0.
                key.SetValue("WallpaperStyle", style == Style.Stretched ? "2" : "0");
                key.SetValue("TileWallpaper", style == Style.Tiled ? "1" : "0");
            }

            SystemParametersInfo(SPI_SETDESKWALLPAPER, 0, uri.OriginalString, SPIF_UPDATEINIFILE | SPIF_SENDWININICHANGE);
        }

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern int SystemParametersInfo(int uAction, int uParam, string lpvParam, int fuWinIni);
    }
}
