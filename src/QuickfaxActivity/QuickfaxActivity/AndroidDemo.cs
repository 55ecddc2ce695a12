/*
 * Asks a remote endpoint whether a device's demo period is still allowed and turns the reply into
 * a yes/no answer. A freshly generated GUID and the device serial are sent as query parameters of
 * a GET request.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Net;
using System.Net;
using Android.Content;

using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;



namespace Quickfax
{
	public class AndroidDemoCheck
	{
		public AndroidDemoCheck()
		{
			
		}
		
		
		
		/// <summary>
		/// Blocks the calling thread until the whole response has been read.
		/// </summary>
		public bool CheckDemo(string seriale_device)
		{
			bool accesso_ammesso=true;
			// A new GUID is made on each call, so no two requests share an identifier.
			string GUID = System.Guid.NewGuid().ToString(); 
			
			try
			{
				string posted = "GUID=" + GUID;
	                    posted += "&Serial=" + seriale_device;
				
				
				System.Net.HttpWebRequest httpWebRequest = (System.Net.HttpWebRequest) System.Net.WebRequest.Create(  new  System.Uri (Constants.GetAndroidDemoApi() + "?" + posted));
	            httpWebRequest.Method = "GET";
	            
	            System.Net.HttpWebResponse httpWebResponse = (System.Net.HttpWebResponse) httpWebRequest.GetResponse();
	            
	            StreamReader reader = new StreamReader(httpWebResponse.GetResponseStream());
				
				string content = reader.ReadToEnd();
				      
				// Only this exact, case-sensitive body denies access. Any other reply leaves the
				// result true, including an empty body or the same text with a trailing newline.
				if(content=="demo scaduta")
				{
					//viene valutate solo se restituisce una stringa e tuti gli altri casi non vengono presi in considerazaione
					accesso_ammesso=false;
				}      
			
	            reader.Dispose();
	            httpWebResponse.Close();            
				
			}
			catch(System.Exception ex)
			{
				// Any failure denies access, such as no network or an HTTP error status thrown by
				// GetResponse.
				accesso_ammesso=false;
			}
			return accesso_ammesso;
		}
	}
}
