/*
 * Logs an account in. The login button validates email and password locally, shows a progress
 * dialog and runs the HTTP check on a thread-pool thread. The worker sends the credentials to a
 * report URL and treats a reply starting with "-Err" as a rejection; otherwise it parses the reply
 * with FaxReportClass and saves the account through QuickfaxConfig. Every outcome is reported by
 * running CrossThreadMessage on the UI thread, and only the success message closes the activity
 * when its OK is pressed.
 */
using System;
using System.Linq;

using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Net;
using System.Net;
using System.Threading;
using Android.Content;

using System.IO;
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
using Org.Apache.Http.Conn.Scheme;





namespace Quickfax
{
	[Activity (Label = "LoginPrincipale")]			
		public class LoginPrincipale : Activity
		{
		public LoginPrincipale()
		{}
		
		/// <summary>
		/// Shared between threads: it is created by the login click on the UI thread and closed by
		/// the worker through StopProgressDialog.
		/// </summary>
		private ProgressDialog prog_dialog=null;		
		private EditText edit_password=null;
		private EditText edit_email=null;
		
		/// <summary>
		/// Replaced on each CrossThreadMessage call, so only the most recent message box is
		/// referenced.
		/// </summary>
		private MessageBox msg_cross_thread =null;
		private QuickfaxConfig quickfax_config=null;
		
		public event LoginAvvenutoHandler OnLoginAvvenuto;
		public delegate void LoginAvvenutoHandler(object sender, EventArgs e);
			protected override void OnCreate( Bundle bundle )
			{
				base.OnCreate( bundle );

				RequestWindowFeature( WindowFeatures.NoTitle );
				Display display = WindowManager.DefaultDisplay;
				int screenHeight = display.Height;
				
				
				if (screenHeight >= Constants.Get960Display ()) 
				{
					SetContentView (Resource.Layout.login_principale_1220);
				}
				else if (screenHeight < Constants.Get960Display () && screenHeight >= Constants.Get640Display ()) 
				{
					SetContentView (Resource.Layout.login_principale_960);
				}
				else
				{
					SetContentView (Resource.Layout.login_principale_800);
				}				
				
				
				Button button_accedi = FindViewById<Button>(Resource.Id.BUTTON_LOGIN);
				button_accedi.Click += new EventHandler(button_login_Click);
				
			}
			
			
		/// <summary>
		/// Checks run in this order and stop at the first failure: empty email, empty password,
		/// email shorter than 4 characters, password shorter than 3. For example, "a@b" fails the
		/// email length check, while the password "abc" passes.
		/// </summary>
		void button_login_Click (object sender,EventArgs e)
		{
			//facciamo verifiche in locale
			
			
		
			
			edit_password=FindViewById<EditText> (Resource.Id.ACCOUNTPASSWORD);
			edit_email 	 =FindViewById<EditText> (Resource.Id.ACCOUNTEMAIL);
			
			if(string.IsNullOrEmpty(edit_email.Text))	
			{
				MessageBox msg2 = new MessageBox();
				msg2.ShowMessage("ERRORE", "Specificare email",this);
				return;
			}
			if(string.IsNullOrEmpty(edit_password.Text))
			{
				MessageBox msg2 = new MessageBox();
				msg2.ShowMessage("ERRORE", "Specificare password",this);
				return;
			}
			
			
			if(edit_email.Text.Length<4)
			{
				MessageBox msg2 = new MessageBox();
				msg2.ShowMessage("ERRORE", "Indirizzo email non valido",this);
				return;
			}
			
			if(edit_password.Text.Length<3)
			{
				MessageBox msg2 = new MessageBox();
				msg2.ShowMessage("ERRORE", "Password deve essere superire a 3 caratteri",this);
				return;				
			}
						
			
			
			prog_dialog = new ProgressDialog(this);
			prog_dialog.SetCancelable(true);
			prog_dialog = ProgressDialog.Show(this, "ATTENDERE", "Verifica account in corso...");
			
			// The network call runs off the UI thread. This handler returns at once, and the
			// worker reports back through RunOnUiThread.
			ThreadPool.QueueUserWorkItem( o=>  EffettuaLoginHttp () );
			
		}
		
		/// <summary>
		/// Runs on the UI thread. With termina_activity true, pressing OK finishes the activity;
		/// otherwise the dialog only closes and the user can retry.
		/// </summary>
		private void CrossThreadMessage(string titolo, string testo,bool termina_activity)
		{
			
			this.msg_cross_thread = new MessageBox();
			if(termina_activity==true)
			{
				
				msg_cross_thread.onOK+= new MessageBox.OkPressedHandler (OKMessaggioAccountAttivo);
				
			}
			
			msg_cross_thread.ShowMessage(titolo, testo,this);
			
		}
		
