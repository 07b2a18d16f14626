using System;
using Newtonsoft.Json.Linq;
using Obralix.Tool;

namespace Obralix.Api
{
    public class UpdateChecker
    {
        /// <summary>
        /// Starts asking the service for the panel address and returns at once; the reply sets
        /// BASEAPI.PANEL_URL, and a failure is logged, never thrown.
        /// </summary>
        public async void GetPanelUrl()
        {
            try
            {
                var reply = await new BASEAPI(ApiUrl.SERVER_ADD + ApiUrl.PANEL, "application/json", "GET").SendAsync("", null);
                BASEAPI.PANEL_URL = (string)JObject.Parse(reply)["data"];
            }
            catch (Exception ex)
            {
                Logging.LogUsefulException(ex);
            }
        }
    }
}
