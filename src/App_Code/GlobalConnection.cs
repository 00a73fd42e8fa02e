/*
 * Reads the JobPortal connection string from the application's configuration.
 */
using System.Configuration;

namespace NORROZA
{
    public class GlobalConnection
    {
        public static string common()
        {
            return ConfigurationManager.ConnectionStrings["JobPortal"].ConnectionString;
        }
    }
}
