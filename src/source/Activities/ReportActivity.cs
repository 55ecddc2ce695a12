/*
 * An activity that lists recently sent faxes. After picking a layout, CheckLoggato either opens
 * LoginPrincipale or shows a progress dialog and queues RetrieveReportHTTP on the thread pool.
 * RetrieveReportHTTP fetches the report with the saved credentials, parses it with FaxReportClass,
 * saves account details from it into QuickfaxConfig and binds the rows to the ListView. Tapping a
 * row whose state is S or E opens ShowRicevutaActivity for that fax. ReportItemClass holds one
 * report entry as string fields.
 */
using System;
using System.Net;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;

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

namespace Quickfax
{
        [Activity (Label = "Quickfax Report", MainLauncher = false, Icon = "@drawable/quickfax_ico57px")]		
	public class ReportActivity : Activity
	{
            /// <summary>
            /// Filled by CheckLogin.Check; RetrieveReportHTTP reads the credentials from it and
            /// writes account fields back into it.
            /// </summary>
            QuickfaxConfig quickfax_config = null;
            ListView ListFax = null;
            ProgressDialog prog_dialog = null;
            MessageBox msg_cross_thread = null;
            
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			RequestWindowFeature(WindowFeatures.NoTitle);
			
			Android.Views.Display display = WindowManager.DefaultDisplay;
			int height = display.Height;
			
			if (height >= Constants.Get960Display())
			{
				SetContentView (Resource.Layout.Report960);
			} else if ((height < Constants.Get960Display()) && (height >= Constants.Get640Display()))
			{
				SetContentView (Resource.Layout.Report640);
			} else
			{
				SetContentView (Resource.Layout.Report);				
			}
			
			Button but_semplice = FindViewById<Button>(Resource.Id.but_semplice);
           		but_semplice.Click+= new EventHandler(button_semplice_Click);
           	
           		Button button_report = FindViewById<Button>(Resource.Id.button_report);
           		button_report.Click+= new EventHandler(button_report_Click);
           	
           		Button but_settings = FindViewById<Button>(Resource.Id.button_settings);
           		but_settings.Click+= new EventHandler(button_settings_Click);
			
           		// RetrieveReportHTTP later sets this list's adapter and item click handler.
           		ListFax = FindViewById<ListView>(Resource.Id.listview_fax); 

           		CheckLoggato();
		}
		
            /// <summary>
            /// Returns whether a saved account loaded. On success it shows a progress dialog and
            /// queues the fetch, so every call, at startup or from the report button, starts a
            /// fresh download.
            /// </summary>
            private bool CheckLoggato()
            {
                bool result = false;
                string errori = "";
                result = CheckLogin.Check(ref errori,ref quickfax_config,BaseContext);
                if (!result)
                {
                    Intent i_2 = new Intent(this, typeof(LoginPrincipale));
                    StartActivity(i_2);
                }
                else
                {
                    prog_dialog = new ProgressDialog(this);
                    prog_dialog.SetCancelable(true);
                    prog_dialog = ProgressDialog.Show(this, "ATTENDERE", "Aggiornamento lista fax in corso...");
                    ThreadPool.QueueUserWorkItem(o => RetrieveReportHTTP());
                }
                
                return result;
            }
            
            private void button_report_Click(object sender, EventArgs e)
            {
                CheckLoggato();
            }
            
            /// <summary>
            /// The row's dictionary is read only when the tapped view is a RelativeLayout;
            /// otherwise the values stay empty and the state test fails. Each entry must hold
            /// string values under url, faxid and stato, and only states S and E with a non-empty
            /// url open the receipt.
            /// </summary>
            private void ListFax_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
            {
                IDictionary<string, object> result_report = null;

                string fax_url = "";
                string fax_faxid = "";
                string fax_stato = "";
                
                if (e.View.GetType() == typeof(RelativeLayout))
                {
                        result_report = (IDictionary<string, object>)ListFax.GetItemAtPosition(e.Position);
                        fax_url = (string)result_report["url"];
                        fax_faxid = (string)result_report["faxid"];
                        fax_stato = (string)result_report["stato"];
                }

                if ((fax_stato == "S") || (fax_stato == "E"))
                {
                    if (!string.IsNullOrEmpty(fax_url))
                    {
                        Intent i_ricevuta = new Intent(this, typeof(ShowRicevutaActivity));
                        Bundle b_ricevuta = new Bundle();
                        b_ricevuta.PutString("faxid", fax_faxid);
                        b_ricevuta.PutString("nome_file", fax_url);
                        i_ricevuta.PutExtras(b_ricevuta);
                        StartActivity(i_ricevuta);
                    }
                }
            }
            
            /// <summary>
            /// When termina_activity is true, the OK button closes this activity through
            /// MessageImpossibileConnettersiOK; every call in this class passes false.
            /// </summary>
            private void CrossThreadMessage(string titolo, string testo, bool termina_activity)
            {
                msg_cross_thread = new MessageBox();
                if (termina_activity)
                    msg_cross_thread.onOK += new MessageBox.OkPressedHandler(MessageImpossibileConnettersiOK);

                msg_cross_thread.ShowMessage(titolo,testo,this);
            }
		
		private void button_semplice_Click(object sender, EventArgs e)
        {
                Finish();
        }
        
