/*
 * Each test resets the static Device before anything else, because the Device keeps its stack,
 * dialogs, preferences and contacts across tests. For the same reason, the account and the
 * contacts are added only after Reset, which would clear them.
 */
using Android.Host;
using Xunit;

namespace Quickfax.Tests
{
	// The start of the app, and the text-fax screen's recipient from the phone's contacts.
	public class AvvioTests
	{
		static void AccountSalvato() => Telefono.Salva(c => { c.email = "mario@example.it"; c.password = Telefono.Password; c.user = "0612345678"; });

		[Fact]
		public void SenzaAccountSiApreIlLogin()
		{
			Device.Reset();
			Device.Launch(typeof(QuickfaxTesto));
			// With no saved account, QuickfaxTesto stays at the bottom of the stack and
			// LoginPrincipale is pushed on top of it.
			Assert.Equal(new[] { typeof(QuickfaxTesto), typeof(LoginPrincipale) }, Device.Stack.Select(a => a.GetType()));

			Device.Reset();
			AccountSalvato();
			Device.Launch(typeof(QuickfaxTesto));
			Assert.IsType<QuickfaxTesto>(Assert.Single(Device.Stack));
		}

		[Fact]
		public void DestinatarioDallaRubrica()
		{
			Device.Reset();
			Device.Contacts.Add(("Studio Bianchi", "+39 (02) 1234-5678"));
			AccountSalvato();
			Device.Launch(typeof(QuickfaxTesto));
			Device.Tap("button_contacts");
			Assert.True(Device.PickerOpen);
			Device.Pick(0);
			// The contact was stored as "+39 (02) 1234-5678", and the test expects the field to
			// read 0212345678.
			Assert.Equal("0212345678", Device.Find<Android.Widget.EditText>("textviewTO").Text);

			Device.Type("textviewTO", "0611111111");
			Device.Tap("button_contacts");
			// Back with the picker open cancels it, so the caller gets Result.Canceled with no
			// data and the typed number must stay.
			Device.Back();
			Assert.False(Device.PickerOpen);
			Assert.Equal("0611111111", Device.Find<Android.Widget.EditText>("textviewTO").Text);
		}
	}
}
