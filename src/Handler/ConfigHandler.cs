using System;
using System.IO;
using System.Text;
using Newtonsoft.Json;
using Obralix.Mode;

namespace Obralix.Handler
{
    public static class ConfigHandler
    {
        // Raised by a save with reload; the controller raises ConfigChanged from it.
        internal static event EventHandler Reloaded;

        public static void LoadConfig(ref Config config)
        {
            config = File.Exists(Config.ConfigFile) ? JsonConvert.DeserializeObject<Config>(File.ReadAllText(Config.ConfigFile)) : new Config();
        }

        /// <summary>
        /// Adds a server for each vmess:// line of data (base64 JSON) and skips the lines that do not parse.
        /// </summary>
        public static int AddBatchServers(ref Config config, string data, string subid)
        {
            var count = 0;
            foreach (var line in data.Split('\n'))
            {
                var link = line.Trim();
                if (!link.StartsWith("vmess://"))
                {
                    continue;
                }
                try
                {
                    var json = Encoding.UTF8.GetString(Convert.FromBase64String(link.Substring("vmess://".Length)));
                    config.vmess.Add(JsonConvert.DeserializeObject<VmessItem>(json));
                    count++;
                }
                catch (Exception)
                {
                }
            }
            return count;
        }

        public static void SaveConfig(ref Config config, bool reload)
        {
            File.WriteAllText(Config.ConfigFile, JsonConvert.SerializeObject(config, Formatting.Indented));
            if (reload)
            {
                Reloaded?.Invoke(null, EventArgs.Empty);
            }
        }
    }
}
