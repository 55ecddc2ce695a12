/*
 * Collects an email, a password and a sender fax number, checks them against a remote server and
 * stores the outcome in QuickfaxConfig. OnCreate picks a layout by display height and fills the
 * fields from the saved configuration. The login button checks the input, shows a progress dialog
 * and runs EffettuaLoginHttp on a thread-pool thread. That method sends the credentials as query
 * parameters. It treats a body starting with "-Err" as a rejection and otherwise parses the body
 * as XML before saving a new configuration. Every message from the worker reaches the screen
 * through RunOnUiThread and CrossThreadMessage.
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

using Java.IO;
using Java.Lang;
using System.Net;
using System.Threading;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Quickfax
{
	[Activity (Label = "Quickfax Login")]			
	public class LoginActivity : Activity
	{
		public delegate void LoginAvvenutoHandler( object sender, EventArgs e );
		public event LoginAvvenutoHandler OnLoginAvvenuto;
		
		public string Email = "";
		public string Password = "";
		public bool Attivo = false;
		
		/// <summary>
		/// Set by button_login_Click and cleared by StopProgressDialog, which the worker thread
		/// calls before each outcome message.
		/// </summary>
		private ProgressDialog prog_dialog = null;
		private EditText edit_password = null;
		private EditText edit_email = null;
		private EditText edit_faxmittente = null;
		
		/// <summary>
		/// Holds the most recent dialog from CrossThreadMessage; each call replaces it.
		/// </summary>
		private MessageBox msg_cross_thread = null;
		
		/// <summary>
		/// Loaded in CompilaCampiSeDatiEsistono, replaced with a fresh instance after a successful
		/// server check, and read by button_opzioni_Click and OKMessaggioAccountAttivo.
		/// </summary>
		QuickfaxConfig quickfax_config = null;
				
		// *************************************************
		// *************************************************
		protected override void OnCreate (Bundle bundle)
		{			
			base.OnCreate (bundle);
			RequestWindowFeature(Android.Views.WindowFeatures.NoTitle);
						
			Android.Views.Display display = WindowManager.DefaultDisplay;
			int height = display.Height;
			
			// Height is in pixels. A height at or above the 960 threshold uses login960, one from
			// the 640 threshold up to just below 960 uses login640, and anything lower falls to
			// login480.
			if( height >= Constants.Get960Display() )
			{
				SetContentView (Resource.Layout.login960);				
			}
			else if( height < Constants.Get960Display() && height >= Constants.Get640Display() )
			{				
				SetContentView (Resource.Layout.login640);			
			}
			else
			{							
				SetContentView (Resource.Layout.login480);
			}			
						
			Button button_login = FindViewById<Button>(Resource.Id.button_login);			
			button_login.Click += new EventHandler (button_login_Click);			
			
			Button button_semplice = FindViewById<Button>(Resource.Id.button_semplice);		
			button_semplice.Click += new EventHandler(button_semplice_Click);
			
			Button button_report = FindViewById<Button>(Resource.Id.button_report);		
			button_report.Click += new EventHandler(button_report_Click);
			
			Button button_settings = FindViewById<Button>(Resource.Id.button_settings);		
			button_settings.Click += new EventHandler(button_settings_Click);			

			Button button_opzioni = FindViewById<Button>(Resource.Id.button_opzioni);	
			button_opzioni.Click += new EventHandler(button_opzioni_Click);
			
			Button button_logout = FindViewById<Button>(Resource.Id.button_logout);	
			button_logout.Click += new EventHandler(button_logout_Click);
			
			// Runs last because it looks up the EditText views, which exist only after
			// SetContentView.
			CompilaCampiSeDatiEsistono();
		}
					
		// ******************************************************
		// ******************************************************
		private void button_logout_Click( object sender, System.EventArgs e )
		{
			// Stored data is cleared first. Each field is then looked up and blanked only if the
			// current layout contains it, so a missing view does not throw.
			QuickfaxConfig.ClearData( this.BaseContext );
			
			edit_password = FindViewById<EditText>(Resource.Id.password);		
			if( edit_password != null )
			{									
				edit_password.Text = "";
			}
			
			edit_email = FindViewById<EditText>(Resource.Id.email);		
			if( edit_email != null )
			{									
				edit_email.Text = "";
			}
			
			edit_faxmittente = FindViewById<EditText>(Resource.Id.faxmittente);		
			if( edit_faxmittente != null )
			{									
				edit_faxmittente.Text = "";
			}			
		}
		// ******************************************************
		// ******************************************************
		private void button_opzioni_Click( object sender, System.EventArgs e )
		{
			if( quickfax_config != null )
			{
				// The sender fax number is saved only for non-GRATIS accounts and only when the
				// field is not empty. The activity finishes in every case, including when no
				// configuration was loaded.
				if( quickfax_config.accountType != "GRATIS" )
				{										
					if( !string.IsNullOrEmpty( edit_faxmittente.Text ) )				
					{										
						string error = "";
						
						quickfax_config.faxmittente = edit_faxmittente.Text;
						quickfax_config.Save( ref error, this.BaseContext );		
					}			
				}
			}
			
			Finish ();			
		}		
					
		// *************************************************
		// *************************************************
		private void CompilaCampiSeDatiEsistono()
		{
			string error = "";
			
			quickfax_config = new QuickfaxConfig();
			// Load reports problems through the error string and fills whatever fields it can; the
			// checks below only test for empty values.
			quickfax_config.Load( ref error, this.BaseContext );
			
			if( !string.IsNullOrEmpty( quickfax_config.password ) )
			{
				edit_password = FindViewById<EditText>(Resource.Id.password);		
				edit_password.Text = quickfax_config.password;
			}						
			
			if( !string.IsNullOrEmpty( quickfax_config.email ) )
			{
				edit_email = FindViewById<EditText>(Resource.Id.email);			
				edit_email.Text = quickfax_config.email;
			}
			
			// Always looked up here, so later handlers such as button_opzioni_Click can read the
			// field without looking it up again.
			edit_faxmittente = FindViewById<EditText>(Resource.Id.faxmittente);
			
			// GRATIS accounts cannot edit the field and always see their user ID. Other accounts
			// see their saved sender fax, or the user ID when none is saved.
			if( quickfax_config.accountType == "GRATIS" )
			{
				edit_faxmittente.Enabled = false;		
				edit_faxmittente.Text = quickfax_config.user;					
			}
			else
			{
				edit_faxmittente.Enabled = true;		
				
				if( !string.IsNullOrEmpty( quickfax_config.faxmittente ) )
				{ edit_faxmittente.Text = quickfax_config.faxmittente; }
				else
				{ edit_faxmittente.Text = quickfax_config.user; }
			}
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
		private void button_settings_Click(object sender, EventArgs e)
		{			
		    SettingsActivity activity = new SettingsActivity();
		    Intent intent = new Intent(this, activity.Class);
		    this.StartActivity(intent);
		}
		
		// **********************************************
		// **********************************************
		private void CrossThreadMessage( string titolo, string testo, bool termina_activity )
		{
			// A new MessageBox is built on every call. Because it creates a dialog, worker-thread
			// callers reach it through RunOnUiThread.
			msg_cross_thread = new MessageBox();												
			
			// The flag only attaches OKMessaggioAccountAttivo to OK, so the fax field is refreshed
			// after the user dismisses the message; the activity keeps running.
			if( termina_activity )
			{ msg_cross_thread.onOK += new MessageBox.OkPressedHandler(OKMessaggioAccountAttivo); }
			
			msg_cross_thread.ShowMessage( titolo, testo, this );			
		}
		
		// ***********************************************
	    // ***********************************************
		private void button_login_Click( object sender, System.EventArgs e )
		{
			edit_password = FindViewById<EditText>(Resource.Id.password);		
			edit_email = FindViewById<EditText>(Resource.Id.email);	
			edit_faxmittente = FindViewById<EditText>(Resource.Id.faxmittente);
			
			// Checks run in order and the first failure shows a message and stops. An email of
			// "abc" (3 characters) fails the length check, while a password of "abc" passes, since
			// only lengths below 3 are rejected.
			if( string.IsNullOrEmpty( edit_email.Text ) )
			{
				MessageBox msg = new MessageBox();						
				msg.ShowMessage( "ERRORE", "Specificare email", this );				
				return;
			}
			
			if( string.IsNullOrEmpty( edit_password.Text ) )
			{
				MessageBox msg = new MessageBox();						
				msg.ShowMessage( "ERRORE", "Specificare password", this );				
				return;
			}			
			
			if( edit_email.Text.Length < 4 )
			{
				MessageBox msg = new MessageBox();						
				msg.ShowMessage( "ERRORE", "Indirizzo email non valido", this );				
				return;
			}
			
			if( edit_password.Text.Length < 3 )
			{
				MessageBox msg = new MessageBox();						
				msg.ShowMessage( "ERRORE", "Password deve essere superire a 3 caratteri", this );				
				return;
			}
				
			prog_dialog = new ProgressDialog(this);
			prog_dialog.SetCancelable(true);
			// The shown dialog is stored so StopProgressDialog can dismiss it from any outcome
			// path.
			prog_dialog = ProgressDialog.Show(this, "ATTENDERE", "Verifica account in corso...");
						
			// The network call runs off the UI thread, so everything it does to the screen
			// afterwards must go through RunOnUiThread.
			ThreadPool.QueueUserWorkItem( o => EffettuaLoginHttp() ); // Asynchronous.			
		}				
				
		//************************************************************************************
		//************************************************************************************
		private void EffettuaLoginHttp()
		{									
			// res becomes true when the server answers with an error body and http_error when an
			// exception is caught. A configuration is built and saved only when both stay false.
			bool http_error = false;
			bool res = false;					
			
		    FaxReportClass fax_report = null;
			string errori = "";
			
			try
			{								
				// Escaping keeps characters such as & or = in the credentials from splitting the
				// query; a password "a&b" is sent as "a%26b".
				string parametri = "EMAIL=" + Uri.EscapeDataString( edit_email.Text ); 
				parametri = parametri + "&PASSWORD=" + Uri.EscapeDataString( edit_password.Text );			
				
				HttpWebRequest http_request = (HttpWebRequest)HttpWebRequest.Create( Constants.GetJalberenReportURL() + "?" + parametri );
				HttpWebResponse http_response = (HttpWebResponse)http_request.GetResponse();
				
				StreamReader sr = new StreamReader( http_response.GetResponseStream() );		
				string content = sr.ReadToEnd();
				
				if( content.StartsWith("-Err") )
				{			
					// "Err 01" gets a fixed wrong-credentials message; any other error body is
					// shown to the user verbatim.
					if( content.Contains( "Err 01" ) )
					{
						StopProgressDialog();
						
						RunOnUiThread
						(
							() =>	
							{
								CrossThreadMessage( "ERRORE", "Username o password errate! Verifica di esserti prima registrato sul sito www.jalberen.com", false  );							
							}
						); 		
					}
					else
					{
						StopProgressDialog();
						
						RunOnUiThread
						(
							() =>	
							{
								CrossThreadMessage( "ERRORE", content, false );								
							}
						); 						
					}
										
					res = true;
				}
				else
				{
					// Any parse errors are written into errori, the same string that Save later
					// uses for its own errors.
					fax_report = new FaxReportClass();
					fax_report.ParseXML( content, ref errori );							
				}
				
				sr.Dispose();
				http_response.Close();				
			}
			catch( AndroidException ex )
			{
				// Java-side exceptions are caught first and handled the same way as any other
				// exception below.
				http_error = true;								
				StopProgressDialog();
				
				if( ex != null )
				{
					// The message falls back to an empty string, so the dialog then reads just
					// "Eccezione: ".
					string err_msg = "";
					
					if( !string.IsNullOrEmpty( ex.Message ) ) { err_msg = ex.Message; }
					
					RunOnUiThread
					(
						() =>												
						{
							CrossThreadMessage( "ERRORE","Eccezione: " + err_msg, false );
						}
					); 	
				}
			}
			catch( System.Exception ex )
			{
				// Because http_error is set, the user first sees the exception text and then the
				// generic connection message shown further down.
				http_error = true;				
				StopProgressDialog();
				
				if( ex != null )
				{
					string err_msg = "";
					
					if( !string.IsNullOrEmpty( ex.Message ) ) { err_msg = ex.Message; }
					
					RunOnUiThread
					(
						() =>												
						{
							CrossThreadMessage( "ERRORE","Eccezione: " + err_msg, false );
						}
					); 												
				}
			}			
			
			if( !res && !http_error )
			{
				// A fresh configuration replaces the loaded one. If no report was parsed, user
				// stays empty and language, account type and version are left at their defaults.
				quickfax_config = new QuickfaxConfig();
				
				quickfax_config.email = edit_email.Text;
				quickfax_config.password = edit_password.Text;
				quickfax_config.user = "";
				
				if( fax_report != null )				
				{
					quickfax_config.user = fax_report.userID;
					quickfax_config.language = fax_report.language;					
					quickfax_config.accountType = fax_report.accountType;
					
					// For GRATIS accounts the sender fax is forced to the user ID, matching the
					// disabled field shown by CompilaCampiSeDatiEsistono.
					if( quickfax_config.accountType == "GRATIS" )
					{						
						quickfax_config.faxmittente = fax_report.userID;
					}
					
					quickfax_config.version = fax_report.version;
				}					
				
				// A successful save shows the confirmation, whose OK handler refreshes the fax
				// field. A failed save shows the error text collected in errori.
				if( quickfax_config.Save( ref errori, this.BaseContext ) )
				{					
					StopProgressDialog();	
				
					RunOnUiThread
					(
						() =>												
						{
							CrossThreadMessage( "", "Grazie! I dati inseriti sono corretti ed il tuo account e' stato attivato",true );
						}
					); 												
				}
				else
				{
					StopProgressDialog();
					
					RunOnUiThread
					(
						() =>												
						{
							CrossThreadMessage( "ERRORE", errori, false );
						}
					); 			
				}
			}		
			else if( http_error )
			{
				RunOnUiThread
				(
					() =>												
					{
						CrossThreadMessage( "ERRORE", "Errore nella connessione al server, riprovare piu' tardi", false );
					}
				); 								
			}
		}
					
		// *******************************************
		// *******************************************
		private void StopProgressDialog()
		{
			// The null check and the reset make repeat calls harmless, since several paths may
			// reach this method.
			if( prog_dialog != null )
			{
				prog_dialog.Dismiss();
				prog_dialog.Dispose();
				prog_dialog = null;
			}			
		}
		
		// ***************************************************
		// ***************************************************
		private void OKMessaggioAccountAttivo()
		{
			// Repeats the sender fax logic of CompilaCampiSeDatiEsistono, using the configuration
			// that was just saved.
			if( quickfax_config == null )
			{
				return;
			}
			
			if( quickfax_config.accountType == "GRATIS" )
			{
				edit_faxmittente.Enabled = false;		
				edit_faxmittente.Text = quickfax_config.user;					
			}
			else
			{
				edit_faxmittente.Enabled = true;		
				
				if( !string.IsNullOrEmpty( quickfax_config.faxmittente ) )
				{ edit_faxmittente.Text = quickfax_config.faxmittente; }
				else
				{ edit_faxmittente.Text = quickfax_config.user; }
			}			
		}		
		
		// ***************************************************
		// ***************************************************
		private void OKCannotSaveConfig()
		{			
		}
		
		// ***************************************************
		// ***************************************************
		private void OKDatiErrati()
		{			
		}		
	}
}
