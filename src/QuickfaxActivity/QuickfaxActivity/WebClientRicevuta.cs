/*
 * A WebView client that closes a progress dialog, handed in through SetProgress, when the first
 * page finishes loading.
 */
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;


using Android.Webkit;


namespace Quickfax
{
	public class WebClientRicevuta : WebViewClient
	{
		private ProgressDialog prog_dialog=null;
		public WebClientRicevuta ()
		{
		}
		
		public void SetProgress(ProgressDialog prog)
		{
			prog_dialog = prog;
		}
		
		public override void OnPageFinished (WebView view, string url)
		{
			if(prog_dialog!=null)
			{
					prog_dialog.Dismiss();
 	      		prog_dialog.Dispose();
 					// Cleared so that later page loads do nothing; a new dialog needs another
 					// SetProgress call.
 					prog_dialog=null;	
			}
			
		}
		
	}
}
