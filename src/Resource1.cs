/*
 * Exposes two language files as strings, read from fixed paths under the application's startup
 * folder.
 */
using System.Text;
using System.Windows.Forms;
using System.IO;
namespace GALSAVIK
{
    public class Resource1
    {
        public static string dic
        {
            get
            {
                // The file is reread in full on every access, with no caching. A missing file
                // makes StreamReader throw.
                StreamReader sr = new StreamReader(Application.StartupPath + "/7DaysToDie_Data/Managed/Languages/Other.txt", Encoding.UTF8);
                string lang = sr.ReadToEnd();
                sr.Close();
                return lang;
            }
        }
        public static string Localization
        {
            get
            {
                StreamReader sr = new StreamReader(Application.StartupPath + "/7DaysToDie_Data/Managed/Languages/Language.txt", Encoding.UTF8);
                string lang = sr.ReadToEnd();
                sr.Close();
                return lang;
            }
        }
    }
}
