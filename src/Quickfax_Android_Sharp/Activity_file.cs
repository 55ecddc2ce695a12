/*
 * Shows a file-selection screen whose buttons open the text, report and settings activities.
 * Tapping the file button starts a file browser activity and waits for its result. When that
 * result comes back as Ok with data, OnActivityResult reads the chosen path from the extras and
 * hands it to file_browser_OnFileChosen. That method then writes the path into the same button's
 * label. The layout is always file480, whatever the display size.
 */
using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Widget;
using Android.Runtime;
using Android.Views;
using Android.Util;

using Java.Lang;
using Java.Net;
using Java.IO;
using Android.Graphics;

using InputStream = System.IO.Stream;

namespace Quickfax
{
	[Activity (Label = "Quickfax File")]			
	public class QuickfaxFile : Activity
	{				
		protected override void OnCreate (Bundle bundle)
		{			
			base.OnCreate (bundle);

			// The buttons below are looked up in this layout, so it must be set before any
			// FindViewById call.
			SetContentView (Resource.Layout.file480);

			Button button_scegli_file = FindViewById<Button>(Resource.Id.bt_file_scelto);
			button_scegli_file.Click += new EventHandler (bt_file_scelto_Click);
						
			Button button_semplice = FindViewById<Button>(Resource.Id.button_semplice);		
			button_semplice.Click += new EventHandler(button_semplice_Click);
			
			Button button_report = FindViewById<Button>(Resource.Id.button_report);		
			button_report.Click += new EventHandler(button_report_Click);
			
			Button button_settings = FindViewById<Button>(Resource.Id.ButtonSettingsFile);
			button_settings.Click += new EventHandler(settings_button_Click);			
		}	
				
	    // **********************************************
		// **********************************************
		private void button_report_Click (object sender, EventArgs e)
		{			
		   ReportActivity activity = new ReportActivity();
		   Intent intent = new Intent(this, activity.Class);
		   this.StartActivity( intent );
		}
					
		// **********************************************
		// **********************************************
		private void button_semplice_Click( object sender, System.EventArgs e )
		{			
			QuickfaxTesto activity = new QuickfaxTesto();
			Intent intent = new Intent(this, activity.Class);
			this.StartActivity( intent );
		}					

		// **********************************************
		// **********************************************
		private void settings_button_Click(object sender, EventArgs e)
		{			
		    SettingsActivity activity = new SettingsActivity();
		    Intent intent = new Intent(this, activity.Class);
		    this.StartActivity(intent);
		}												
		
		// **********************************************
		// **********************************************
		private void bt_file_scelto_Click( object sender, System.EventArgs e )
		{						
			FileBrowserAndroid file_browser = new FileBrowserAndroid(  );		
			file_browser.OnFileChosen += new FileBrowserAndroid.FileChosenHandler( file_browser_OnFileChosen );
			
			Intent intent = new Intent(this, file_browser.Class);	
			// Request code 1 is passed, but OnActivityResult does not compare requestCode, so any
			// result coming back to this activity is treated as a chosen file.
			this.StartActivityForResult(intent, 1);
		}
		
		// **********************************************
		// **********************************************
		protected override void OnActivityResult( int requestCode, Result resultCode, Intent data )
		{
			base.OnActivityResult( requestCode, resultCode, data );
			// A cancelled browser (any result other than Ok) or a null intent leaves the button
			// label as it was; otherwise the path is read from the "file_scelto" extra.
			if( resultCode == Result.Ok && data != null )
			{
				file_browser_OnFileChosen( data.Extras.GetString("file_scelto"), true );
			}
		}
		
		// **********************************************
		// **********************************************
		private void file_browser_OnFileChosen( string path, bool chosen )
		{
			// With chosen false nothing changes; with true the button that started the selection
			// now shows the path, for example "/sdcard/doc.pdf", as its text.
			if( !chosen )
			{
				return;
			}

			Button button_file_scelto = FindViewById<Button>(Resource.Id.bt_file_scelto);
			button_file_scelto.Text = path;	
		}		
	}
}
