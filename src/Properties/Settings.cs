using System.Collections.Specialized;
using System.Configuration;

namespace SqlCeEditor.Properties
{
    /// <summary>
    /// The program's user settings, kept between runs.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        /// <summary>
        /// Databases opened lately, newest first.
        /// </summary>
        [UserScopedSetting]
        public StringCollection RecentFiles
        {
            get { return (StringCollection)this["RecentFiles"]; }
            set { this["RecentFiles"] = value; }
        }
    }
}
