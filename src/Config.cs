using System.Configuration;

namespace SplitExcel
{
    public static class Config
    {
        /// <summary>Quota service address, from the appSettings of App.config.</summary>
        public static string HTTP_CUS_QUOTA_URL = ConfigurationManager.AppSettings["HTTP_CUS_QUOTA_URL"];
    }
}
