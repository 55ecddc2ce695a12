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
			return "https://www.fax-service.example/ap_xml.php";
		}
		
		public static string GetAndroidDemoApi()	// API pura dell'Android, non gestite userid, ecc.
		{
			return "http://ap.fax-service.example/AndroidDemo.php";
		}
		
		public static string GetJalberenSendQuickfaxTextURL()
		{
			return "http://www.fax-service.example/secure/ap_gratis.php";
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
