/*
 * An activity for writing and sending a text fax. OnCreate picks a layout by screen height, wires
 * the buttons and sends the user to LoginPrincipale when no saved account loads. The send button
 * goes through CheckFaxData, which reloads the account, validates the three form fields, copies
 * them into the instance string fields and queues SendFaxPost on the thread pool. SendFaxPost
 * posts those fields to the server and hands every UI update back through RunOnUiThread. The
 * contacts button starts the phone picker with request code 666, and OnActivityResult writes the
 * cleaned number into the recipient field.
 */
using System;
using System.Net;
using System.IO;
using System.Text;
using System.Threading;


using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Webkit;
using Android.Net;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Runtime;
using Android.Provider;
using Android.Database;
using Android.Preferences;
using Android.Database.Sqlite;
using Android.Telephony;
using Android.Text;

namespace Quickfax
{
	/// <summary>
	/// SingleTask launch mode keeps one instance of this launcher activity in its task, so
	/// launching it again reuses that instance instead of stacking a new copy.
	/// </summary>
	[Activity (Label = "Quickfax", MainLauncher = true, Icon = "@drawable/quickfax_ico57px", LaunchMode = Android.Content.PM.LaunchMode.SingleTask)]			
	public class QuickfaxTesto : Activity
	{
		/// <summary>
		/// Set by CheckLoggato at startup and replaced by CheckFaxData on every send; SendFaxPost
		/// reads only the string fields copied from it.
		/// </summary>
		QuickfaxConfig quickfax_config = null;
		DateTime Scadenza_demo = new DateTime(2012,05,31);
		/// <summary>
		/// Holds the dialog returned by ProgressDialog.Show in CheckFaxData; StopProgressDialog
		/// dismisses it and resets it to null.
		/// </summary>
		ProgressDialog prog_dialog = null;
		/// <summary>
		/// Holds the most recent MessageBox built by CrossThreadMessage; each call replaces it.
		/// </summary>
		MessageBox msg_cross_thread = null;
		EditText FaxTO = null;
		EditText FaxOggetto = null;
		EditText FaxMessage = null;
		
		/// <summary>
		/// Shared between threads: CheckFaxData writes EMAIL, PASSWORD, USER, FAX, TITOLO, CORPO
		/// and MITTENTE on the UI thread before queueing SendFaxPost, which reads them on a worker
		/// thread. SendFaxPost overwrites DESTINATARIO with FAX, so its initial value is never
		/// posted.
		/// </summary>
		string EMAIL = "";
		string PASSWORD = "";
		string USER = "";
		string DESTINATARIO = "test";
		string MITTENTE = "";
		string FAX = "";
		/// <summary>
		/// INVIATO, menu, IS_IPHONE and LAYOUT1 go into the POST body without escaping, so they
		/// must stay URL-safe.
		/// </summary>
		string INVIATO = "N";
		string menu = "qfx";
		string TITOLO = "";
		string CORPO = "";
		/// <summary>
		/// Reset at the start of each SendFaxPost and set true only after the reply passes the -Err
		/// check; it decides which dialog follows.
		/// </summary>
		bool invio_riuscito = false;
		string IS_IPHONE = "1";
		string LAYOUT1 = "Informale.pdf";

		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			// Must come before SetContentView, because Android rejects window feature requests
			// once content has been added.
			RequestWindowFeature(WindowFeatures.NoTitle);
			
			Android.Views.Display display = WindowManager.DefaultDisplay;
			// The pixel height is compared with two thresholds from Constants: at or above the 960
			// threshold gives Main960, from the 640 threshold up to just below the 960 one gives
			// Main640, and anything lower gives Main.
			int height = display.Height;
			
			if (height >= Constants.Get960Display())
			{
				SetContentView (Resource.Layout.Main960);
			} else if ((height < Constants.Get960Display()) && (height >= Constants.Get640Display()))
			{
				SetContentView (Resource.Layout.Main640);
			} else
			{
				SetContentView (Resource.Layout.Main);				
			}

