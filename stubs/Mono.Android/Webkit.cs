// Stand-in for Android (Mono.Android): Android.Webkit, a WebView that fetches its page over HTTP.
using System;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Host;

namespace Android.Webkit
{
	public class WebSettings
	{
		public bool JavaScriptEnabled { get; set; }
	}

	public class WebViewClient : Java.Lang.Object
	{
		public virtual void OnPageFinished(WebView view, string url) { }
	}

	public class WebView : Android.Views.View
	{
		static readonly HttpClient Http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
		WebViewClient client = new WebViewClient();

		public WebSettings Settings { get; } = new WebSettings();
		/// <summary>The text of the last page loaded, or the error that stopped it.</summary>
		public string PageText { get; private set; } = "";

		public void SetWebViewClient(WebViewClient client) => this.client = client;

		public void LoadUrl(string url)
		{
			Device.BeginLoad();
			Task.Run(async () =>
			{
				string text;
				try
				{
					using var response = await Http.GetAsync(url);
					text = await response.Content.ReadAsStringAsync();
					if (!response.IsSuccessStatusCode)
						text = $"{(int)response.StatusCode} {response.ReasonPhrase} {text}";
				}
				catch (Exception ex)
				{
					text = ex.Message;
				}
				try { Device.Ui(() => { PageText = text; client.OnPageFinished(this, url); }); }
				finally { Device.EndLoad(); }
			});
		}
	}
}
