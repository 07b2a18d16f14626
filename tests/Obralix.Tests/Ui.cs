using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Obralix.Api;
using Obralix.Forms;
using Obralix.Handler;
using Obralix.Mode;
using Obralix.Stubs;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Obralix.Tests
{
    // Reaches the configuration and the controller that the forms share.
    class Shared : BaseForm
    {
        public static Config Config => config;
        public static ObralixController Controller => controller;
    }

    // Drives the real login window against an in-process stand-in panel, as the program joins them.
    static class Ui
    {
        public static readonly string PanelData = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "panel.json");
        /// <summary>
        /// Started once, on the first use of Ui, and shared by every test.
        /// </summary>
        public static readonly PanelServer Panel = StartPanel(PanelData);
        public static readonly List<string> Messages = new List<string>();

        public static PanelServer StartPanel(string dataFile)
        {
            // Binding to port 0 lets the system choose a free port, which is released again so
            // that HttpListener can take it.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var panel = new PanelServer(port, dataFile);
            panel.Start();
            return panel;
        }

        // A new login window on a fresh configuration, the service pointed at the stand-in; each
        // message box is closed and its text recorded in Messages.
        public static LoginForm Open()
        {
            // Installs a WinForms context so that awaits in the window resume on this thread,
            // where Pump runs them.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            ApiUrl.SERVER_ADD = BASEAPI.PANEL_URL = Panel.Address;
            var config = Shared.Config;
            // Cleared in place, because the forms and the controller hold this same object; the
            // file is deleted so that none from an earlier test remains.
            config.RemoveAllServers(ref config);
            config.DeleteConfigurationFile();
            Messages.Clear();
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (sender, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(form => form.Modal).ToList())
                {
                    // Every modal form is taken for a message box, and its private msgbox_text
                    // field is read.
                    Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                    box.Close();
                }
            };
            timer.Start();
            var login = BaseForm.GetLoginInstance();
            // The timer is disposed with the window, so boxes shown after the window closes are
            // not recorded.
            login.Disposed += (sender, e) => timer.Dispose();
            login.Show();
            // Pumps for 300 ms with no condition, so the window's start can run.
            Pump(() => false, 300);
            return login;
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested controls too; Single throws unless exactly one control has the name.
            return (T)form.Controls.Find(name, true).Single();
        }

        public static void Login(LoginForm login, string account, string password)
        {
            Find<TextBox>(login, "AccountTextBox").Text = account;
            Find<TextBox>(login, "PasswordTextBox").Text = password;
            Find<Button>(login, "LoginButton").PerformClick();
        }

        /// <summary>
        /// Returns when done holds or the time runs out, without failing either way, so a timeout
        /// shows up in the asserts that follow.
        /// </summary>
        public static void Pump(Func<bool> done, int milliseconds = 15000)
        {
            var watch = Stopwatch.StartNew();
            while (!done() && watch.ElapsedMilliseconds < milliseconds)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        // Never let a login window close with LetMePass false: it would end the test run.
        public static void Close(LoginForm login)
        {
            login.LetMePass = true;
            login.Close();
        }
    }
}
