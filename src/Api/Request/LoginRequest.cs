/*
 * Wraps two service calls made through the inherited SendAsync. Login posts the account, the
 * password and this machine's name, then keeps the reply's token. GetV2rayServers parses the
 * node-list reply into V2rayNodesResult.
 */
using System;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Obralix.Api.Result;

namespace Obralix.Api.Request
{
    public class LoginRequest : BASEAPI
    {
        public LoginRequest(string url, string contentType, string method) : base(url, contentType, method)
        {
        }

        public async Task<JObject> Login(string username, string password)
        {
            var body = new JObject { { "email", username }, { "passwd", password }, { "device", Environment.MachineName } };
            var reply = JObject.Parse(await SendAsync(ApiUrl.LOGIN, body));
            // A reply without data.token, such as a failed login, leaves the earlier token in
            // place.
            token = (string)reply.SelectToken("data.token") ?? token;
            return reply;
        }

        public async Task<V2rayNodesResult> GetV2rayServers()
        {
            return JsonConvert.DeserializeObject<V2rayNodesResult>(await SendAsync(ApiUrl.NODES, null));
        }
    }
}
