using System;
using System.Xml;
using System.Text;
using System.IO;
using System.Collections.Generic;

namespace Quickfax
{
	/// <summary>
	/// Holds the "application" header attributes and the fax report items read from the server XML
	/// by ParseXML, and turns them into rows for a list view.
	/// </summary>
	public class FaxReportClass
	{
		// Info generali
		public String version="";
		public String userID="";
		public String requestType="";
		public String accountType="";
		public String language="";		// IT | EN
		public String dataRichiesta="";
		public String oraRichiesta="";
		
		/// <summary>
		/// Stays null until the first item is added, so a report with no items reads as null, never
		/// as an empty list.
		/// </summary>
		public List<ReportItemClass> Report_item=null;	// elenco dei fax da leggere
		
		public FaxReportClass ()
		{
		}
		
		private void AddItem(ReportItemClass item)
		{ 
			if (Report_item==null)
				Report_item=new List<ReportItemClass>();
			Report_item.Add(item); 
		}
		
		~FaxReportClass()
		{
			if (Report_item!=null)
			{
				Report_item.Clear();
				Report_item=null;	
			}
		}
		
		// ad ogni cella assegno 4 valori
		// casella centrale come nome
		// casella di destra come data e ora
		// casella di sopra come foto
		// non ho info foto in Report_item
		public string[] GetStringFormat()
		{
			// Parallel to GetIDFormat: the key at each position fills the view id at the same
			// position, so both arrays must keep the same order.
			string[] type={"testo_spedito", "ora_spedizione", "data_spedizione", "faxto"};
			return type;
		}
		
		public int[] GetIDFormat()
		{
			int[] type={Resource.Id.testo_spedito, Resource.Id.ora_spedizione,
						Resource.Id.data_spedizione, Resource.Id.faxto };
			return type; 
		}

        // maxFax contiene il numero massimo di fax che voglio vedere
		public IList<IDictionary<string, object>> BuildList(int max_fax_vedere)
		{
			// Null means nothing was parsed. Callers must check for it before binding.
			if (Report_item==null)
				return null;
			
			int size=Report_item.Count;
			// At most max_fax_vedere rows, taken from the start of the list. Zero or a negative
			// value gives an empty list.
			if (size>max_fax_vedere)
				size=max_fax_vedere;
			
			IList<IDictionary<string, object>> lista_definitiva=new Android.Runtime.JavaList<IDictionary<string, object>>();
			
			// Any exception stops the loop silently and returns the rows built so far, e.g. a
			// non-numeric "pages" in Convert.ToInt32.
			try
			{
				Android.Runtime.JavaDictionary<string, object> my_dictionary=null;
				for (int i=0;i<size;i++)
				{
					my_dictionary=new Android.Runtime.JavaDictionary<string, object>();
	    			
					my_dictionary.Add("faxto",Report_item[i].faxto);		// numero destinatario
					if (Report_item[i].stato=="S")
					{
						// A missing "pages" attribute is null, which Convert.ToInt32 turns into 0,
						// so the singular "pagina" text is used.
						if (System.Convert.ToInt32(Report_item[i].pages)>1)
						  my_dictionary.Add("testo_spedito","Spedita "+Report_item[i].pages+" pagine");
						else
						  my_dictionary.Add("testo_spedito","Spedita "+Report_item[i].pages+" pagina");
					}
					else
					{
						// Any stato other than S, A, C or E adds no "testo_spedito" key, so that
						// cell stays unset.
						if (Report_item[i].stato=="A")
							my_dictionary.Add("testo_spedito","Test di conversione");
						if (Report_item[i].stato=="C")
							my_dictionary.Add("testo_spedito","In coda...");
						if (Report_item[i].stato=="E")
							my_dictionary.Add("testo_spedito","Errore nella spedizione");
					}
					my_dictionary.Add("data_spedizione",Report_item[i].data);			// data spedizione
					my_dictionary.Add("ora_spedizione",Report_item[i].ora); 			// ora spedizione
					my_dictionary.Add("url",Report_item[i].url);						// link all'anteprima
					my_dictionary.Add("faxid",Report_item[i].faxid);					// id del fax nel db (da usare in caso di firma)
					// aggiungo info in caso voglia firmarlo:
					my_dictionary.Add("stato",Report_item[i].stato);
					my_dictionary.Add("codice",Report_item[i].codice);
						
					lista_definitiva.Add(my_dictionary);
				}
			}
			catch (Exception)
			{
			}
			
			return lista_definitiva;
		}
		
