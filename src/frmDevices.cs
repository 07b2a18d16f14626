/*
 * Shows the name of each device in the given JSON array, such as the data array of a device-limit
 * login reply.
 */
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace Obralix.Forms
{
    public class frmDevices : Form
    {
        public frmDevices(JToken data)
        {
            Text = "Devices";
            var devicesListBox = new ListBox { Dock = DockStyle.Fill };
            foreach (var device in data)
            {
                devicesListBox.Items.Add((string)device["name"]);
            }
            Controls.Add(devicesListBox);
        }
    }
}
