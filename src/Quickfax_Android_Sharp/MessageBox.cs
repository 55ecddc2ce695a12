/*
 * Wraps an Android AlertDialog with one OK button and lets callers react to that button through
 * the onOK event. Subscribers are collected in gestore_ok, and ShowMessage builds and shows the
 * dialog.
 */
using System.IO;

using Android.App;
using Android.Content;
using Android.Util;
using Android.OS;
using Android.Runtime;
using Android.Provider;
using Android.Database;
using Android.Graphics;

using Java.Net;
using Java.IO;
using Android.Telephony.Gsm;

using Java.Lang;
using Android.Telephony;
using Android.Graphics.Drawables;

using InputStream = System.IO.Stream;

namespace Quickfax
{
	public class MessageBox{
		
		// *************************************************
	    // *************************************************
	    public delegate void OkPressedHandler();
		
		/// <summary>
		/// Multicast delegate behind onOK. It stays null until someone subscribes, which is why the
		/// click handler checks it.
		/// </summary>
		private OkPressedHandler gestore_ok;
			
		// *************************************************
	    // *************************************************
	    public event OkPressedHandler onOK
	    {
		    add { gestore_ok+=value;	    }
		    remove { gestore_ok-=value;    }
	    }		
		
		// *********************************************************
	    // ********************************************************** 
		public void ShowMessage( string titolo, string testo, Context parent )
		{				
			AlertDialog.Builder alert = new AlertDialog.Builder( parent );					
		
			alert.SetTitle( titolo );
			alert.SetMessage( testo );
			
			// Runs whatever handlers are registered when OK is clicked. With none registered, the
			// button just closes the dialog.
			alert.SetPositiveButton("OK", (e, o) => 
			{					
				if( gestore_ok!=null )
				{
					gestore_ok();
				}
			}); 
				
			AlertDialog alert_dato = alert.Create ();
			alert_dato.Show();								
		}
	}
}
