/*
 * Shows a fixed information screen. It picks one of three layouts by display height, fills four
 * text views with fixed web addresses, and closes itself when the options button is pressed.
 */
using System;


using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Content;


using Java.Net;
using Java.IO;


namespace Quickfax
{
		[Activity (Label = "AboutActivity")]			
		public class AboutActivity : Activity
		{
		public AboutActivity()
		{}

			protected override void OnCreate( Bundle bundle )
			{
				base.OnCreate( bundle );
		
				// The title bar has to be removed before SetContentView, because Android rejects
				// window feature requests once content is set.
				RequestWindowFeature( WindowFeatures.NoTitle );
				Display display = WindowManager.DefaultDisplay;
				int screenHeight = display.Height;
				
				
				// Heights at or above the larger threshold get the biggest layout. Heights from
				// the smaller threshold up to just below the larger one get the middle layout, and
				// anything smaller falls through to the 800 layout.
				if (screenHeight >= Constants.Get960Display ()) 
				{
					SetContentView (Resource.Layout.about_1220);
				}
				else if (screenHeight < Constants.Get960Display () && screenHeight >= Constants.Get640Display ()) 
				{
					SetContentView (Resource.Layout.about_960);
				}
				else
				{
					SetContentView (Resource.Layout.about_800);
				}
				
				
				TextView w1= FindViewById<TextView>(Resource.Id.textView4);
				w1.Text = "www.fax-service.example";
				TextView w2= FindViewById<TextView>(Resource.Id.textView5);
				w2.Text = "www.facebook.com/FaxService";
				TextView w3= FindViewById<TextView>(Resource.Id.textView6);
				w3.Text = "www.twitter.com/faxservice";
				TextView w4= FindViewById<TextView>(Resource.Id.textView7);
				w4.Text = "blog.fax-service.example";				
				
				Button button_opzioni = FindViewById<Button>(Resource.Id.BUTTON_OPTIONS);
				button_opzioni.Click += new EventHandler(button_opzioni_Click);
			}
			
			void button_opzioni_Click (object sender,EventArgs e)
			{
				// Finish returns to whichever activity started this one; nothing is saved.
				this.Finish ();
			}
		}
}
