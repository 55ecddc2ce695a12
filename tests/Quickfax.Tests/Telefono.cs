using System.Text;
using Android.App;
using Android.Host;
using Android.Widget;
using FaxServer;
using Xunit;

namespace Quickfax.Tests
{
	// Each test: a new phone, and the fax service's replacement started here, that the app reaches through QUICKFAX_SERVER.
	sealed class Telefono : IDisposable
	{
		public const string Password = "segreta";
		/// <summary>
		/// Each account is email:password:user:type. Both mario and pro use Password.
		/// </summary>
		public readonly Server Server = new Server(new[]
		{
			Account.Parse("mario@example.it:segreta:0612345678:GRATIS"),
			Account.Parse("anna@example.it:se&gre+ta#1:0698765432:GRATIS"),
			Account.Parse("pro@example.it:segreta:0655555555:BUSINESS"),
		});

		public Telefono(int altezza = 800)
		{
			// Every phone starts from a reset device, 480 wide, at the given height.
			Device.Reset(480, altezza);
			Server.Start();
			// Set after Start so Url is known. The app reads the service address from this
			// variable.
			Environment.SetEnvironmentVariable("QUICKFAX_SERVER", Server.Url);
		}

		public void Dispose()
		{
			// Lets background jobs finish before the server stops under them.
			Device.WaitIdle();
			Server.Stop();
			// Cleared so later code does not point at a stopped server.
			Environment.SetEnvironmentVariable("QUICKFAX_SERVER", null);
		}

		/// <summary>Waits for a dialog whose title or message holds the text.</summary>
		public static Dialog Dialogo(string testo)
		{
			Dialog trovato = null;
			// Assigns inside the predicate to keep the dialog it found. On failure the message
			// lists every dialog on screen.
			Assert.True(Device.WaitFor(() => (trovato = Device.Dialogs.FirstOrDefault(d => d.Title.Contains(testo) || d.Message.Contains(testo))) != null),
				"nessun dialogo con \"" + testo + "\"; sullo schermo: " + string.Join(" | ", Device.Dialogs.Select(d => d.Title + ": " + d.Message)));
			return trovato;
		}

		/// <summary>The first login, as a new user makes it: the app starts, the login screen comes up.</summary>
		public void Accedi(string email = "mario@example.it", string password = Password)
		{
			Device.Launch(typeof(QuickfaxTesto));
			Device.Type("ACCOUNTEMAIL", email);
			Device.Type("ACCOUNTPASSWORD", password);
			Device.Tap("BUTTON_LOGIN");
			Dialogo("Grazie!");
			Device.Ok();
		}

		public static QuickfaxConfig Configurazione()
		{
			var config = new QuickfaxConfig();
			string errori = "";
			// Loads through a new QuickfaxTesto, so the same storage the app uses is read.
			config.Load(ref errori, new QuickfaxTesto());
			return config;
		}

		public static void Salva(Action<QuickfaxConfig> modifica)
		{
			// Load, change, save, so every field the action leaves alone is kept.
			var config = Configurazione();
			modifica(config);
			string errori = "";
			config.Save(ref errori, new QuickfaxTesto());
		}

		/// <summary>The texts of one view in each row of a list on screen.</summary>
		public static string[] Righe(string lista, string vista)
		{
			var list = Device.Find<ListView>(lista);
			// Looks in each row for the view with that id, which must be a TextView.
			return Enumerable.Range(0, list.Count).Select(i => ((TextView)list.GetChildAt(i).All().First(v => v.IdName == vista)).Text).ToArray();
		}

		/// <summary>Waits for the report's rows, fetched from the service in the background.</summary>
		public static void AttendiReport() =>
			Assert.True(Device.WaitFor(() => Device.Find<ListView>("listview_fax")?.Count > 0), "il report non mostra righe");

		/// <summary>A fax sent to the service from elsewhere, as another client would.</summary>
		public void Invia(string email, string fax, string titolo)
		{
			using var http = new HttpClient();
			// Values go in without escaping, so callers pass plain text only. The password is
			// always Password, so only mario and pro can send this way.
			var form = $"EMAIL={email}&PASSWORD={Password}&FAX={fax}&TITOLO={titolo}&CORPO=Testo";
			var risposta = http.PostAsync(Server.Url + "/secure/ap_gratis.php", new StringContent(form, Encoding.ASCII, "application/x-www-form-urlencoded")).Result;
			// The service answers "+OK" when it accepts the fax.
			Assert.StartsWith("+OK", risposta.Content.ReadAsStringAsync().Result);
		}
	}
}
