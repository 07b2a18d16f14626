/*
 * Keeps the configuration it was given and passes each reloading save made by ConfigHandler on as
 * its own ConfigChanged event. ToggleEnable saves with reload, so it raises ConfigChanged once.
 */
using System;
using Obralix.Mode;

namespace Obralix.Handler
{
    public class ObralixController
    {
        private Config _config;

        public event EventHandler ConfigChanged;

        public ObralixController(Config config)
        {
            _config = config;
            ConfigHandler.Reloaded += (sender, e) => ConfigChanged?.Invoke(this, e);
        }

        public Config GetCurrentConfiguration()
        {
            return _config;
        }

        public void ToggleEnable(bool enabled)
        {
            _config.enabled = enabled;
            ConfigHandler.SaveConfig(ref _config, true);
        }
    }
}
