/*
 * Lists the remarks of each server in the shared configuration and selects the saved index, where
 * -1 selects none. Closing this window ends the application's message loop.
 */
using System.Linq;
using System.Windows.Forms;

namespace Obralix.Forms
{
    public class MainForm : BaseForm
    {
        public MainForm()
        {
            Text = "Obralix VPN";
            var serversListBox = new ListBox { Dock = DockStyle.Fill };
            serversListBox.Items.AddRange(config.vmess.Select(item => (object)item.remarks).ToArray());
            serversListBox.SelectedIndex = config.index;
            Controls.Add(serversListBox);
            FormClosed += (sender, e) => Application.Exit();
        }
    }
}
