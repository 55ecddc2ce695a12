/*
 * Shows one fax's delivery receipt in a WebView. OnCreate takes faxid and nome_file from the
 * intent extras, picks a layout by screen height and shows a progress dialog, then runs
 * LeggiRicevuta. LeggiRicevuta loads the saved account, gives the dialog to WebClientRicevuta and
 * loads a receipt address built from the account type, fax id and user.
 */
using System;
using System.Text;
using System.Threading;

using Android.App;
using Android.Content;
using Android.Net;
using Android.Graphics;
using Android.OS;
using Android.Telephony;
using Android.Util;
using Android.Provider;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Webkit;

namespace Quickfax
{
    [Activity (Label = "Quickfax ricevuta")]		
	public class ShowRicevutaActivity : Activity
	{
    
		ProgressDialog prog_dialog = null;
		WebView fax_ricevuta = null; 
		string faxid = "";
		string fax_filename = "";

		protected override void OnCreate (Bundle bundle)
		{
		
                        // Without extras, both values stay empty strings.
                        Bundle intent_extra = this.Intent.Extras;
                        if (intent_extra != null)
                        {
                            faxid = intent_extra.GetString("faxid");
                            fax_filename = intent_extra.GetString("nome_file");
                        }


			base.OnCreate (bundle);
			RequestWindowFeature(WindowFeatures.NoTitle);
			
			Android.Views.Display display = WindowManager.DefaultDisplay;
			int height = display.Height;
			
			if (height >= Constants.Get960Display())
			{
				SetContentView (Resource.Layout.ShowRicevuta960);		
			} else if ((height < Constants.Get960Display()) && (height >= Constants.Get640Display()))
			{
				SetContentView (Resource.Layout.ShowRicevuta640);		
			} else
			{
				SetContentView (Resource.Layout.ShowRicevuta);
			}
			
			Button button_recenti = FindViewById<Button>(Resource.Id.button_recenti);
           	button_recenti.Click+= new EventHandler(button_recenti_Click);

			prog_dialog = new ProgressDialog(this);
            prog_dialog.SetCancelable(true);
            prog_dialog = ProgressDialog.Show(this, "ATTENDERE", "Caricamento ricevuta in corso...");
            // This already runs on the UI thread, so RunOnUiThread executes LeggiRicevuta at once,
            // before OnCreate returns.
            RunOnUiThread(() => LeggiRicevuta());
		}
		
		private void LeggiRicevuta()
		{
           	QuickfaxConfig quickfax_config = new QuickfaxConfig();
           	string errori = "";
           	quickfax_config.Load(ref errori,BaseContext);
           	
		    WebClientRicevuta my_web_client = new WebClientRicevuta();
		    my_web_client.SetProgress(prog_dialog);
		    fax_ricevuta = FindViewById<WebView>(Resource.Id.textView_ricevuta);
			fax_ricevuta.SetWebViewClient(my_web_client);
			
			if (fax_ricevuta!=null)
			{
			    fax_ricevuta.Settings.JavaScriptEnabled = true;
			    string guest = "";
			    // Only an accountType exactly equal to GRATIS sends G=1; any other value sends
			    // G=0.
			    if (quickfax_config.accountType == "GRATIS")
			    {
                          guest = "G=1";
			    }
			    else
			    {
			    	  guest = "G=0";
			    }
			    // The document name is R plus the fax id plus .pdf; for example, fax id 123 gives
			    // DOC=R123.pdf. The full address passes through Constants.GetServerURL.
			    string path_ricevuta = Constants.GetServerURL("http://ap.jalberen.example/ricevuta-pdf2.php?"+guest+"&DOC=R"+faxid+".pdf&PIN="+quickfax_config.user+"&ANDROID=1");
			    fax_ricevuta.LoadUrl(path_ricevuta);
			}
		}
		
		/// <summary>
		/// Finishing returns to the previous activity in the back stack.
		/// </summary>
		private void button_recenti_Click(object sender, EventArgs e)
        {
                Finish();
        }
	}
}
