using System.Configuration;
using System.Drawing;

namespace Zenderen.Zenderen_DATA
{
    /// <summary>
    /// User settings kept between starts: the program font, the language and the last gauge chosen
    /// in the menu (0, no gauge, leaves the quick-connect button disabled).
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [UserScopedSetting]
        public Font appfont
        {
            get { return (Font)this["appfont"]; }
            set { this["appfont"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string lang
        {
            get { return (string)this["lang"]; }
            set { this["lang"] = value; }
        }

        [UserScopedSetting]
        [DefaultSettingValue("0")]
        public int gauge_last
        {
            get { return (int)this["gauge_last"]; }
            set { this["gauge_last"] = value; }
        }
    }
}