			// No FindViewById result is null-checked, so all three layouts must define these
			// button ids.
			Button bt_invia = FindViewById<Button>(Resource.Id.bt_invia);
           bt_invia.Click+= new EventHandler(bt_invia_Click);
           Button but_semplice = FindViewById<Button>(Resource.Id.but_semplice);
           but_semplice.Click+= new EventHandler(button_semplice_Click);
           Button button_contacts = FindViewById<Button>(Resource.Id.button_contacts);
           button_contacts.Click+= new EventHandler(bt_contacts_Click);
           Button but_report = FindViewById<Button>(Resource.Id.button_report);
           but_report.Click+= new EventHandler(button_report_Click);
           Button but_settings = FindViewById<Button>(Resource.Id.button_settings);
           but_settings.Click+= new EventHandler(button_settings_Click);
           
           // Kept as fields so that CheckFaxData can read the form and SvuotaCampi can clear it.
           FaxTO = FindViewById<EditText>(Resource.Id.textviewTO);
           FaxOggetto = FindViewById<EditText>(Resource.Id.edittextOggetto);
           FaxMessage = FindViewById<EditText>(Resource.Id.edittextMessaggio);
           
           // Runs after the views exist; on failure LoginPrincipale is started on top, while this
           // activity stays in the back stack.
           CheckLoggato();
		}

        /// <summary>
        /// Dialogs must be shown on the UI thread, so SendFaxPost reaches this through
        /// RunOnUiThread. When termina_activity is true, the OK handler MessageBoxFaxSpedito opens
        /// the report screen.
        /// </summary>
        private void CrossThreadMessage(string titolo, string testo, bool termina_activity)
        {
            msg_cross_thread = new MessageBox();
            if (termina_activity)
                msg_cross_thread.onOK += new MessageBox.OkPressedHandler(MessageBoxFaxSpedito);

            msg_cross_thread.ShowMessage(titolo,testo,this);
        }

        /// <summary>
        /// CheckLogin.Check assigns quickfax_config only on success, so after a failure the field
        /// keeps its earlier value, which is null on first start.
        /// </summary>
        private void CheckLoggato()
        {
            string errori = "";
            bool check = CheckLogin.Check(ref errori,ref quickfax_config,BaseContext);
            if (!check)
            {
                Intent i_2 = new Intent(this, typeof(LoginPrincipale));
                StartActivity(i_2);
            }
        }
		
		private void MessageBoxFineDemoOK()
        {
                Finish();
        }
        
        private void bt_contacts_Click(object sender, EventArgs e)
        {
                // Picks one phone entry from the contacts provider. The result comes back to
                // OnActivityResult under request code 666, so the two numbers must match.
                Intent i_rubrica = new Intent(Intent.ActionPick, ContactsContract.CommonDataKinds.Phone.ContentUri);
                StartActivityForResult(i_rubrica,666);
        }
        
        private void button_report_Click(object sender, EventArgs e)
        {
           try
           {
           	   	// ReportActivity loads its fax list by itself when it is created.
           	   	Intent i_1 = new Intent(this, typeof(ReportActivity));
                StartActivity(i_1);   

           }
           catch(Android.Util.AndroidException ex)
           {
           }
           catch(Exception ex)
           {
           }
        }
        
      
        private void button_semplice_Click(object sender, EventArgs e)
        {

        }
        
        /// <summary>
        /// All validation and the background send start from CheckFaxData.
        /// </summary>
        private void bt_invia_Click(object sender, EventArgs e)
        {
           CheckFaxData();
        }
        
        private void button_settings_Click(object sender, EventArgs e)
        {
            try
           	{
           	   	Intent i_1 = new Intent(this, typeof(SettingsActivity));
                StartActivity(i_1);                
           	}
           	catch(Android.Util.AndroidException ex)
           	{
           	}
           	catch(Exception ex)
           	{
           	}
        }
        
