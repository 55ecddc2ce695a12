/*
 * Drives the app through its own screens against the local fax service that Telefono starts, then
 * checks dialogs, the stored configuration and what the service received. Most tests log in first
 * with Telefono.Accedi, while Telefono.Invia seeds the report by posting faxes to the service
 * directly. Each test builds its own Telefono, and disposing it waits for the device to go idle
 * before stopping the service.
 */
using Android.Host;
using Android.Webkit;
using Xunit;

namespace Quickfax.Tests
{
	// The jobs that talk to the fax service, through the app's own screens.
	public class ServizioTests
	{
		[Fact]
		public void PrimoAccessoSalvaLConfigurazione()
		{
			using var tel = new Telefono();
			Device.Launch(typeof(QuickfaxTesto));
			Assert.IsType<LoginPrincipale>(Device.Top);
			Device.Type("ACCOUNTEMAIL", "mario@example.it");
			Device.Type("ACCOUNTPASSWORD", Telefono.Password);
			Device.Tap("BUTTON_LOGIN");
			Telefono.Dialogo("Grazie! I dati inseriti sono corretti");
			var account = Telefono.Configurazione();
			Assert.Equal("mario@example.it", account.email);
			// The user and account type come from the service's account record for this email, not
			// from anything typed.
			Assert.Equal("0612345678", account.user);
			Assert.Equal("GRATIS", account.accountType);
			Device.Ok();
			Assert.IsType<QuickfaxTesto>(Device.Top);
		}

		[Fact]
		public void AccessoRifiutato()
		{
			using var tel = new Telefono();
			Device.Launch(typeof(LoginPrincipale));
			Device.Tap("BUTTON_LOGIN");
			Telefono.Dialogo("Specificare email");
			Device.Ok();
			Device.Type("ACCOUNTEMAIL", "mario@example.it");
			Device.Type("ACCOUNTPASSWORD", "ab");
			Device.Tap("BUTTON_LOGIN");
			Telefono.Dialogo("Password deve essere superire a 3 caratteri");
			Device.Ok();
			// Both refusals so far are local checks, so the service has seen no request at all.
			Assert.Empty(tel.Server.Requests);

			Device.Type("ACCOUNTPASSWORD", "sbagliata");
			Device.Tap("BUTTON_LOGIN");
			Telefono.Dialogo("password errate");
			Device.WaitIdle();
			// After idle, the error is still the only dialog, so no success dialog followed, and
			// the stored email stays empty.
			Assert.Single(Device.Dialogs);
			Assert.Equal("", Telefono.Configurazione().email);
		}

		[Fact]
		public void InviaUnFaxConLaFirma()
		{
			using var tel = new Telefono();
			tel.Accedi();
			// The saved signature is appended to the body after a blank line, as the expected Body
			// shows.
			Telefono.Salva(c => c.firma = "Mario Rossi");
			Device.Type("textviewTO", "0698765432");
			Device.Type("edittextOggetto", "Preventivo & sconto");
			Device.Type("edittextMessaggio", "Perché 10+5=15% in più");
			Device.Tap("bt_invia");
			Telefono.Dialogo("INVIO RIUSCITO");
			var fax = Assert.Single(tel.Server.Faxes);
			// The &, +, % and accented characters must reach the service intact, and Sender is the
			// logged-in account's number.
			Assert.Equal(("0698765432", "Preventivo & sconto", "Perché 10+5=15% in più\n\nMario Rossi", "0612345678"), (fax.To, fax.Subject, fax.Body, fax.Sender));
			Assert.All(new[] { "textviewTO", "edittextOggetto", "edittextMessaggio" }, id => Assert.Equal("", Device.Find<Android.Widget.EditText>(id).Text));
			Device.Ok();
			Assert.IsType<ReportActivity>(Device.Top);
		}

		[Fact]
		public void CampiMancantiEInvioRifiutato()
		{
			using var tel = new Telefono();
			tel.Accedi();
			// Counted after login, because logging in already made requests.
			int richieste = tel.Server.Requests.Count;
			Device.Tap("bt_invia");
			var avviso = Telefono.Dialogo("ATTENZIONE");
			// One dialog lists all three missing fields, and no request is sent.
			Assert.Equal("SPECIFICA DESTINATARIO! SPECIFICA L'OGGETTO! SPECIFICA IL CORPO DEL FAX!", avviso.Message);
			Assert.Single(Device.Dialogs);
			Assert.Equal(richieste, tel.Server.Requests.Count);
			Device.Ok();

			// la password salvata non vale piu' per il servizio
			Telefono.Salva(c => c.password = "cambiata");
			Device.Type("textviewTO", "0698765432");
			Device.Type("edittextOggetto", "Ordine");
			Device.Type("edittextMessaggio", "Confermo");
			Device.Tap("bt_invia");
			Telefono.Dialogo("Errore spedizione - -Err 01");
			Assert.Empty(tel.Server.Faxes);
			// After the service refuses the fax, the typed message stays in place.
			Assert.Equal("Confermo", Device.Find<Android.Widget.EditText>("edittextMessaggio").Text);
		}

		[Fact]
		public void ReportDalPiuRecenteEntroIlMassimo()
		{
			using var tel = new Telefono();
			tel.Accedi();
			tel.Invia("mario@example.it", "0611111111", "Primo");
			tel.Invia("mario@example.it", "0622222222", "Secondo");
			tel.Invia("mario@example.it", "3331234567", "Terzo");
			// With a maximum of 2, only the two newest of the three faxes are listed, newest
			// first: 3331234567, then 0622222222.
			Telefono.Salva(c => c.max_fax_recenti = "2");
			Device.Tap("button_report");
			Telefono.AttendiReport();
			Assert.Equal(new[] { "Errore nella spedizione", "Spedita 1 pagina" }, Telefono.Righe("listview_fax", "testo_spedito"));
			Assert.Equal(new[] { "3331234567", "0622222222" }, Telefono.Righe("listview_fax", "faxto"));
		}

		[Fact]
		public void ListaVuota()
		{
			using var tel = new Telefono();
			// This password's &, + and # must survive the login request for Accedi to find the
			// "Grazie!" dialog.
			tel.Accedi("anna@example.it", "se&gre+ta#1");
			Device.Tap("button_report");
			Telefono.Dialogo("La tua lista fax inviati e' vuota");
		}

		[Fact]
		public void RicevutaDiUnFaxSpedito()
		{
			using var tel = new Telefono();
			tel.Accedi();
			tel.Invia("mario@example.it", "0611111111", "Contratto");
			Device.Tap("button_report");
			Telefono.AttendiReport();
			Device.Item("listview_fax", 0);
			Assert.IsType<ShowRicevutaActivity>(Device.Top);
			Assert.True(Device.WaitFor(() => Device.Find<WebView>("textView_ricevuta").PageText.Contains("Oggetto: Contratto")));
			// The receipt page fills in asynchronously, so the outcome line is checked only once
			// the device is no longer busy.
			Assert.True(Device.WaitFor(() => !Device.Busy));
			Assert.Contains("Esito: Spedito", Device.Find<WebView>("textView_ricevuta").PageText);
		}

		[Fact]
		public void LaDemoERifiutata()
		{
			using var tel = new Telefono();
			Assert.False(new AndroidDemoCheck().CheckDemo("SERIALE42"));
			// CheckDemo runs without any screen, and its serial must appear in the query of a GET
			// to AndroidDemo.php.
			Assert.Contains(tel.Server.Requests, r => r.StartsWith("GET /AndroidDemo.php?") && r.Contains("Serial=SERIALE42"));
		}
	}
}
