/*
 * Supplies fixed settings for the app: the config file name, two display widths and three service
 * URLs. Each URL passes through GetServerURL, so setting QUICKFAX_SERVER sends all three to
 * another server.
 */
namespace Quickfax
{
	// Main costante
	public class Constants
	{
		public Constants ()
		{
			
		}
		
		public static string GetXmlConfigName()
		{
			return "Quickfax.cfg";
		}
		
		public static string GetJalberenReportURL()
		{
			return GetServerURL("https://www.fax-service.example/ap_xml.php");
		}
		
		public static string GetAndroidDemoApi()	// API pura dell'Android, non gestite userid, ecc.
		{
			return GetServerURL("http://ap.fax-service.example/AndroidDemo.php");
		}
		
		public static string GetJalberenSendQuickfaxTextURL()
		{
			return GetServerURL("https://www.fax-service.example/secure/ap_gratis.php");
		}
		
		// con QUICKFAX_SERVER (es. http://127.0.0.1:8080) cambio schema e host dell'indirizzo
		public static string GetServerURL(string url)
		{
			string server=System.Environment.GetEnvironmentVariable("QUICKFAX_SERVER");
			if (string.IsNullOrEmpty(server))
				return url;
			return server.TrimEnd('/')+url.Substring(url.IndexOf('/',url.IndexOf("://")+3));
		}
		
		public static int Get640Display()
		{
			return 640;
		}
		
		public static int Get960Display()
		{
			return 960;
		}
		
	}
}
