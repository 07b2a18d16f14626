/*
 * The configuration kept as config.json beside the executable: the server list, the selected index
 * and the enabled flag. RemoveAllServers clears the config passed to it, which need not be this
 * one. SelectServerIndex saves at once without reload, so ConfigChanged is not raised.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Obralix.Handler;

namespace Obralix.Mode
{
    public class Config
    {
        internal static readonly string ConfigFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json");

        public List<VmessItem> vmess = new List<VmessItem>();
        // The selected server, -1 for none.
        public int index = -1;
        // Whether the connection is wanted.
        public bool enabled;

        public void RemoveAllServers(ref Config config)
        {
            config.vmess.Clear();
            config.index = -1;
        }

        public void SelectServerIndex(int index)
        {
            this.index = index;
            var config = this;
            ConfigHandler.SaveConfig(ref config, false);
        }

        public bool File_Exist()
        {
            return File.Exists(ConfigFile);
        }

        public void DeleteConfigurationFile()
        {
            File.Delete(ConfigFile);
        }
    }
}
