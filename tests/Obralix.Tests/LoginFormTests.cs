/*
 * Xunit tests that open the window through Ui.Open, fill the fields, press the button and pump the
 * message loop until a condition holds. Each test then checks the recorded message-box texts, the
 * saved file, the shared configuration and the windows left open. The tests share static state:
 * the configuration, ApiUrl.SERVER_ADD, BASEAPI.PANEL_URL and the panel. A test that leaves
 * MainForm open hides it instead of closing it, because closing it calls Application.Exit.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;
using Obralix.Api;
using Obralix.Forms;
using Obralix.Handler;
using Obralix.Mode;
using Obralix.Properties;
using Xunit;

namespace Obralix.Tests
{
    // One test a job of the login window, through the real window and the stand-in panel.
    public class LoginFormTests
    {
        /// <summary>
        /// The text expected when both fields are empty: the password line comes first, and each
        /// line ends in a newline.
        /// </summary>
        const string EmptyFieldsWarning = "- Password should not be empty\n- Phone/Email should not be empty\n";

        /// <summary>
        /// True only when the account box, the password box and the login button are all enabled;
        /// used to see that the fields are given back after a failed login.
        /// </summary>
        static bool FieldsEnabled(LoginForm login)
        {
            return new[] { "AccountTextBox", "PasswordTextBox", "LoginButton" }.All(name => Ui.Find<Control>(login, name).Enabled);
        }

        [Fact]
        public void StartShowsTheTextsAsksThePanelAddressAndDisconnects()
        {
            // Set to true first, so that the check below shows the window's start turned it off.
            Shared.Config.enabled = true;
            // Cleared so that the wait below ends only once the window's start has fetched the
            // address again.
            BASEAPI.PANEL_URL = "";
            var login = Ui.Open();
            Ui.Pump(() => BASEAPI.PANEL_URL == Ui.Panel.Address);
            Assert.Equal("Obralix VPN 1.3.5", login.Text);
            Assert.Equal("Login", Ui.Find<Button>(login, "LoginButton").Text);
            Assert.Equal(Ui.Panel.Address, BASEAPI.PANEL_URL);
            Assert.False(Shared.Config.enabled);
            Ui.Close(login);
        }

        [Fact]
        public void EmptyFieldsGiveOneWarningListingEach()
        {
            var login = Ui.Open();
            Ui.Login(login, "", "");
            // Pump returns at the first recorded message, and the one-element check then proves a
            // single box rather than one box for each field.
            Ui.Pump(() => Ui.Messages.Any());
            Assert.Equal(new[] { EmptyFieldsWarning }, Ui.Messages);
            Ui.Close(login);
        }

        [Fact]
        public void NoServiceGivesNoInternetMessage()
        {
            var login = Ui.Open();
            ApiUrl.SERVER_ADD = "http://127.0.0.1:1";
            Ui.Login(login, "alice@example.com", "alice-pass");
            Ui.Pump(() => Ui.Messages.Any());
            Assert.StartsWith("No Internet access detected", Ui.Messages.Single());
            Ui.Close(login);
        }

        [Fact]
        public void EmailLoginSavesTheServersAndOpensTheMainWindow()
        {
            var login = Ui.Open();
            var saves = 0;
            // Counts ConfigChanged, which the controller raises only for saves with reload.
            EventHandler count = (sender, e) => saves++;
            Shared.Controller.ConfigChanged += count;
            Ui.Login(login, "alice@example.com", "alice-pass");
            Ui.Pump(() => login.IsDisposed);
            Shared.Controller.ConfigChanged -= count;
            Assert.Equal(new[] { "Hi Alice Smith, Welcome to OBRALIX VPN" }, Ui.Messages);
            // One save of the new servers, one disconnect: the success steps run once.
            Assert.Equal(2, saves);
            Assert.True(login.IsDisposed);
            var saved = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config.json")));
            Assert.Equal(new[] { "Frankfurt 1", "Tokyo 1" }, saved["vmess"].Select(server => (string)server["ps"]));
            Assert.Equal(0, (int)saved["index"]);
            var main = Application.OpenForms.OfType<MainForm>().Single();
            var servers = (ListBox)main.Controls[0];
            Assert.Equal(new[] { "Frankfurt 1", "Tokyo 1" }, servers.Items.Cast<string>());
            Assert.Equal(0, servers.SelectedIndex);
            // Hidden rather than closed, because closing MainForm would end the message loop for
            // the remaining tests.
            main.Hide();
        }

        [Fact]
        public void PhoneLoginSendsTheDigitsWithThePhoneSuffix()
        {
            var login = Ui.Open();
            Ui.Login(login, "5550100", "phone-pass");
            Ui.Pump(() => login.IsDisposed);
            Assert.Equal("Hi Bob Phone, Welcome to OBRALIX VPN", Ui.Messages.First());
            Application.OpenForms.OfType<MainForm>().Single().Hide();
        }

        [Fact]
        public void RememberMeSavesTheAccountAsTypedAndShowsItAtTheNextStart()
        {
            var login = Ui.Open();
            // The password is wrong, so this checks only that the account is saved, not that the
            // login succeeds.
            Ui.Login(login, "5550100", "wrong");
            Ui.Pump(() => Ui.Messages.Any());
            Assert.Equal("5550100", Settings.Default.savedUsername);
            Ui.Close(login);
            // A new window reads savedUsername back into the account box.
            login = Ui.Open();
            Assert.Equal("5550100", Ui.Find<TextBox>(login, "AccountTextBox").Text);
            Ui.Close(login);
        }

        [Fact]
        public void WrongPasswordShowsThePanelsMessageAndEnablesTheFields()
        {
            var login = Ui.Open();
            Ui.Login(login, "alice@example.com", "wrong");
            // Waits for the fields as well, so the check below does not run before the window
            // gives them back.
            Ui.Pump(() => Ui.Messages.Any() && FieldsEnabled(login));
            Assert.Equal(new[] { "Wrong email or password\n Please Try Again" }, Ui.Messages);
            Assert.True(FieldsEnabled(login));
            Ui.Close(login);
        }

        [Fact]
        public void FullDevicePlacesShowTheDevicesWindow()
        {
            var login = Ui.Open();
            Ui.Login(login, "carol@example.com", "carol-pass");
            Ui.Pump(() => Application.OpenForms.OfType<frmDevices>().Any());
            Assert.Equal(new[] { "Device limit reached" }, Ui.Messages);
            var devices = Application.OpenForms.OfType<frmDevices>().Single();
            // Only the devices from panel.json are listed, in file order, so this machine was not
            // added.
            Assert.Equal(new[] { "carol-phone", "carol-desktop" }, ((ListBox)devices.Controls[0]).Items.Cast<string>());
            devices.Close();
            Ui.Close(login);
        }

        [Fact]
        public void PanelThatDoesNotAnswerAsksTheAddressAgainAndShowsNetworkError()
        {
            var login = Ui.Open();
            BASEAPI.PANEL_URL = "http://127.0.0.1:1";
            Ui.Login(login, "alice@example.com", "alice-pass");
            Ui.Pump(() => Ui.Messages.Any() && BASEAPI.PANEL_URL == Ui.Panel.Address);
            Assert.Equal(new[] { "NetworkError, Please check your network and try again " }, Ui.Messages);
            Assert.Equal(Ui.Panel.Address, BASEAPI.PANEL_URL);
            Assert.True(FieldsEnabled(login));
            Ui.Close(login);
        }

        [Fact]
        public void EmptyServerListUsesTheSavedServersOrReportsAProblem()
        {
            var data = JObject.Parse(File.ReadAllText(Ui.PanelData));
            data["nodes"] = new JArray();
            var dataFile = Path.GetTempFileName();
            File.WriteAllText(dataFile, data.ToString());
            var emptyPanel = Ui.StartPanel(dataFile);
            try
            {
                var login = Ui.Open();
                // Both addresses are pointed at the empty panel because Open had just set them to
                // the shared one.
                ApiUrl.SERVER_ADD = BASEAPI.PANEL_URL = emptyPanel.Address;
                Ui.Login(login, "alice@example.com", "alice-pass");
                Ui.Pump(() => Ui.Messages.Count == 3);
                Assert.Equal("0:\n Please Try Again", Ui.Messages[1]);
                Assert.Contains("Problem contacting servers", Ui.Messages[2]);
                Ui.Close(login);

                login = Ui.Open();
                var config = Shared.Config;
                // A server saved before the login; with it in place, the empty list from the panel
                // leaves this server in use and the window closes.
                ConfigHandler.AddBatchServers(ref config, RuleTests.Link("Saved 1"), "");
                // Saved without reload, so ConfigChanged is not raised.
                ConfigHandler.SaveConfig(ref config, false);
                ApiUrl.SERVER_ADD = BASEAPI.PANEL_URL = emptyPanel.Address;
                Ui.Login(login, "alice@example.com", "alice-pass");
                Ui.Pump(() => login.IsDisposed);
                Assert.Equal(2, Ui.Messages.Count);
                Assert.True(login.IsDisposed);
                Assert.Equal("Saved 1", Shared.Config.vmess.Single().remarks);
                Application.OpenForms.OfType<MainForm>().Single().Hide();
            }
            finally
            {
                // Stopped in finally so that its listener is closed even when an assert fails.
                emptyPanel.Stop();
            }
        }

        [Fact]
        public void EnterInThePasswordBoxLogsIn()
        {
            var login = Ui.Open();
            // Emptied so that Enter leads to the empty-fields warning rather than a login with an
            // account remembered by an earlier test.
            Ui.Find<TextBox>(login, "AccountTextBox").Text = "";
            var password = Ui.Find<TextBox>(login, "PasswordTextBox");
            // OnKeyUp is protected, so reflection raises KeyUp with Return as if the key had been
            // pressed in the box.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(password, new object[] { new KeyEventArgs(Keys.Return) });
            Ui.Pump(() => Ui.Messages.Any());
            Assert.Equal(new[] { EmptyFieldsWarning }, Ui.Messages);
            Ui.Close(login);
        }

        [Fact]
        public void AccountBoxTrimsSpaces()
        {
            var login = Ui.Open();
            var account = Ui.Find<TextBox>(login, "AccountTextBox");
            account.Text = "  alice@example.com ";
            // The trim is seen right after Text is set, without focus leaving the box.
            Assert.Equal("alice@example.com", account.Text);
            Ui.Close(login);
        }

        [Fact]
        public void SaveWithReloadRaisesConfigChangedAndTheWindowFollows()
        {
            var login = Ui.Open();
            // The window's private copy of the configuration, cleared so the check below shows
            // that ConfigChanged filled it again.
            var cached = typeof(LoginForm).GetField("_modifiedConfiguration", BindingFlags.NonPublic | BindingFlags.Instance);
            cached.SetValue(login, null);
            var raised = 0;
            EventHandler count = (sender, e) => raised++;
            Shared.Controller.ConfigChanged += count;
            var config = Shared.Config;
            ConfigHandler.SaveConfig(ref config, true);
            Shared.Controller.ConfigChanged -= count;
            // The save with reload raises ConfigHandler.Reloaded, which the controller passes on
            // as ConfigChanged exactly once.
            Assert.Equal(1, raised);
            // The window took the very object the forms share.
            Assert.Same(Shared.Config, cached.GetValue(login));
            Ui.Close(login);
        }

        [Fact]
        public void DestroyDisposesTheLoginWindow()
        {
            var login = Ui.Open();
            // Set first, as for every login window that is closed here.
            login.LetMePass = true;
            LoginForm.Destroy();
            Assert.True(login.IsDisposed);
        }
    }
}
