/*
 * Edits the signature text kept in the stored configuration. On open it loads QuickfaxConfig and
 * shows its signature. The done button loads again, replaces the signature with the edited text
 * and saves all fields.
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
	[Activity (Label = "FirmaActivity")]			
		public class FirmaActivity : Activity
		{
		public FirmaActivity()
		{}

			protected override void OnCreate( Bundle bundle )
			{
				base.OnCreate( bundle );
				RequestWindowFeature( WindowFeatures.NoTitle );
				
				Display display = WindowManager.DefaultDisplay;
				int screenHeight = display.Height;
				
				
				if (screenHeight >= Constants.Get960Display ()) 
				{
					SetContentView (Resource.Layout.firma_1220);
				}
				else if (screenHeight < Constants.Get960Display () && screenHeight >= Constants.Get640Display ()) 
				{
					SetContentView (Resource.Layout.firma_960);
				}
				else
				{
					SetContentView (Resource.Layout.firma_800);
				}				

				
				Button button_opzioni = FindViewById<Button>(Resource.Id.BUTTON_OPTIONS);
				button_opzioni.Click += new EventHandler(button_opzioni_Click);
				Button button_fine = FindViewById<Button>(Resource.Id.BUTTON_FATTO);
				button_fine.Click += new EventHandler(button_fine_Click);
				
				
				try
				{		
				
					QuickfaxConfig qc= new QuickfaxConfig ();
					string errori="";
					// Load returns false when no user or password is stored. In that case the
					// field stays empty even if a signature was saved.
					if(qc.Load(ref errori,BaseContext))
					{
						EditText testofirma = FindViewById<EditText>(Resource.Id.TESTOFIRMA);
						
						if(testofirma!=null)
						{
							testofirma.Text=qc.firma;
						}
					}
				}
				catch(Exception mex)
				{

				}
			}
			
			void button_opzioni_Click (object sender,EventArgs e)
			{
				this.Finish ();
			}
			
			void button_fine_Click (object sender,EventArgs e)
			{
				try
				{
					QuickfaxConfig qc= new QuickfaxConfig ();
					string errori="";
					// Reloaded here rather than reused from OnCreate, so that every other stored
					// field is written back unchanged by Save.
					qc.Load(ref errori,BaseContext);							
					
					EditText testofirma = FindViewById<EditText>(Resource.Id.TESTOFIRMA);
					
					if(testofirma!=null)
					{
						qc.firma=testofirma.Text;
					}
					
					
					qc.Save(ref errori,BaseContext);			
					
					// Finish sits inside the try block. If loading or saving throws, the exception
					// is swallowed and the screen stays open.
					this.Finish ();
				}
				catch(Exception mex)
				{
					
				}
			}			
		}
}
