/*
 * Opens each listed screen on a fresh device at heights 600, 800 and 1280, and checks which layout
 * it chose and that every named view is in its content. For each activity, Screens holds the three
 * expected layout names in height order and a space-separated list of view ids. The test pairs the
 * i-th layout with the i-th height. Tests must run one at a time, because each one resets the
 * shared Device and sets a process-wide environment variable through Telefono.
 */
using Android.App;
using Android.Host;
using Quickfax;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quickfax.Tests
{
	// Every screen opens at the three display heights, with every view it looks up.
	public class ScreenTests
	{
		/// <summary>
		/// The leading space lets this be appended straight onto a list, so "... button_about" +
		/// Tabs splits into button_about, button_semplice and so on.
		/// </summary>
		const string Tabs = " button_semplice button_report button_settings";

		public static TheoryData<Type, string, string> Screens => new TheoryData<Type, string, string>
		{
			{ typeof(QuickfaxTesto), "Main Main640 Main960", "textviewTO edittextOggetto edittextMessaggio bt_invia but_semplice button_contacts button_report button_settings" },
			{ typeof(ReportActivity), "Report Report640 Report960", "listview_fax but_semplice button_report button_settings" },
			{ typeof(ShowRicevutaActivity), "ShowRicevuta ShowRicevuta640 ShowRicevuta960", "textView_ricevuta button_recenti" },
			{ typeof(SettingsActivity), "settings_800 settings_960 settings_1220", "button_account button_firmat button_fax_recenti button_limiti_utilizzo button_about" + Tabs },
			{ typeof(LoginPrincipale), "login_principale_800 login_principale_960 login_principale_1220", "ACCOUNTEMAIL ACCOUNTPASSWORD BUTTON_LOGIN" },
			{ typeof(LoginActivity), "login480 login640 login960", "email password faxmittente button_login button_logout button_opzioni" + Tabs },
			{ typeof(FirmaActivity), "firma_800 firma_960 firma_1220", "TESTOFIRMA BUTTON_OPTIONS BUTTON_FATTO" },
			{ typeof(FaxRecentiSettings), "faxrecenti_800 faxrecenti_960 faxrecenti_1220", "lista_recenti BUTTON_OPTIONS" },
			{ typeof(LimitiUtilizzoActivity), "Limiti_utilizzo_800 Limiti_utilizzo_960 Limiti_utilizzo_1220", "titolo testol titolocontatti testocontatti BUTTON_OPTIONS" },
			{ typeof(AboutActivity), "about_800 about_960 about_1220", "textView4 textView5 textView6 textView7 BUTTON_OPTIONS" },
			{ typeof(QuickfaxFile), "file480 file480 file480", "bt_file_scelto button_semplice button_report ButtonSettingsFile" },
			{ typeof(FileBrowserAndroid), "FileBrowserAndroid FileBrowserAndroid FileBrowserAndroid", "Lista_file button_select_file button_close_filebrowser" },
		};

		[Theory]
		[MemberData(nameof(Screens))]
		public void OgniSchermataSiApreAlleTreAltezze(Type schermata, string layouts, string viste)
		{
			var attesi = layouts.Split(' ');
			// Heights pair with the layouts by index: 600 expects the first name and 1280 the
			// third. QuickfaxFile expects file480 at all three.
			int[] altezze = { 600, 800, 1280 };
			for (int i = 0; i < altezze.Length; i++)
			{
				// A new Telefono for each height resets the device to 480 wide at that height, and
				// disposes it before the next launch.
				using var tel = new Telefono(altezze[i]);
				Device.Launch(schermata);
				// The activity is searched for in the back stack rather than taken from the top,
				// because launching can put another screen over it, as QuickfaxTesto does with
				// LoginPrincipale on first use. The type must match exactly, and First throws if
				// it is absent.
				var activity = Device.Stack.First(a => a.GetType() == schermata);
				Assert.Equal(attesi[i], activity.LayoutName);
				// Ids are matched by IdName anywhere in the content tree.
				foreach (var id in viste.Split(' '))
					Assert.Contains(activity.ContentView.All(), v => v.IdName == id);
			}
		}
	}
}