        /// <summary>
        /// Finishing first means that leaving settings returns to the previous activity rather than
        /// to this one.
        /// </summary>
        private void button_settings_Click(object sender, EventArgs e)
        {
		Finish();
           	   	Intent i_1 = new Intent(this, typeof(SettingsActivity));
                StartActivity(i_1);                
        }
        
        /// <summary>
        /// Runs on a thread-pool thread. It sends the escaped EMAIL and PASSWORD as GET query
        /// parameters and reads the whole reply. A reply starting with -Err shows Err1, an
        /// exception shows Err3, and an empty reply shows nothing. Every path ends at the final
        /// StopProgressDialog, which does nothing if an earlier branch already dismissed the
        /// dialog.
        /// </summary>
        private void RetrieveReportHTTP()
	    {
                if(quickfax_config!=null)
                {
                        string EMAIL = quickfax_config.email;
                        string PASSWORD = quickfax_config.password;
                        try
                        {
                            string PostString = "EMAIL="+System.Uri.EscapeDataString(EMAIL);
                            PostString = PostString + "&PASSWORD="+System.Uri.EscapeDataString(PASSWORD);
		                    
		                    HttpWebRequest WebReq = (HttpWebRequest)WebRequest.Create(Constants.GetJalberenReportURL()+"?"+PostString);
		                    HttpWebResponse WebResp = (HttpWebResponse)WebReq.GetResponse();
		                    StreamReader sr = new StreamReader(WebResp.GetResponseStream());
		                    String XmlResult = sr.ReadToEnd();
		                    sr.Dispose();
		                    //Close the Response stream
		                    WebResp.Close();
		                    
		                    if (!string.IsNullOrEmpty(XmlResult))
		                    {
		                        if(XmlResult.StartsWith("-Err")==true)
		                        {
		                            StopProgressDialog();
		                            RunOnUiThread(()=>CrossThreadMessage("ERRORE", "Impossibile caricare la lista fax dal server jalberen.example. Err1",false));
		                        }
		                        else
		                        {
                                        string errori = "";

                                        FaxReportClass report = new FaxReportClass();
                                        // ParseXML reports problems through errori, which is not
                                        // read here; the null test on Report_item chooses between
                                        // the empty-list message and saving the account details.
                                        report.ParseXML(XmlResult, ref errori);
                                        
                                        if (report.Report_item==null)
                                        {
                                            StopProgressDialog();
                                            RunOnUiThread(()=>CrossThreadMessage("", "La tua lista fax inviati e' vuota",false));
                                        }
                                        else
                                        {
                                            try
                                            { 
                                                // ShowRicevutaActivity later reads the saved
                                                // accountType and user to build the receipt address.
                                                quickfax_config.accountType = report.accountType;
                                                quickfax_config.user = report.userID;
                                                quickfax_config.version = report.version;
                                                quickfax_config.language = report.language;
                                                quickfax_config.Save(ref errori,BaseContext);
                                            }
                                            catch (Android.Util.AndroidException ex)
                                            {
                                            }
                                            catch (Exception ex)
                                            {
                                            }
                                        }
                                        
                                        // Runs even after the empty-list message, and the number
                                        // of entries is capped by the max_fax_recenti setting. A
                                        // null list leaves the current adapter as it is.
                                        IList<IDictionary<string, object>> lista_fax = report.BuildList(Convert.ToInt32(quickfax_config.max_fax_recenti));

                                        if (lista_fax != null)
                                        {
                                            SimpleAdapter fax_adapter;
                                            // SimpleAdapter maps each key from GetStringFormat to
                                            // the view id at the same position in GetIDFormat
                                            // inside Report_row, so the two arrays must line up.
                                            fax_adapter = new SimpleAdapter(this, lista_fax, Resource.Layout.Report_row, report.GetStringFormat(), report.GetIDFormat());
                                            // Setting the adapter touches the view, so it is
                                            // posted to the UI thread.
                                            RunOnUiThread(()=>ListFax.Adapter = fax_adapter);
                                            if(ListFax != null)
                                            {
                                            	// Removing the handler before adding it keeps one
                                            	// subscription when the list is refreshed more than
                                            	// once.
                                            	ListFax.ItemClick -= new EventHandler<AdapterView.ItemClickEventArgs>(ListFax_ItemClick);
                                            	ListFax.ItemClick += new EventHandler<AdapterView.ItemClickEventArgs>(ListFax_ItemClick);
                                            }
                                        }
		                    }
		                }
		            }
		            catch (Android.Util.AndroidException ex)
		            {
                            StopProgressDialog();
                            RunOnUiThread(()=>CrossThreadMessage("ERRORE", "Impossibile caricare la lista fax dal server jalberen.example. Err3",false));
		            }
		            catch (Exception ex)
		            {
                            StopProgressDialog();
                            RunOnUiThread(()=>CrossThreadMessage("ERRORE", "Impossibile caricare la lista fax dal server jalberen.example. Err3",false));
		            }
                }
                StopProgressDialog();    
        }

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
        /// Closes this activity; CrossThreadMessage attaches it only when termina_activity is true.
        /// </summary>
        private void MessageImpossibileConnettersiOK()
        {
                Finish();
        }
	}
	
	/// <summary>
	/// Each field starts as an empty string.
	/// </summary>
	public class ReportItemClass
    {
        public string faxid = "";
        public string faxto = "";
        public string stato = "";
        public string codice = "";
        public string data = "";
        public string ora = "";
        public string pages = "";
        public string allegato = "";
        public string url = "";
        public string descrizione = "";


        public ReportItemClass()
        {
        }
    }
}