	    /// <summary>
	    /// Runs on a thread-pool thread queued by CheckFaxData. It builds a form-urlencoded body
	    /// from the instance fields and posts it. Any reply starting with -Err is thrown as an
	    /// exception, so the server's own text appears in the error dialog.
	    /// </summary>
	    private void SendFaxPost()
	    {
    	    invio_riuscito = false;
    	    try
	        {
    	        
				DESTINATARIO = FAX;
				// Percent-escaping user values keeps characters such as & or = from splitting
				// fields; for example, the subject A&B goes out as TITOLO=A%26B.
				string PostString = "EMAIL="+System.Uri.EscapeDataString(EMAIL);
				PostString = PostString + "&PASSWORD="+System.Uri.EscapeDataString(PASSWORD);
				PostString = PostString + "&USER="+System.Uri.EscapeDataString(USER);
				PostString = PostString + "&CORPO="+System.Uri.EscapeDataString(CORPO);
				PostString = PostString + "&FAX="+System.Uri.EscapeDataString(FAX);
				PostString = PostString + "&MITTENTE="+System.Uri.EscapeDataString(MITTENTE);
				PostString = PostString + "&TITOLO="+System.Uri.EscapeDataString(TITOLO);
				PostString = PostString + "&DESTINATARIO="+System.Uri.EscapeDataString(DESTINATARIO);
				PostString = PostString + "&IS_IPHONE="+IS_IPHONE;
				PostString = PostString + "&INVIATO="+INVIATO;
				PostString = PostString + "&menu="+menu;		
				PostString = PostString + "&LAYOUT1="+LAYOUT1;
				
				HttpWebRequest WebReq = (HttpWebRequest)WebRequest.Create(Constants.GetJalberenSendQuickfaxTextURL());
				WebReq.Method = "POST";
				// ContentLength comes from the encoded byte array written below. Because every
				// value is either escaped to ASCII or already ASCII, that length equals
				// PostString's character count.
				WebReq.ProtocolVersion = HttpVersion.Version10;
				Byte[] PostData = Encoding.UTF8.GetBytes(PostString);

				WebReq.ContentType = "application/x-www-form-urlencoded";
				WebReq.ContentLength = PostData.Length;
				
				// The body must be written and the stream closed before GetResponse, which sends
				// the request and blocks this worker thread until the server answers.
				Stream stream = WebReq.GetRequestStream();
				stream.Write(PostData, 0, PostData.Length);
				stream.Close();
				
				HttpWebResponse WebResp = (HttpWebResponse)WebReq.GetResponse();
				StreamReader sr = new StreamReader(WebResp.GetResponseStream());
				String XmlResult = sr.ReadToEnd();
				sr.Dispose();
				//Close the Response stream
				WebResp.Close();
				// The server reports failure inside the reply: text starting with -Err is
				// rethrown, and any other reply, including an empty one, counts as success.
				if (XmlResult.StartsWith("-Err"))
					throw new Exception(XmlResult);
				
				invio_riuscito = true;
		}
        catch (Android.Util.AndroidException ex)
	    {
            // Dismisses the progress dialog, then queues an error that appends the exception text
            // when there is any; a server rejection therefore reads "Errore spedizione - -Err…".
            StopProgressDialog();
            string err = "Errore spedizione";
            if(ex!=null && !string.IsNullOrEmpty(ex.Message))
            {
                err = err+" - "+ex.Message;
            }
            RunOnUiThread(()=>CrossThreadMessage("ERRORE", err, false));
	    }
	    catch (Exception ex)
	    {
            StopProgressDialog();
            string err = "Errore spedizione";
            if (ex != null && !string.IsNullOrEmpty(ex.Message))
            {
                err = err + " - " + ex.Message;
            }
            RunOnUiThread(()=>CrossThreadMessage("ERRORE", err, false));
	    }
	    
	    // On success the form is cleared and a message is shown whose OK opens ReportActivity. On
	    // failure the catch already showed the error, and this second StopProgressDialog call does
	    // nothing because the field is already null.
	    if (invio_riuscito)
        {
	        RunOnUiThread(()=>SvuotaCampi());
            StopProgressDialog();
            RunOnUiThread(()=>CrossThreadMessage("INVIO RIUSCITO","Il tuo fax e' stato inviato",true));
        }
        else
        {
            StopProgressDialog();
        }
	}

