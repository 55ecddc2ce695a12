/*
 * Feeds FaxReportClass report XML built by hand in the service's shape, with Report wrapping the
 * Riga rows in the application and reports envelope. It checks what ParseXML fills in and the rows
 * BuildList makes from it, then the empty case and the broken case.
 */
using Xunit;

namespace Quickfax.Tests
{
	// FaxReportClass reads the service's report and turns it into the report's rows.
	public class FaxReportClassTests
	{
		static string Report(params string[] righe) =>
			"<?xml version=\"1.0\" encoding=\"utf-8\"?><application userID=\"0612345678\" requestType=\"report\" accountType=\"GRATIS\" language=\"IT\" dataRichiesta=\"11/12/2026\" oraRichiesta=\"10:31\"><reports>"
			+ string.Concat(righe) + "</reports></application>";

		/// <summary>
		/// Every field is derived from id, so id 5 gives faxto 065, codice C5 and ora 10:35, the
		/// values checked further down.
		/// </summary>
		static string Riga(int id, string stato, int pagine) =>
			$"<report faxid=\"{id}\" faxto=\"06{id}\" stato=\"{stato}\" codice=\"C{id}\" data=\"11/12/2026\" ora=\"10:3{id}\" pages=\"{pagine}\" allegato=\"\"><url>ricevuta-pdf2.php?DOC=R{id}.pdf</url><descrizione>Oggetto {id}</descrizione></report>";

		[Fact]
		public void LeggeIlReportEMostraUnaRigaPerStato()
		{
			var report = new FaxReportClass();
			string errori = "";
			// The five rows carry states S, S, A, C and E, one for each label expected below;
			// pages 3 against 1 checks pagine against pagina.
			Assert.True(report.ParseXML(Report(Riga(5, "S", 3), Riga(4, "S", 1), Riga(3, "A", 1), Riga(2, "C", 1), Riga(1, "E", 1)), ref errori));
			Assert.Equal("0612345678", report.userID);
			Assert.Equal("GRATIS", report.accountType);
			Assert.Equal(5, report.Report_item.Count);
			Assert.Equal("Oggetto 3", report.Report_item[2].descrizione);

			var righe = report.BuildList(10);
			Assert.Equal(new[] { "Spedita 3 pagine", "Spedita 1 pagina", "Test di conversione", "In coda...", "Errore nella spedizione" },
				righe.Select(r => (string)r["testo_spedito"]));
			Assert.Equal("065", righe[0]["faxto"]);
			Assert.Equal("ricevuta-pdf2.php?DOC=R5.pdf", righe[0]["url"]);
			Assert.Equal("10:35", righe[0]["ora_spedizione"]);

			// A limit of 2 keeps the first two rows in document order, ids 5 and 4, and faxid
			// comes back as a string.
			Assert.Equal(new object[] { "5", "4" }, report.BuildList(2).Select(r => r["faxid"]));
		}

		[Fact]
		public void UnaListaVuotaNonDaRighe()
		{
			var report = new FaxReportClass();
			string errori = "";
			Assert.True(report.ParseXML(Report(), ref errori));
			// An empty reports element leaves Report_item null rather than empty, and BuildList
			// then returns null too.
			Assert.Null(report.Report_item);
			Assert.Null(report.BuildList(10));
		}

		[Fact]
		public void UnXmlRottoDaErrore()
		{
			var report = new FaxReportClass();
			string errori = "";
			// XML cut off mid-tag must make ParseXML return false and leave an error text in
			// errori.
			Assert.False(report.ParseXML("<application userID=\"1\"><reports><report", ref errori));
			Assert.NotEqual("", errori);
		}
	}
}