		// per ora lascio il parse dell'xml come l'avevo fatto per Android
		public bool ParseXML(string xml_content, ref string errori)
		{
			bool ritorna=true;	// di default tutto ok
			
			try
			{
				// XmlResolver is null, so external resources the document refers to are not
				// fetched.
				XmlTextReader myReader = new XmlTextReader(new MemoryStream(Encoding.Default.GetBytes(xml_content)));
				myReader.XmlResolver = null;

			    while (myReader.Read()) // read xml
			    {
			        // se tag è application leggo info generali
					if (myReader.NodeType == XmlNodeType.Element && myReader.Name == "application")   // application settings
					{
			            // GetAttribute returns null for a missing attribute, which overwrites the
			            // "" defaults.
			            userID = myReader.GetAttribute("userID");
			            requestType = myReader.GetAttribute("requestType");
						accountType = myReader.GetAttribute("accountType");
						language = myReader.GetAttribute("language");
						dataRichiesta = myReader.GetAttribute("dataRichiesta");
						oraRichiesta = myReader.GetAttribute("oraRichiesta");

						// Each Read must land directly on the next element. Whitespace between
						// tags is returned as its own node, so indented XML fails these checks and
						// yields no items.
						myReader.Read(); // ho finito di leggere l'application
						
						// da qua in poi leggo tutti gli item report
						if (myReader.NodeType == XmlNodeType.Element && myReader.Name == "reports")   // ho i vari report dei fax
						{
							while (myReader.NodeType == XmlNodeType.Element && myReader.Name == "reports")
							{
								myReader.Read(); // leggo il tag report
								if (myReader.NodeType == XmlNodeType.Element && myReader.Name == "report")
								{
									// Expected layout per item: <report
									// ...><url>..</url><descrizione>..</descrizione></report>.
									// ReadString stops on each end tag, and the two final Reads
									// move past </descrizione> and </report> to the next <report>
									// or to </reports>.
									while (myReader.NodeType == XmlNodeType.Element && myReader.Name == "report")
									{
										// A failing item is dropped without stopping the parse.
										// Items added before it stay in the list.
										try
										{
											ReportItemClass elem=new ReportItemClass();
											elem.faxid=myReader.GetAttribute("faxid");
											elem.faxto=myReader.GetAttribute("faxto");
											elem.stato=myReader.GetAttribute("stato");
											elem.codice=myReader.GetAttribute("codice");
											elem.data=myReader.GetAttribute("data");
											elem.ora=myReader.GetAttribute("ora");
											elem.pages=myReader.GetAttribute("pages");
											elem.allegato=myReader.GetAttribute("allegato");
											
											myReader.Read();	// leggo url
											if (myReader.NodeType==XmlNodeType.Element && myReader.Name=="url") {
				              					elem.url=myReader.ReadString();
				       						}
							
											myReader.Read();	// leggo descrizione
											if (myReader.NodeType==XmlNodeType.Element && myReader.Name=="descrizione") {
				              					elem.descrizione=myReader.ReadString();
				       						}

											AddItem(elem);
											
											myReader.Read();	// chiudo tag url
											myReader.Read(); // chiudo tag item								
										}
										catch (Exception)
										{
										}
									} // per ogni item
								}
							} // per ogni report
						  } // end report
		            } // end application
		        } // end read xml
				
				myReader.Close();	// alla fine chiudo

			}
			catch (Exception exce)
			{
				// On failure the reader's message goes to errori. Items already added are kept
				// even though false is returned.
				errori=exce.Message;
				ritorna=false;
			}
			
			return ritorna;	// ritorno info su OK o NO
		}
	}
}
