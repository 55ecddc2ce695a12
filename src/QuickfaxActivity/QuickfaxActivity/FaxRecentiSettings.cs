/*
 * Lets the user choose how many recent faxes to show. It fills a list with fixed choices, and on a
 * tap writes the chosen number into the stored configuration through QuickfaxConfig, then closes.
 * The picked value is also kept in a field reachable through SetFaxRecenti and GetFaxRecenti, but
 * that field is not read from the configuration when the screen opens.
 */
using System;
using System.Collections.Generic;
using System.Linq;


using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Android.Content;


using Java.Net;
using Java.IO;

using Android.Util;

namespace Quickfax
{
	[Activity (Label = "FaxRecentiSettings")]			
		public class FaxRecentiSettings : Activity
		{
			
			/// <summary>
			/// Starts at "5" regardless of the stored setting, whose own default in QuickfaxConfig
			/// is "10".
			/// </summary>
			private string num_fax_recenti="5";
			private ListView Lista_recenti=null;
			
			public FaxRecentiSettings()
			{}

			protected override void OnCreate( Bundle bundle )
			{
				base.OnCreate( bundle );
				RequestWindowFeature( WindowFeatures.NoTitle );
				Display display = WindowManager.DefaultDisplay;
				int screenHeight = display.Height;
				
				
				if (screenHeight >= Constants.Get960Display ()) 
				{
					SetContentView (Resource.Layout.faxrecenti_1220);
				}
				else if (screenHeight < Constants.Get960Display () && screenHeight >= Constants.Get640Display ()) 
				{
					SetContentView (Resource.Layout.faxrecenti_960);
				}
				else
				{
					SetContentView (Resource.Layout.faxrecenti_800);
				}
				
				// Each lookup here is null-checked, so a layout without the button or the list
				// still opens.
				Button button_opzioni = FindViewById<Button>(Resource.Id.BUTTON_OPTIONS);
				if(button_opzioni!=null)
				{
					button_opzioni.Click += new EventHandler(button_opzioni_Click);
				}
				
				Lista_recenti= FindViewById<ListView>(Resource.Id.lista_recenti);

				
				if(Lista_recenti!=null)
				{
					IList<IDictionary<String,Object>> lista = new JavaList<IDictionary<String,Object>>();
					

					Lista_recenti.ItemClick+=new EventHandler<AdapterView.ItemClickEventArgs> (Lista_ItemClick);
				
					try
					{
						JavaDictionary< string, Object > dizionario=null;
					
						// Runs for count 1 to 4, producing the four choices 5, 10, 15 and 20. Each
						// row keeps its display text under "testo" and the bare number under "Num"
						// for the click handler.
						for(int count=1;count<5;count++)
						{
							dizionario = new JavaDictionary< string, Object >();
						
							
							
							dizionario.Add("testo", "Mostra "+Convert.ToString (count*5) +" fax recenti");
							dizionario.Add("Num", (count*5).ToString());
							
							
							lista.Add(dizionario);
							
						}

						
						
						// Only "testo" is bound to a view in the row layout; "Num" stays in the
						// map and is read back on click.
						string[] from = new string[]{"testo"};
						int[] to = new int[]{Resource.Id.txtNumfax};
						SimpleAdapter simpleAdapter = new SimpleAdapter(this, lista, Resource.Layout.faxrecentirow, from, to);
						Lista_recenti.Adapter=simpleAdapter;
					
					}
					catch(AndroidException aex)
					{
						string p=aex.Message;
						if(aex.InnerException!=null)
						{
							p= p+ " - "+ aex.InnerException.Message;
						}
					}
					catch(Exception ex)
					{
						string p=ex.Message;
						if(ex.InnerException!=null)
						{
							p= p+ " - "+ ex.InnerException.Message;
						}

					}
				}
			}
						
			void button_opzioni_Click (object sender,EventArgs e)
			{
				this.Finish ();
			}
			
			public void SetFaxRecenti(string nfax)
			{
				this.num_fax_recenti=nfax;
			}
			
			public string GetFaxRecenti()
			{
				return num_fax_recenti;
			}

			void Lista_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
			{
				if(Lista_recenti!=null) 
				{
					
					try
					{		

							
						IDictionary<string,Object> m=null;
						Android.Views.View cell=e.View;
						
						
						// This is an exact type comparison. A row whose root view is a subclass of
						// RelativeLayout, or any other type, is skipped and nothing is saved.
						if(cell.GetType ()==typeof (RelativeLayout))
						{
							
							m = (IDictionary<String,Object>) Lista_recenti.GetItemAtPosition(e.Position);
				
							// For the third row (position 2) this yields "15".
							num_fax_recenti = (String)m["Num"];
							
							MessageBox messaggio = new MessageBox();
							messaggio.ShowMessage ("",num_fax_recenti,BaseContext );		
			
	
							
							// Load comes first because Save writes every field, and saving a fresh
							// object would reset the signature and credentials to their defaults.
							// Load's result is ignored, so the save happens even when no account
							// is stored.
							QuickfaxConfig qc= new QuickfaxConfig ();
							string errori="";
							
							qc.Load(ref errori,BaseContext);
							qc.max_fax_recenti=this.num_fax_recenti;
							qc.Save(ref errori,BaseContext);

							
						}
						
					}
					catch(Exception mex)
					{

					}
				}
				
				// Runs whether or not the tap was handled, so any tap closes the screen.
				Finish ();
			}			
		}
}
