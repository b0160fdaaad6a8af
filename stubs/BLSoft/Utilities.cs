// Stand-in for the vendor's BLSoft library (not served): the Help menu's support, contact and about boxes.
// The addresses are placeholders.
using System.Windows.Forms;

namespace BLSoft
{
    public static class Utilities
    {
        public static void StartProcessSupport()
        {
            MessageBox.Show("To report a bug, e-mail support@vendor.example and attach the log (Help > Diagnostics > Read Log).",
                "Report a Bug");
        }

        public static void StartProcessContactUs()
        {
            MessageBox.Show("E-mail info@vendor.example or visit https://vendor.example/contact.", "Contact");
        }

        public static void ShowAbout()
        {
            MessageBox.Show(string.Format("{0}\nVersion {1}", Application.ProductName, Application.ProductVersion), "About");
        }
    }
}
