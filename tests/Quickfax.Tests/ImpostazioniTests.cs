/*
 * Most tests open a Telefono in a using block, sign in through ApriImpostazioni and then drive the
 * screens only by view id. The file-browser test works instead in a temporary current directory
 * that it restores and deletes afterwards. The Device refuses taps and typing while a dialog or
 * the picker is open, so the tests close every dialog with Ok before the next tap.
 */
using Android.Host;
using Android.Widget;
using Xunit;

namespace Quickfax.Tests
{
	// Settings and the screens they open, the tab bars, and the file browser.
	public class ImpostazioniTests
	{
		/// <summary>
		/// Every caller therefore starts from SettingsActivity on top; the default email is the one
		/// the later field checks expect.
		/// </summary>
		static void ApriImpostazioni(Telefono tel, string email = "mario@example.it")
		{
			tel.Accedi(email);
			Device.Tap("button_settings");
			Assert.IsType<SettingsActivity>(Device.Top);
		}

		/// <summary>
		/// One case for each settings button, each paired with the activity that tapping it must
		/// bring to the top.
		/// </summary>
		[Theory]
		[InlineData("button_account", typeof(LoginActivity))]
		[InlineData("button_firmat", typeof(FirmaActivity))]
		[InlineData("button_fax_recenti", typeof(FaxRecentiSettings))]
		[InlineData("button_limiti_utilizzo", typeof(LimitiUtilizzoActivity))]
		[InlineData("button_about", typeof(AboutActivity))]
		[InlineData("button_report", typeof(ReportActivity))]
		[InlineData("button_semplice", typeof(QuickfaxTesto))]
		public void OgniPulsanteApreLaSuaSchermata(string pulsante, Type schermata)
		{
			using var tel = new Telefono();
			ApriImpostazioni(tel);
			Device.Tap(pulsante);
			Assert.IsType(schermata, Device.Top);
		}

		[Fact]
		public void LeSchedeDellAccount()
		{
			using var tel = new Telefono();
			ApriImpostazioni(tel);
			Device.Tap("button_account");
			Device.Tap("button_report");
			Assert.IsType<ReportActivity>(Device.Top);
			// This lets the report finish loading first, so that the Back below finishes
			// ReportActivity instead of closing a dialog that is still on screen.
			Device.WaitIdle();
			Device.Back();
			Device.Tap("button_settings");
			Assert.IsType<SettingsActivity>(Device.Top);
			Device.Back();
			Device.Tap("button_semplice");
			// The stack must hold only QuickfaxTesto here, so the settings and account screens are
			// gone, not just covered.
			Assert.IsType<QuickfaxTesto>(Assert.Single(Device.Stack));
		}

		[Fact]
		public void AccountGratuitoELogout()
		{
			using var tel = new Telefono();
			ApriImpostazioni(tel);
			Device.Tap("button_account");
			Assert.Equal("mario@example.it", Device.Find<EditText>("email").Text);
			Assert.Equal(Telefono.Password, Device.Find<EditText>("password").Text);
			var mittente = Device.Find<EditText>("faxmittente");
			Assert.Equal("0612345678", mittente.Text);
			// For this account the sender field shows the user id and cannot be edited; the
			// paid-account test below expects the opposite.
			Assert.False(mittente.Enabled);

			Device.Type("password", "sbagliata");
			Device.Tap("button_login");
			Telefono.Dialogo("password errate");
			Device.WaitIdle();
			Assert.Single(Device.Dialogs);
			// Ok must close the error dialog, because Device.Tap throws while any dialog is open.
			Device.Ok();

			Device.Tap("button_logout");
			Assert.All(new[] { "email", "password", "faxmittente" }, id => Assert.Equal("", Device.Find<EditText>(id).Text));
			Assert.Equal("", Telefono.Configurazione().email);
			// Logout must clear both the fields on screen and the saved email and password.
			Assert.Equal("", Telefono.Configurazione().password);
		}

		[Fact]
		public void MittenteDiUnAccountAPagamento()
		{
			using var tel = new Telefono();
			ApriImpostazioni(tel, "pro@example.it");
			Device.Tap("button_account");
			Assert.True(Device.Find<EditText>("faxmittente").Enabled);
			Device.Type("faxmittente", "0299999999");
			Device.Tap("button_opzioni");
			Assert.IsType<SettingsActivity>(Device.Top);
			// The typed sender is saved by the time button_opzioni has gone back to settings.
			Assert.Equal("0299999999", Telefono.Configurazione().faxmittente);
		}

