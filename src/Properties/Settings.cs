using System.Configuration;

namespace Image.NET.Properties
{
    /// <summary>
    /// User settings, saved per user and read back on the next start.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string LastDirectory
        {
            get { return (string)this["LastDirectory"]; }
            set { this["LastDirectory"] = value; }
        }
    }
}
