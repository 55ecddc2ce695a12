/*
 * Shows the free account's usage limits and support contacts as fixed Italian text, then closes on
 * the options button. Like the other option screens, it chooses one of three layouts by display
 * height.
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
	[Activity (Label = "LimitiUtilizzoActivity")]			
		public class LimitiUtilizzoActivity : Activity
		{
		public LimitiUtilizzoActivity()
		{}

			protected override void OnCreate( Bundle bundle )
			{
				base.OnCreate( bundle );
				
				RequestWindowFeature( WindowFeatures.NoTitle );
				Display display = WindowManager.DefaultDisplay;
				int screenHeight = display.Height;
				
				
				// The thresholds come from Constants: at or above the larger one uses the 1220
				// layout, between the two uses the 960 layout, and below the smaller one uses the
				// 800 layout.
				if (screenHeight >= Constants.Get960Display ()) 
				{
					SetContentView (Resource.Layout.Limiti_utilizzo_1220);
				}
				else if (screenHeight < Constants.Get960Display () && screenHeight >= Constants.Get640Display ()) 
				{
					SetContentView (Resource.Layout.Limiti_utilizzo_960);
				}
				else
				{
					SetContentView (Resource.Layout.Limiti_utilizzo_800);
				}					

				// All four views are used without null checks, so each of the three layouts must
				// contain them.
				TextView titolo = FindViewById<TextView>(Resource.Id.titolo);
				TextView testo = FindViewById<TextView>(Resource.Id.testol);
				TextView titolocontatti = FindViewById<TextView>(Resource.Id.titolocontatti);
				TextView testocontatti = FindViewById<TextView>(Resource.Id.testocontatti);
			
				titolo.Text="Invia fax gratis in tutta Italia!";
				
				// Each += reads the current text back from the view and appends to it, so these
				// lines appear in the order written.
				testo.Text="Con Jalberen puoi inviare fax gratis a tutti i numeri fissi nazionali italiani e ai numeri verdi che iniziano con 800 e 803";
				testo.Text+=" I tuoi fax verranno spediti dal lunedì al venerdì tra le 8 e le 20, e il sabato dalle 8 alle 13 (esclusi i festivi).\n\n";
				testo.Text+="Se invii una email dopo le 20, il tuo fax sarà inviato la mattina seguente dalle 8 in poi.";
				testo.Text+="Un account gratuito ti permette di spedire un massimo di 100 fax al mese e 10 fax al giorno; i documenti allegati non devono superare i 700 K di dimensione e 5 pagine di lunghezza\n\n";
				
				titolocontatti.Text="Hai bisogno di aiuto?";
				// Built the same way: a heading line, then phone, fax and email lines, then a
				// closing hint.
				testocontatti.Text="Chiamaci o scrivici un'email se hai bisogno di assistenza:\n\n";
				testocontatti.Text+="Telefono: 000 000000\n";
				testocontatti.Text+="Fax: 000 0000000\n";
				testocontatti.Text+="email: info@fax-service.example\n";
				testocontatti.Text+="\nOppure visita il nostro sito web per maggiori informazioni";
				Button button_opzioni = FindViewById<Button>(Resource.Id.BUTTON_OPTIONS);
				button_opzioni.Click += new EventHandler(button_opzioni_Click);
			}
			
			void button_opzioni_Click (object sender,EventArgs e)
			{
				this.Finish ();
			}
			}
}