		/// <summary>
		/// trycatch marks any failure, either a server "-Err" reply or an exception, and it blocks
		/// the save. accessorete is cleared only by exceptions.
		/// </summary>
		private void EffettuaLoginHttp()
		{
			bool accessorete=true;
			
			bool trycatch=false;
			FaxReportClass frepclass=null;
			string errori="";
			
			
			

			try
			{
				
				// Both values are percent-encoded, so characters such as & or + in the password
				// cannot split or change the query.
				string posted=  "EMAIL=" + System.Uri.EscapeDataString(edit_email.Text);
				posted+=	"&PASSWORD=" + System.Uri.EscapeDataString(edit_password.Text);
			
			
					
				
		HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Constants.GetJalberenReportURL()+"?" + posted);
		
		HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
        StreamReader sr = new StreamReader(resp.GetResponseStream());
        string results = sr.ReadToEnd();
  
   			// "Err 01" gets a fixed wrong-credentials message; any other error reply is shown to
   			// the user exactly as received.
   			if( results.StartsWith("-Err") ) 
				{	
					if( results.Contains("Err 01")) 
					{
						this.StopProgressDialog();	
						
						this.RunOnUiThread(() => CrossThreadMessage("ERRORE","Username o password errate! Verifica di esserti prima registrato sul sito www.fax-service.example",false ));					
					} 
					else 
					{
						this.StopProgressDialog();						
						this.RunOnUiThread(() => CrossThreadMessage("ERRORE",results,false ));							
					}
					
					trycatch=true;
				}					
				else//account validato sul server, adesso lo memorizziamo in locale
				{
					frepclass = new FaxReportClass ();
					// ParseXML's return value is not checked. Unless it throws, the save below
					// runs with whatever fields it filled, and errori may carry its text into
					// Save.
					frepclass.ParseXML (results, ref errori);
					
				}
				
			sr.Close();
        	resp.Close(); 
			}
			catch(Android.Util.AndroidException aex)
			{
				accessorete = false;
				trycatch=true;
				this.StopProgressDialog();						
				if(aex!=null)
				{
					string err_msg="";
					if(string.IsNullOrEmpty(aex.Message)==false)
					{
						err_msg=aex.Message;
					}			
					
					this.RunOnUiThread(() => CrossThreadMessage("ERRORE","Eccezione: "+ err_msg,false ));						
				}
				
			}
			catch(System.Exception ex)
			{
				accessorete = false;
				trycatch=true;
				this.StopProgressDialog();						
				if(ex!=null)
				{
					string err_msg="";
					if(string.IsNullOrEmpty(ex.Message)==false)
					{
						err_msg=ex.Message;
					}			
					
					this.RunOnUiThread(() => CrossThreadMessage("ERRORE","Eccezione: "+ err_msg,false ));						
				}
				
			}
			
			// trycatch is false here only after the success branch, so frepclass is set. An empty
			// userID is still saved, and later Load calls will then return false because user is
			// empty.
			if(trycatch==false)
			{
				// A fresh object rather than a loaded one, so Save also writes the default
				// signature ("") and recent count ("10") over any stored values.
				quickfax_config = new QuickfaxConfig ();
				quickfax_config.email=edit_email.Text;
				quickfax_config.password=edit_password.Text;
				quickfax_config.user="";				
				
				if(frepclass!=null)
				{
					quickfax_config.user=frepclass.userID;
					quickfax_config.language=frepclass.language;
					quickfax_config.accountType=frepclass.accountType;
					quickfax_config.version=frepclass.version;
					
					// The sender fax field starts out as the server's user ID.
					quickfax_config.faxmittente=frepclass.userID;
				}
				if(quickfax_config.Save(ref errori,BaseContext))//salviamo in locale account
				{
				
				this.StopProgressDialog();						
				this.RunOnUiThread(() => CrossThreadMessage("","Grazie! I dati inseriti sono corretti ed il tuo account e' stato attivato",true ));
				}
				else
				{
					this.StopProgressDialog();						
					this.RunOnUiThread(() => CrossThreadMessage("ERRORE",errori,false ));						
				}
			}
			else if(accessorete==false)
			{
				this.RunOnUiThread(() => CrossThreadMessage("ERRORE","Errore nella connessione al server, riprovare piu' tardi",false ));						
			}
			
		}
		
		/// <summary>
		/// Dismissing, disposing and nulling the field make repeat calls do nothing. Every path
		/// calls this before queuing its message.
		/// </summary>
		private void StopProgressDialog()
		{
			if(prog_dialog!=null)
			{
					prog_dialog.Dismiss();
 	      		prog_dialog.Dispose();
 					prog_dialog=null;	
			}			
			
		}

			/// <summary>
			/// Attached only to the success message, so the activity closes once the user confirms
			/// activation.
			/// </summary>
			private void OKMessaggioAccountAttivo()
			{
				this.Finish ();
			}
			private void OKCannotSaveConfig()
			{
				
			}
			private void OKDatiErrati()
			{
				
			}				
		}
}
