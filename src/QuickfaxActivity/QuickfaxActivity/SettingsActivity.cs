/*
 * Main options menu: it picks a layout by display height and wires eight buttons. Most buttons
 * open another screen through an Intent. The recent-fax and report buttons finish this menu first,
 * so Back does not return to it, while account, signature, limits and about keep it on the back
 * stack. The simple-mode button just closes the menu, and the settings button has no action.
 */
using System;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Net;
using Android.Content;

using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;



using Java.Net;
using Java.IO;
using Java.Lang;
using Org.Apache.Http;
using Org.Apache.Http.Client.Entity;
using Org.Apache.Http.Client.Methods;
using Org.Apache.Http.Impl.Client;
using Org.Apache.Http.Params;
using Org.Apache.Http.Protocol;
using Org.Apache.Http.Conn.Ssl;
using Org.Apache.Http.Cookie;
using Org.Apache.Http.Cookie.Params;
using Org.Apache.Http.Auth;
using Org.Apache.Http.Conn;
using Org.Apache.Http.Message;
using Org.Apache.Http.Conn.Params;
using Org.Apache.Http.Conn.Scheme;



 

namespace Quickfax
{
		[Activity (Label = "SettingsActivity")]			
		public class SettingsActivity : Activity
		{
		public SettingsActivity()
		{}

			protected override void OnCreate( Bundle bundle )
			{
				base.OnCreate( bundle );
		
				RequestWindowFeature( WindowFeatures.NoTitle );
				Display display = WindowManager.DefaultDisplay;
				int screenHeight = display.Height;
				
				
				// Same height thresholds as the other screens, choosing between the 1220, 960 and
				// 800 layouts.
				if (screenHeight >= Constants.Get960Display ()) 
				{
					SetContentView (Resource.Layout.settings_1220);
				}
				else if (screenHeight < Constants.Get960Display () && screenHeight >= Constants.Get640Display ()) 
				{
					SetContentView (Resource.Layout.settings_960);
				}
				else
				{
					SetContentView (Resource.Layout.settings_800);
				}
				
				
				// Each lookup is used without a null check, so every height-specific layout must
				// define all eight buttons.
				Button button_semplice = FindViewById<Button>(Resource.Id.button_semplice);
				button_semplice.Click += new EventHandler(button_semplice_Click);
				Button button_report = FindViewById<Button>(Resource.Id.button_report);
				button_report.Click += new EventHandler(button_report_Click);
				Button button_settings = FindViewById<Button>(Resource.Id.button_settings);
				button_settings.Click += new EventHandler(button_settings_Click);
				
				Button button_account = FindViewById<Button>(Resource.Id.button_account);
				button_account.Click += new EventHandler(button_account_Click);

				Button button_firmat = FindViewById<Button>(Resource.Id.button_firmat);
				button_firmat.Click += new EventHandler(button_firmat_Click);
				Button button_fax_recenti = FindViewById<Button>(Resource.Id.button_fax_recenti);
				button_fax_recenti.Click += new EventHandler(button_fax_recenti_Click);
				Button button_limiti_utilizzo = FindViewById<Button>(Resource.Id.button_limiti_utilizzo);
				button_limiti_utilizzo.Click += new EventHandler(button_limiti_utilizzo_Click);
			
				Button button_about = FindViewById<Button>(Resource.Id.button_about);
				button_about.Click += new EventHandler(button_about_Click);
				

			}
			
			void button_fax_recenti_Click (object sender,EventArgs e)
			{
				// Finish only marks the activity for closing. The method continues, so the new
				// activity still starts, and the menu is no longer on the back stack afterwards.
				this.Finish ();
				
				// The instance exists only to supply its Java class for the Intent; Android
				// creates the activity that actually runs.
				FaxRecentiSettings faxrecentisettings = new FaxRecentiSettings ();
				Intent intent = new Intent (this, faxrecentisettings.Class);
				StartActivity (intent);
			}
			
			void button_account_Click (object sender,EventArgs e)
			{
				// Same pattern, but this menu stays open underneath, so Back returns to it.
				LoginActivity accountActivity = new LoginActivity ();
				Intent intent = new Intent (this, accountActivity.Class);
				StartActivity (intent);
			}	
			void button_firmat_Click (object sender,EventArgs e)
			{
				FirmaActivity activity = new FirmaActivity ();
				Intent intent = new Intent (this, activity.Class);
				StartActivity (intent);
			}	
			
			void button_limiti_utilizzo_Click (object sender,EventArgs e)
			{
				LimitiUtilizzoActivity activity = new LimitiUtilizzoActivity ();
				Intent intent = new Intent (this, activity.Class);
				StartActivity (intent);
			}	
			
			
			void button_about_Click (object sender,EventArgs e)
			{
				AboutActivity activity = new AboutActivity ();
				Intent intent = new Intent (this, activity.Class);
				StartActivity (intent);
			}				
			

			void button_report_Click (object sender,EventArgs e)
			{
				// As with recent faxes, the menu closes before the report screen opens.
				this.Finish ();
				
				ReportActivity reportActivity = new ReportActivity ();
				Intent intent = new Intent (this, reportActivity.Class);
				StartActivity (intent);
			}				
			
			/// <summary>
			/// Closing returns to whatever activity started the menu.
			/// </summary>
			void button_semplice_Click (object sender,EventArgs e)
			{
				this.Finish ();
			}
			
			/// <summary>
			/// Has no body, so pressing this button leaves the menu as it is.
			/// </summary>
			void button_settings_Click (object sender,EventArgs e)
			{
				
			}
			

			
		}
}
