/*
 * Sends one HTTP request per SendAsync call through a single HttpClient shared by all instances,
 * and returns the reply body as text. Every request carries the static token as its Authorization
 * header.
 */
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;

namespace Obralix.Api
{
    public class BASEAPI
    {
        /// <summary>
        /// Starts as the service address; UpdateChecker.GetPanelUrl replaces it with the reply's
        /// panel address.
        /// </summary>
        public static string PANEL_URL = ApiUrl.SERVER_ADD;
        // The login's token, sent with the later requests.
        protected static string token = "";
        private static readonly HttpClient client = new HttpClient();

        private readonly string url;
        private readonly string contentType;
        private readonly string method;

        /// <summary>
        /// An empty url means PANEL_URL and the path of the method that sends the request.
        /// </summary>
        public BASEAPI(string url, string contentType, string method)
        {
            this.url = url;
            this.contentType = contentType;
            this.method = method;
        }

        public async Task<string> SendAsync(string path, JObject body)
        {
            // A url of "" with path "/auth/login" gives PANEL_URL + "/auth/login"; any other url
            // is used as is, and path is ignored.
            var request = new HttpRequestMessage(new HttpMethod(method), url == "" ? PANEL_URL + path : url);
            request.Headers.TryAddWithoutValidation("Authorization", token);
            if (body != null)
            {
                request.Content = new StringContent(body.ToString(), Encoding.UTF8, contentType);
            }
            var response = await client.SendAsync(request);
            // The body is read whatever the status code.
            return await response.Content.ReadAsStringAsync();
        }
    }
}