    /// <summary>
    /// Empties the three form fields after a successful send; it runs on the UI thread through
    /// RunOnUiThread.
    /// </summary>
    private void SvuotaCampi()
    {
        if(FaxTO != null)
        {
            FaxTO.Text = "";
        }
        if(FaxOggetto != null)
        {
            FaxOggetto.Text = "";
        }
        if (FaxMessage != null)
        {
            FaxMessage.Text = "";
        }
    }
	
	/// <summary>
	/// Reloads the account on every send, so changed settings apply without a restart. Every
	/// missing-field message is collected before deciding; for example, an empty recipient and an
	/// empty body give "SPECIFICA DESTINATARIO! SPECIFICA IL CORPO DEL FAX!".
	/// </summary>
	private void CheckFaxData()
	{
	    string errori = "";
	    string errori_config = "";
        
	    // The field is replaced even when Load then fails.
	    quickfax_config = new QuickfaxConfig();
        bool check_ok = quickfax_config.Load(ref errori_config,BaseContext);
        if (check_ok)
        {
                
            EMAIL = quickfax_config.email;
            PASSWORD = quickfax_config.password;
            USER = quickfax_config.user;
                
            if (!string.IsNullOrEmpty(FaxTO.Text))
            {
                // Only values that pass a check are copied. A field that fails keeps the previous
                // send's value, but the early return below stops it from being posted.
                FAX = FaxTO.Text; 
            }
            else
            {
                errori = "SPECIFICA DESTINATARIO!";
            }

            if (!string.IsNullOrEmpty(FaxOggetto.Text))
            {
                TITOLO = FaxOggetto.Text;
            }
            else
            {
                errori = errori+" SPECIFICA L'OGGETTO!";
            }
            
            if (!string.IsNullOrEmpty(FaxMessage.Text))
            {
                CORPO = FaxMessage.Text;
                // The configured signature is appended after a blank line; for example, the body
                // Ciao with signature S becomes "Ciao\n\nS".
                if (!string.IsNullOrEmpty(quickfax_config.firma))
                {
                    CORPO = CORPO+"\n\n"+quickfax_config.firma;
                }
            }
            else
            {
                errori = errori+" SPECIFICA IL CORPO DEL FAX!";
            }
    
            // When no sender fax number is configured, the sender falls back to the account user.
            if (!string.IsNullOrEmpty(quickfax_config.faxmittente))
            {
                MITTENTE = quickfax_config.faxmittente; 
            }
            else
            {
                MITTENTE = quickfax_config.user; 
            }
            
            // Any collected message blocks the send: a warning is shown and nothing is queued.
            if (!string.IsNullOrEmpty(errori))
            {
                MessageBox mMessageBoxErrore = new MessageBox();
                mMessageBoxErrore.ShowMessage("ATTENZIONE",errori,this);
                return;
            }

            // ProgressDialog.Show returns the dialog now on screen, and that return value becomes
            // the field that SendFaxPost later dismisses.
            prog_dialog = new ProgressDialog(this);
            prog_dialog.SetCancelable(true);
            prog_dialog = ProgressDialog.Show(this, "ATTENDERE", "Invio fax in corso...");
            // The network call runs off the UI thread. The lambda reads the instance fields when
            // it runs, not when it is queued.
            ThreadPool.QueueUserWorkItem(o => SendFaxPost());
        }
        else
        {
            MessageBox mMessageBoxErrore = new MessageBox();
            mMessageBoxErrore.ShowMessage("ATTENZIONE","IMPOSSIBILE CARICARE I DATI ACCOUNT!",this);
        }
	}

    /// <summary>
    /// Dismisses, disposes and clears the dialog. The null check makes repeated calls do nothing,
    /// and SendFaxPost calls this from its worker thread.
    /// </summary>
    private void StopProgressDialog()
    {
        if (prog_dialog != null)
        {
            prog_dialog.Dismiss();
            prog_dialog.Dispose();
            prog_dialog = null;
        }
    }
    
