/*
 * Keeps three per-user settings, each stored under its own property name through the base class
 * indexer, and shares one synchronized instance through Default.
 */
using System.Configuration;
using System.Drawing;

namespace KQ6ArtPlayer.Properties
{
    /// <summary>
    /// The user settings MainFrm reads and writes.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        /// <summary>
        /// The defaults give an empty Point, an empty Size and an empty path, which the tests treat
        /// as the cleared state.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Point MainFrmLocation
        {
            get { return (Point)this["MainFrmLocation"]; }
            set { this["MainFrmLocation"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0, 0")]
        public Size MainFrmSize
        {
            get { return (Size)this["MainFrmSize"]; }
            set { this["MainFrmSize"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string lastBrowsePath
        {
            get { return (string)this["lastBrowsePath"]; }
            set { this["lastBrowsePath"] = value; }
        }
    }
}
