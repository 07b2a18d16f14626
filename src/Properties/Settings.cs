using System.Configuration;

namespace Obralix.Properties
{
    public sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// One shared, thread-synchronized instance for the whole process.
        /// </summary>
        private static readonly Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// User-scoped, so it is writable and kept per user once Save is called.
        /// </summary>
        [UserScopedSetting]
        [DefaultSettingValue("")]
        public string savedUsername
        {
            get
            {
                return (string)this["savedUsername"];
            }
            set
            {
                this["savedUsername"] = value;
            }
        }

        /// <summary>
        /// Application-scoped, so read-only at run time; it has no setter.
        /// </summary>
        [ApplicationScopedSetting]
        [DefaultSettingValue("http://127.0.0.1:8417")]
        public string serverAddress
        {
            get
            {
                return (string)this["serverAddress"];
            }
        }
    }
}
