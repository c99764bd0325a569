using System.Configuration;

namespace WRLJOB
{
    public class GlobalConnection
    {
        //-----connection string of the site, from web.config----------
        public static string common()
        {
            return ConfigurationManager.ConnectionStrings["WRLJOB"].ConnectionString;
        }
    }
}
