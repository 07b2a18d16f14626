using Newtonsoft.Json;

namespace Obralix.Mode
{
    /// <summary>
    /// One server, with the field names of a vmess link's JSON.
    /// </summary>
    public class VmessItem
    {
        [JsonProperty("ps")]
        public string remarks;
        [JsonProperty("add")]
        public string address;
        public int port;
        public string id;
        [JsonProperty("aid")]
        public int alterId;
        [JsonProperty("net")]
        public string network;
        [JsonProperty("type")]
        public string headerType;
        [JsonProperty("host")]
        public string requestHost;
        public string path;
        [JsonProperty("tls")]
        public string streamSecurity;
    }
}