		[Fact]
		public void LaFirmaChiudeIlFax()
		{
			using var tel = new Telefono();
			ApriImpostazioni(tel);
			Device.Tap("button_firmat");
			Device.Type("TESTOFIRMA", "Studio Rossi");
			Device.Tap("BUTTON_FATTO");
			Device.Tap("button_semplice");
			Device.Type("textviewTO", "0698765432");
			Device.Type("edittextOggetto", "Ordine");
			Device.Type("edittextMessaggio", "Confermo l'ordine");
			Device.Tap("bt_invia");
			Telefono.Dialogo("INVIO RIUSCITO");
			// The saved signature must be appended to the body after a blank line, as the server's
			// only fax shows.
			Assert.EndsWith("\n\nStudio Rossi", Assert.Single(tel.Server.Faxes).Body);
		}

		[Fact]
		public void CinqueFaxRecenti()
		{
			using var tel = new Telefono();
			// Six faxes are sent, one more than the smallest limit, so that a limit of 5 visibly
			// cuts the report.
			for (int i = 1; i <= 6; i++)
				tel.Invia("mario@example.it", "061111111" + i, "Fax " + i);
			ApriImpostazioni(tel);
			Device.Tap("button_fax_recenti");
			Assert.Equal(new[] { "Mostra 5 fax recenti", "Mostra 10 fax recenti", "Mostra 15 fax recenti", "Mostra 20 fax recenti" }, Telefono.Righe("lista_recenti", "txtNumfax"));
			Device.Item("lista_recenti", 0);
			// Row 0 is "Mostra 5 fax recenti", and choosing it saves "5" at once; the Ok that
			// follows closes the dialog left on screen.
			Assert.Equal("5", Telefono.Configurazione().max_fax_recenti);
			Device.Ok();
			Device.Tap("button_report");
			Telefono.AttendiReport();
			// The report lists 5 rows, not 6.
			Assert.Equal(5, Device.Find<ListView>("listview_fax").Count);
		}

		[Fact]
		public void SceltaDiUnFile()
		{
			// The browser lists paths relative to the current directory, so the test builds a
			// small tree in a temporary folder and works from there.
			string radice = Directory.CreateTempSubdirectory().FullName, prima = Directory.GetCurrentDirectory();
			Directory.CreateDirectory(Path.Combine(radice, "docs", "lettere"));
			File.WriteAllText(Path.Combine(radice, "docs", "lettere", "lettera.txt"), "x");
			File.WriteAllText(Path.Combine(radice, "leggimi.txt"), "x");
			Directory.SetCurrentDirectory(radice);
			try
			{
				Device.Reset();
				Device.Launch(typeof(QuickfaxFile));
				// Tocca taps the row whose FileName text matches; a name that is not listed gives
				// index -1, and Item throws.
				void Tocca(string nome) => Device.Item("Lista_file", Array.IndexOf(Telefono.Righe("Lista_file", "FileName"), nome));

				Device.Tap("bt_file_scelto");
				Tocca("docs");
				// Inside docs, ".." comes first and the subfolder is shown by its path from the
				// root.
				Assert.Equal(new[] { "..", "docs/lettere" }, Telefono.Righe("Lista_file", "FileName"));
				Tocca("..");
				Assert.Equal(new[] { "docs", "leggimi.txt" }, Telefono.Righe("Lista_file", "FileName"));
				Tocca("docs");
				Tocca("docs/lettere");
				Tocca("docs/lettere/lettera.txt");
				Assert.IsType<QuickfaxFile>(Device.Top);
				// Choosing a file closes the browser and puts the path on the button.
				Assert.Equal("docs/lettere/lettera.txt", Device.Find<Button>("bt_file_scelto").Text);

				Device.Tap("bt_file_scelto");
				Device.Tap("button_close_filebrowser");
				Assert.IsType<QuickfaxFile>(Device.Top);
				// Closing the browser without choosing keeps the earlier choice.
				Assert.Equal("docs/lettere/lettera.txt", Device.Find<Button>("bt_file_scelto").Text);

				Device.Tap("button_semplice");
				Assert.Contains(Device.Stack, a => a is QuickfaxTesto);
			}
			finally
			{
				Directory.SetCurrentDirectory(prima);
				Directory.Delete(radice, true);
			}
		}
	}
}
