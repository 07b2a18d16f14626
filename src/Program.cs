using System;
using System.Windows.Forms;
using Obralix.Forms;

namespace Obralix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The login window is not modal: its Login button has DialogResult OK.
            BaseForm.GetLoginInstance().Show();
            Application.Run();
        }
    }
}
