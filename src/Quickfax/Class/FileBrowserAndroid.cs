using System;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using System.Collections.Generic;
using System.IO;				// per Path

using Android.Util;
using Android.Database;
using Android.Provider;

using Android.Webkit;

namespace Quickfax
{
	/// <summary>
	/// Lets the user browse directories and files relative to the process's current directory,
	/// starting from "./". The pick is returned both through OnFileChosen and through the activity
	/// result extra "file_scelto".
	/// </summary>
	[Activity (Label = "Browse file")]
	public class FileBrowserAndroid : Activity
	{
		// Declaro delegato per String del file scelto
		public delegate void FileChosenHandler(String path,Boolean chosen);	// da pathFile e se Scelto
		public event FileChosenHandler OnFileChosen;
		
		private ListView		Lista_file			= null;     // Lista file manu evento
		
		private String			current_dir="";
		private String			root_dir="./";
		private String			selected_file="";
		
		// Metodi di setup
		
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			SetContentView(Resource.Layout.FileBrowserAndroid);
			
			// I vari bottoni
			Lista_file			= FindViewById<ListView>(Resource.Id.Lista_file);
			Lista_file.ItemClick+=new EventHandler<AdapterView.ItemClickEventArgs>(Lista_file_ItemClick);
			Button sel_file = FindViewById<Button>(Resource.Id.button_select_file);
			sel_file.Click+=new EventHandler(button_select_file_Click);
			Button close_filebrowser = FindViewById<Button>(Resource.Id.button_close_filebrowser);
			close_filebrowser.Click+=new EventHandler(button_close_filebrowser_Click);
			
			// "./" is the root marker. CreaListaDir shows no ".." row for it, and the ".."
			// handling compares against this exact string.
			current_dir=root_dir;
			CreaListaDir(root_dir);			// visualizzo l'elenco dei dirs e file in root
		}
		
		// Delegati
		private void button_select_file_Click(object sender, EventArgs e)
		{
	        // The event fires before the result is set. selected_file holds what the last file
	        // click stored, or "" if none.
	        if (OnFileChosen!=null)
	        {
	          OnFileChosen(selected_file,true);
	        }
			RitornaFileScelto();
			
			Finish();
		}
		
		/// <summary>
		/// Nothing is set with SetResult here, so the caller receives the default Canceled result
		/// and a null path from the event.
		/// </summary>
		private void button_close_filebrowser_Click(object sender, EventArgs e)
		{
			// Chiudo Activity
			Finish();
			
			if (OnFileChosen!=null)
	        {
	          OnFileChosen(null,false);
	        }
		}
		
		// il file scelto torna a chi ha aperto il browser
		private void RitornaFileScelto()
		{
			Bundle b_file = new Bundle();
			// The caller must read the extra under this same key.
			b_file.PutString("file_scelto", selected_file);
			Intent risultato = new Intent();
			risultato.PutExtras(b_file);
			SetResult(Result.Ok, risultato);
		}
		
		public String GetSelectedFile()
		{
			return selected_file;
		}
		
		// Inizializzo Activity
		
	    private string GetParentDir(string cur_dir)
		{
			// Drops the last path segment: "./a/b" gives "./a", and "./a" gives "." which is
			// turned back into the root "./". A path with no '/' gives "".
			string ritorna=cur_dir;
			
			string[] lista_dir=cur_dir.Split('/');  // conto quante subdir ci sono
			if (lista_dir!=null)
			{
				ritorna="";	// e mi ricostruisco il cur_dir senza ultimo dir
				for (int i=0;i<(lista_dir.Length-1);i++)
				{
					ritorna+=lista_dir[i];	// ricostruisco la path fino al contenimento diretto del dir corrente
					if (i<(lista_dir.Length-2))
						ritorna+="/";		// ocio a mettere / finale inutile
				}

				if (ritorna==".")
				 ritorna="./";
			}
			
			return ritorna;
		}
		
