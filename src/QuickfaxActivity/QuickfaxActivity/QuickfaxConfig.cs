/*
 * Holds the account and preference values as public string fields and keeps them in the private
 * SharedPreferences file "quickfax". Save writes every field in one commit, and Load reads them
 * all back and reports whether credentials are present. Because Save overwrites every key, callers
 * that change one field load first.
 */
using System;
using System.Text;
 
using Android.Util;

using Android.Content;



 
namespace Quickfax
{
	public class QuickfaxConfig
	{
		public string version="";
		public string language="";
		
		public string email="";
		public string password="";
		public string user="";
		public string faxmittente="";
		public string firma="";
		/// <summary>
		/// This is the initial value only for a new object; Load replaces it with "" when the key
		/// was never saved.
		/// </summary>
		public string max_fax_recenti="10";
		public string accountType="";
			
		public QuickfaxConfig()					
		{

		}
		
		/// <summary>
		/// Removes every key in the file; any exception is swallowed.
		/// </summary>
		public static void ClearData(Context cc)
		{
			try
			{
			ISharedPreferences sp = cc.GetSharedPreferences("quickfax", FileCreationMode.Private);
			ISharedPreferencesEditor spe = sp.Edit ();
	
			spe.Clear ();
			spe.Commit ();
			}
			catch(Exception mex)
			{
				
			}
		}
	
		public bool 	Save(ref string errori,Context cc)
		{
			bool esito=true;
			
			try
			{
				ISharedPreferences sp = cc.GetSharedPreferences("quickfax", FileCreationMode.Private);
				ISharedPreferencesEditor spe = sp.Edit();
			
				spe.PutString("version",this.version);
				
				spe.PutString("language",this.language);
				spe.PutString("email",this.email);
				spe.PutString("password",this.password);
				spe.PutString("user",this.user);
				spe.PutString("faxmittente",this.faxmittente);
				spe.PutString("firma",this.firma);
				spe.PutString("max_fax_recenti",this.max_fax_recenti);
				spe.PutString("accountType",this.accountType);
				
				// Commit writes synchronously. Only an exception makes Save return false.
				spe.Commit();
				esito=true;
			}
			catch(System.Exception mex)
			{
				esito=false;
		        if(string.IsNullOrEmpty (mex.Message)==false)	
				{
					errori=mex.Message;
				}
			}
			
			
			return esito;
		}
		
		public bool 	Load(ref string errori,Context cc)
		{
			bool esito=true;
			
			
			try
			{
		
				ISharedPreferences sp = cc.GetSharedPreferences("quickfax",FileCreationMode.Private);
				
				this.version=sp.GetString("version","");
				this.language=sp.GetString("language","");
				this.email=sp.GetString("email","");
				
				
				this.accountType=sp.GetString("accountType","");
				
				// A stored empty value and a missing key both become "GRATIS".
				if(string.IsNullOrEmpty (this.accountType))
					this.accountType="GRATIS";
				this.password=sp.GetString("password","");
				this.user=sp.GetString("user","");
				this.faxmittente=sp.GetString("faxmittente","");
				this.firma=sp.GetString("firma","");
				this.max_fax_recenti=sp.GetString("max_fax_recenti","");
				
				
				esito=true;

				// The fields are still filled when this returns false. False only means user or
				// password is empty, or that an exception was thrown. For example, a stored user
				// "" with password "x" returns false with all fields loaded.
				if(string.IsNullOrEmpty (this.user)==true ||  string.IsNullOrEmpty (this.password)==true)
				{
					esito=false;
				}				
			}
			catch(System.Exception mex)
			{
				esito=false;
		        // errori is left unchanged when the exception has no message.
		        if(string.IsNullOrEmpty(mex.Message)==false)	
				{
					errori=mex.Message;
				}
			}
			
			
			return esito;
		}
		
	}
}