    /// <summary>
    /// The OK handler attached by CrossThreadMessage when termina_activity is true; it opens the
    /// list of sent faxes.
    /// </summary>
    private void MessageBoxFaxSpedito()
    {
        Intent i_report = new Intent(this, typeof(ReportActivity));
        StartActivity(i_report);
    }
    
    private void SendFaxTest()
    {

        if(quickfax_config!=null)
        {
            
            bool CampiOk = true;
            string EMAIL = quickfax_config.email;
            string PASSWORD = quickfax_config.password;
            string USER = quickfax_config.user;
            string DESTINATARIO = "test";
            string TITOLO = "";
            string CORPO = "";
            string MITTENTE = "";
            string FAX = "";
            string INVIATO = "N";
            string menu = "qfx";
            
            bool invioRiuscito = false;
            string IS_IPHONE = "1";
            
            EditText fax_to = FindViewById<EditText>(Resource.Id.textviewTO);
            if (!string.IsNullOrEmpty(fax_to.Text.ToString()))
            {
                FAX = fax_to.Text.ToString(); 
            }
            else
            {
                MessageBox mMessageBoxErrore = new MessageBox();
                mMessageBoxErrore.ShowMessage("WARNING","SPECIFICA DESTINATARIO!",this);
                CampiOk = false;
            }
            
            
            EditText edit_oggetto = FindViewById<EditText>(Resource.Id.edittextOggetto);
            if (!string.IsNullOrEmpty(edit_oggetto.Text.ToString()))
            {
                  TITOLO = edit_oggetto.Text.ToString();  
            }
            
            
            EditText edit_corpo = FindViewById<EditText>(Resource.Id.edittextMessaggio);
            if (!string.IsNullOrEmpty(edit_corpo.Text.ToString()))
            {
                CORPO = edit_corpo.Text.ToString();
            }
            else
            {
                MessageBox mMessageBoxErrore = new MessageBox();
                mMessageBoxErrore.ShowMessage("WARNING","SPECIFICA CORPO FAX!",this);
                CampiOk = false;
            }


            if (!string.IsNullOrEmpty(quickfax_config.faxmittente))
            {
                MITTENTE = quickfax_config.faxmittente;
            }
            
            if (CampiOk)
            {

	            try
	            {
	            	
	            DESTINATARIO = FAX;
				string PostString = "EMAIL="+System.Uri.EscapeDataString(EMAIL);
				PostString = PostString + "&PASSWORD="+System.Uri.EscapeDataString(PASSWORD);
				PostString = PostString + "&USER="+System.Uri.EscapeDataString(USER);
				PostString = PostString + "&CORPO="+System.Uri.EscapeDataString(CORPO);
				PostString = PostString + "&FAX="+System.Uri.EscapeDataString(FAX);
				PostString = PostString + "&MITTENTE="+System.Uri.EscapeDataString(MITTENTE);
				PostString = PostString + "&TITOLO="+System.Uri.EscapeDataString(TITOLO);
				PostString = PostString + "&DESTINATARIO="+System.Uri.EscapeDataString(DESTINATARIO);
				PostString = PostString + "&IS_IPHONE="+IS_IPHONE;
				PostString = PostString + "&INVIATO="+INVIATO;
				PostString = PostString + "&menu="+menu;		
				
	            HttpWebRequest WebReq = (HttpWebRequest)WebRequest.Create(Constants.GetJalberenSendQuickfaxTextURL()+"?"+PostString);
				WebReq.Method = "GET";

				HttpWebResponse WebResp = (HttpWebResponse)WebReq.GetResponse();
				StreamReader sr = new StreamReader(WebResp.GetResponseStream());
				String XmlResult = sr.ReadToEnd();
				sr.Dispose();
				//Close the Response stream
				WebResp.Close();
				if (XmlResult.StartsWith("-Err"))
					throw new Exception(XmlResult);
				
				invioRiuscito = true;
		    }
	        catch (Android.Util.AndroidException ex)
	        {
	            MessageBox mMessageBoxErrore = new MessageBox();
                mMessageBoxErrore.ShowMessage("ERRORE",ex.Message,this);
	        }
	        catch (Exception ex)
	        {
	            MessageBox mMessageBoxErrore = new MessageBox();
                mMessageBoxErrore.ShowMessage("ERRORE",ex.Message,this);
	        }
	        
	        if (invioRiuscito)
            {
                MessageBox mMessageBoxErrore = new MessageBox();
                mMessageBoxErrore.ShowMessage("OK!","INVIO RIUSCITO!",this);
                if(fax_to != null)
    	        {
    	        	fax_to.Text = "";
    	        }
    	        if(edit_oggetto != null)
    	        {
    	        	edit_oggetto.Text = "";
    	        }
    	        if (edit_corpo != null)
    	        {
    	        	edit_corpo.Text = "";
    	        }
    	        Finish();
                Intent i_report = new Intent(this, typeof(ReportActivity));
                StartActivity(i_report);
            }
            }
        }
        else
        {
            MessageBox mMessageBoxErrore = new MessageBox();
            mMessageBoxErrore.ShowMessage("WARNING","IMPOSSIBILE CARICARE PARAMETRI DI CONFIGURAZIONE!",this);
        }
    } 
    
