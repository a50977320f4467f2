using System.Configuration;

namespace CaptchaSender_.Properties
{
    internal sealed partial class Settings : ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [UserScopedSetting, DefaultSettingValue("Square")]
        public string CaptureMode
        {
            get { return (string)this["CaptureMode"]; }
        }

        [UserScopedSetting, DefaultSettingValue(".")]
        public string ImageSaveSpace
        {
            get { return (string)this["ImageSaveSpace"]; }
        }

        [UserScopedSetting, DefaultSettingValue("png")]
        public string SaveImegeKind
        {
            get { return (string)this["SaveImegeKind"]; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string ImageFullPath
        {
            get { return (string)this["ImageFullPath"]; }
            set { this["ImageFullPath"] = value; }
        }
    }
}