		// ho selezionato un file/dir nella lista della direcotyr
		private void Lista_file_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
		{
			try
			{
			
				String filename="";
				bool isDirectory=false;

				IDictionary<string,object> my_dictionary=null;
				
				// Only rows inflated as LinearLayout are handled; a click on any other view type
				// does nothing.
				if (e.View.GetType()==typeof(LinearLayout))
				{
				  my_dictionary=(IDictionary<string,Object>)Lista_file.GetItemAtPosition(e.Position);
				  filename=(string)my_dictionary["FileName"];
				  // Names are stored without the "./" prefix, so Directory.Exists resolves them
				  // against the process's current directory.
				  if (filename=="./" || filename==".." || Directory.Exists(filename))
					isDirectory=true;
				}

				if (my_dictionary!=null)
				{
					if (isDirectory)	// se ho cliccato su dir
					{
						// ".." at root is ignored, since no ".." row is listed there.
						if ((filename==".." && current_dir=="./")) 	// possibile childFocus 
						{
                            // non faccio nulla
						}
						else
  						if (filename=="..")						// torno a dir upper
						{
				  			current_dir = GetParentDir(current_dir);	// mi trovo un eventuale parent
				  			CreaListaDir(current_dir);
						}
						else
						{	// esistono sottodir
			    			// With current "./a", the entry "./a/b" was stored as "a/b", so the
			    			// new directory is "./a/b".
			    			current_dir="./"+filename;					// il nome ha gia' la path da root
						  
			    			CreaListaDir(current_dir);					// ricostruisco elenco dir e file
						}
					}
					else
					{
						selected_file=filename;
						
	
	                	if (OnFileChosen!=null)
	                	{
	          				OnFileChosen(selected_file,true);
	        			}	
						RitornaFileScelto();

						Finish();
					}
				}
			}
			catch (Exception)
			{
			}
		}
		
		// crea la lista in funzione del root dir corrente
		private void CreaListaDir(string root_dir)
		{
			IList<IDictionary<string, object>> elenco_dir_file=new System.Collections.Generic.List<IDictionary<string, object>>();
			
			IDictionary<string, object> my_dictionary=null;
			
			if (root_dir!="./")	// se non sono in root
			{
				my_dictionary=new System.Collections.Generic.Dictionary<string, object>();
				my_dictionary.Add("FileName","..");
				my_dictionary.Add("Icona_file",Resource.Drawable.Icon);
				elenco_dir_file.Add(my_dictionary);
				// aggiungo ..
			}
				
		  // Enumeration errors such as denied access are swallowed, and the list shows whatever
		  // was gathered, at least the ".." row outside root.
		  try
		  {
			DirectoryInfo di = new DirectoryInfo(root_dir);
			if (di.Exists)
			{
			  var dirs = System.IO.Directory.EnumerateDirectories(root_dir);
			  var list_dir = new List<string>(dirs);
			  if (list_dir!=null)
			  {
				for (int i=0;i<list_dir.Count;i++)
				{
			        // Directory rows get no "Icona_file" entry; only ".." and file rows carry the
			        // icon.
			        my_dictionary=new System.Collections.Generic.Dictionary<string, object>();
					// Replace strips every "./" in the path, not just the leading one, so a name
					// containing "./" is altered.
					list_dir[i]=list_dir[i].Replace("./","");
					my_dictionary.Add("FileName",list_dir[i]);
					elenco_dir_file.Add(my_dictionary);
				}
			  }
					
			  var files = System.IO.Directory.EnumerateFiles(root_dir);
			  var list_file = new List<string>(files);
			  if (list_file!=null)
			  {
				for (int i=0;i<list_file.Count;i++)
				{
					list_file[i]=list_file[i].Replace("./","");
			        my_dictionary=new System.Collections.Generic.Dictionary<string, object>();
					my_dictionary.Add("FileName",list_file[i]);
					my_dictionary.Add("Icona_file",Resource.Drawable.Icon);
					elenco_dir_file.Add(my_dictionary);
				}
			  }					
			}
		  }
		  catch (Exception)
		  {
		  }
		  
		  SimpleAdapter my_simpleAdapter;
	      // The key array and the view id array are parallel: "FileName" fills
	      // Resource.Id.FileName and "Icona_file" fills Resource.Id.Icona_file.
	      my_simpleAdapter = new SimpleAdapter(this, elenco_dir_file,
												Resource.Layout.FileBrowserItem,
												new String[] {"FileName","Icona_file"},             // attributes Xml
                                          		new int[] { Resource.Id.FileName,Resource.Id.Icona_file });   // xml references
	      Lista_file.Adapter=my_simpleAdapter;		// vado in listview "Lista_dir"       
		}
		
		/// <summary>
		/// Parallel to GetIDFormat: the key and the view id must stay at the same position.
		/// </summary>
		public String[] GetStringFormat()
		{
           String[] type={"FileName"};
           return type;
		}
		
		public int[] GetIDFormat()
		{
          int[] type={Resource.Id.FileName};
          return type; 
		}
	}
}
