/*
 * Gives every window the same configuration and controller through static fields that the static
 * constructor sets before any form is made. The login window is kept as a single instance that is
 * replaced once it is disposed or cleared. The main window is created on first request and reused
 * after that.
 */
using System.Windows.Forms;
using Obralix.Mode;
using Obralix.Handler;

namespace Obralix.Forms
{
    public class BaseForm : Form
    {
        // The controller holds the same configuration object, loaded once from the file.
        protected static Config config;
        protected static ObralixController controller;
        protected static LoginForm login_instance;
        private static MainForm main_instance;

        static BaseForm()
        {
            ConfigHandler.LoadConfig(ref config);
            controller = new ObralixController(config);
        }

        public static LoginForm GetLoginInstance()
        {
            // IsDisposed covers a login window that was closed without LoginInstanceClosed being
            // called.
            if (login_instance == null || login_instance.IsDisposed)
            {
                login_instance = new LoginForm();
            }
            return login_instance;
        }

        protected void LoginInstanceClosed()
        {
            login_instance = null;
        }

        protected MainForm GetMainFormInstance()
        {
            if (main_instance == null)
            {
                main_instance = new MainForm();
            }
            return main_instance;
        }

        protected void ToggleDisconnect()
        {
            controller.ToggleEnable(false);
        }
    }
}