    /// <summary>
    /// Returns true only for the ASCII characters '0' to '9'; unlike char.IsDigit, it rejects other
    /// Unicode digits.
    /// </summary>
    private bool isdigit(char cc)
    {
        bool is_it = true;
        
        switch(cc)
        {
            case '0':
            case '1':
            case '2':
            case '3':
            case '4':
            case '5':
            case '6':
            case '7':
            case '8':
            case '9':
                is_it = true;
                break;
            default:
                is_it = false;
                break; 
        }
        
        return is_it;
    }
    
    /// <summary>
    /// Cleans a picked contact number. It trims the text, removes every +39 and every parenthesis,
    /// then keeps only ASCII digits; for example, " +39 (02) 123-456 " becomes "02123456". Null or
    /// empty input is returned unchanged.
    /// </summary>
    private string PulisciNumero(string phone)
    {
        string phone_return = phone;
        if (!string.IsNullOrEmpty(phone))
        {
            phone_return = phone.Trim();
            phone_return = phone_return.Replace("+39","");
            phone_return = phone_return.Replace("(","");
            phone_return = phone_return.Replace(")","");
            if (!string.IsNullOrEmpty(phone_return))
            {
                string solo_cifre = "";
                for (int i = 0; i < phone_return.Length; i++)
                {
                    if (isdigit(phone_return[i]))
                    {
                       solo_cifre = solo_cifre+phone_return[i];
                    }
                }
                phone_return = solo_cifre;
            }
        }
        
        return phone_return;
    }
    
    /// <summary>
    /// Acts only on a confirmed contact pick (request 666). It queries the returned URI and reads
    /// data1, which holds the number for phone entries, from the first row, then writes the cleaned
    /// number into the recipient field. A cancelled pick or an empty cursor leaves the field as it
    /// was.
    /// </summary>
    protected override void OnActivityResult(int requestCode, Result resultCode, Intent data)
    {
        base.OnActivityResult(requestCode, resultCode, data);
        try
        {
            if(requestCode == 666)
            {
                if(resultCode == Result.Ok)
                {

                         // ManagedQuery ties the cursor to this activity's lifecycle, so the
                         // cursor is not closed here.
                         ICursor cursor = ManagedQuery(data.Data, null, null, null, null);
                         if (cursor != null && cursor.MoveToFirst())
                         {
                                 string phone_number = cursor.GetString(cursor.GetColumnIndex("data1"));
                                    if(!string.IsNullOrEmpty(phone_number))
                                    {
                                           phone_number = PulisciNumero(phone_number);
                                           EditText fax_to = FindViewById<EditText>(Resource.Id.textviewTO);
                                           if (fax_to != null)
                                                 fax_to.Text = phone_number;
                                    }
                         }
                }
            }
        }
	    catch (Android.Util.AndroidException ex)
	    {
	    }
	    catch (Exception ex)
	    {
	    }
    } 
	}
}
