// A stand-in for the service's web panel, which cannot be had here: it serves the panel API of the
// client (GET /panel, POST /auth/login, POST /user/nodes) on 127.0.0.1 from the users and nodes in
// panel.json, records devices and tokens in memory only, and prints a line for each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obralix.Stubs
{
    public class PanelServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly JObject data;
        private readonly Dictionary<string, JToken> tokens = new Dictionary<string, JToken>();
        public readonly string Address;

        public PanelServer(int port, string dataFile)
        {
            Address = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Address + "/");
            data = JObject.Parse(File.ReadAllText(dataFile));
        }

        public static void Main(string[] args)
        {
            var port = args.Contains("--port") ? int.Parse(args[Array.IndexOf(args, "--port") + 1]) : 8417;
            var dataFile = args.Contains("--data") ? args[Array.IndexOf(args, "--data") + 1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "panel.json");
            var server = new PanelServer(port, dataFile);
            server.Start();
            Console.WriteLine("Stand-in panel listening on " + server.Address);
            Thread.Sleep(Timeout.Infinite);
        }

        public void Start()
        {
            listener.Start();
            listener.BeginGetContext(OnRequest, null);
        }

        public void Stop()
        {
            listener.Close();
        }

        private void OnRequest(IAsyncResult result)
        {
            HttpListenerContext context;
            try
            {
                context = listener.EndGetContext(result);
                listener.BeginGetContext(OnRequest, null);
            }
            catch (Exception)
            {
                return; // stopped
            }
            JObject reply;
            lock (data)
            {
                reply = Answer(context.Request);
            }
            Console.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> " + (reply == null ? "404" : "ret " + reply["ret"]));
            context.Response.StatusCode = reply == null ? 404 : 200;
            context.Response.ContentType = "application/json";
            var body = Encoding.UTF8.GetBytes(reply == null ? "" : reply.ToString(Formatting.None));
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private JObject Answer(HttpListenerRequest request)
        {
            var path = request.HttpMethod + " " + request.Url.AbsolutePath;
            if (path == "GET /panel")
            {
                var panel = (string)data["panel"];
                return new JObject { { "ret", 1 }, { "data", string.IsNullOrEmpty(panel) ? Address : panel } };
            }
            if (path == "POST /auth/login")
            {
                return Login(JObject.Parse(new StreamReader(request.InputStream).ReadToEnd()));
            }
            if (path == "POST /user/nodes")
            {
                return Nodes(request.Headers["Authorization"] ?? "");
            }
            return null;
        }

        private JObject Login(JObject body)
        {
            var user = data["users"].FirstOrDefault(u => (string)u["email"] == (string)body["email"] && (string)u["password"] == (string)body["passwd"]);
            if (user == null)
            {
                return new JObject { { "ret", 0 }, { "msg", "wrong email or password" } };
            }
            var devices = (JArray)user["devices"];
            if (!devices.Any(d => (string)d["name"] == (string)body["device"]))
            {
                if (devices.Count >= (int)user["max_devices"])
                {
                    return new JObject { { "ret", -1 }, { "msg", "device limit reached" }, { "data", devices } };
                }
                devices.Add(new JObject { { "name", body["device"] } });
            }
            var token = Guid.NewGuid().ToString("N");
            tokens[token] = user;
            return new JObject { { "ret", 1 }, { "msg", "login successful" }, { "data", new JObject { { "fullname", user["fullname"] }, { "token", token } } } };
        }

        private JObject Nodes(string token)
        {
            JToken user;
            if (!tokens.TryGetValue(token, out user))
            {
                return new JObject { { "ret", 0 }, { "links", new JArray() }, { "data", "" }, { "error_code", 401 }, { "msg", "not logged in" } };
            }
            var links = data["nodes"].Select(node => "vmess://" + Convert.ToBase64String(Encoding.UTF8.GetBytes(new JObject
            {
                { "v", "2" }, { "ps", node["remarks"] }, { "add", node["address"] }, { "port", node["port"] }, { "id", user["uuid"] },
                { "aid", node["alterId"] }, { "net", node["network"] }, { "type", "none" }, { "host", "" }, { "path", "" }, { "tls", "" }
            }.ToString(Formatting.None)))).ToList();
            return new JObject { { "ret", 1 }, { "links", new JArray(links) }, { "data", string.Join("\n", links) }, { "error_code", 0 }, { "msg", "" } };
        }
    }
}
