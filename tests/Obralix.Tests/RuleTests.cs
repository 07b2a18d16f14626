/*
 * Unit tests of the rules the login flow rests on: link parsing in AddBatchServers, I18N lookup
 * with its fallback to the key, and GetPanelUrl's fire-and-forget update of the panel address.
 * Link builds a vmess link from fixed server fields and the given remarks, and other tests reuse
 * it to seed servers.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading;
using Obralix.Api;
using Obralix.Handler;
using Obralix.Mode;
using Obralix.Tool;
using Xunit;

namespace Obralix.Tests
{
    // The rules the jobs rest on.
    public class RuleTests
    {
        public static string Link(string remarks)
        {
            // port is a JSON string here, and the test shows Json.NET still converts it to 443 for
            // the int field.
            var json = "{\"v\":\"2\",\"ps\":\"" + remarks + "\",\"add\":\"de1.example.net\",\"port\":\"443\",\"id\":\"u-1\",\"aid\":64,\"net\":\"ws\",\"type\":\"none\",\"host\":\"h\",\"path\":\"/p\",\"tls\":\"tls\"}";
            return "vmess://" + Convert.ToBase64String(Encoding.UTF8.GetBytes(json));
        }

        [Fact]
        public void AddBatchServersAddsTheGoodLinksAndSkipsTheBrokenOnes()
        {
            var config = new Config();
            // Of these six lines only the first and the last are good. Bad base64, valid base64 of
            // text that is not JSON, another scheme and an empty line are all skipped, and Trim
            // removes the trailing \r.
            var data = string.Join("\n", Link("One"), "vmess://not base64!", "vmess://" + Convert.ToBase64String(Encoding.UTF8.GetBytes("not json")), "ss://abc", "", Link("Two") + "\r");
            Assert.Equal(2, ConfigHandler.AddBatchServers(ref config, data, ""));
            var server = config.vmess[0];
            Assert.Equal(new[] { "One", "Two" }, config.vmess.Select(item => item.remarks));
            Assert.Equal(new object[] { "de1.example.net", 443, "u-1", 64, "ws", "none", "h", "/p", "tls" },
                new object[] { server.address, server.port, server.id, server.alterId, server.network, server.headerType, server.requestHost, server.path, server.streamSecurity });
        }

        [Fact]
        public void I18NTranslatesForTheUICultureAndFallsBackToTheKey()
        {
            var culture = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("zh-CN");
                // zh-CN has a column in i18n.csv, so the key gives its translation.
                Assert.Equal("登录", I18N.GetString("Login"));
                // A key with no row comes back unchanged.
                Assert.Equal("Unknown text", I18N.GetString("Unknown text"));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                Assert.Equal("Remember me", I18N.GetString("Remember me"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = culture;
            }
        }

        [Fact]
        public void GetPanelUrlSetsThePanelAddressAndLogsAFailure()
        {
            ApiUrl.SERVER_ADD = Ui.Panel.Address;
            BASEAPI.PANEL_URL = "";
            // GetPanelUrl is async void and returns before the reply arrives, so the test polls
            // for up to ten seconds.
            new UpdateChecker().GetPanelUrl();
            SpinWait.SpinUntil(() => BASEAPI.PANEL_URL == Ui.Panel.Address, 10000);
            Assert.Equal(Ui.Panel.Address, BASEAPI.PANEL_URL);

            // With no service listening, the failure is only logged; the one-second sleep gives it
            // time, and the address must keep its old value.
            ApiUrl.SERVER_ADD = "http://127.0.0.1:1";
            BASEAPI.PANEL_URL = "kept";
            new UpdateChecker().GetPanelUrl();
            Thread.Sleep(1000);
            Assert.Equal("kept", BASEAPI.PANEL_URL);
        }
    }
}
