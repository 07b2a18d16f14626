/*
 * Looks up the logo bitmap by name in the assembly's embedded Obralix.Properties.Resources set
 * each time the property is read.
 */
using System.Drawing;
using System.Resources;

namespace Obralix.Properties
{
    public class Resources
    {
        private static readonly ResourceManager resourceManager = new ResourceManager("Obralix.Properties.Resources", typeof(Resources).Assembly);

        public static Bitmap Logo_vpn_Transparent
        {
            get
            {
                return (Bitmap)resourceManager.GetObject("Logo_vpn_Transparent");
            }
        }
    }
}
