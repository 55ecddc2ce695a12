// Stand-in for the online fax service: a small working replacement of the four addresses the app calls.
// Accounts come from the command line, sent faxes are kept in memory; it listens on 127.0.0.1 only.
using System.Net;
using System.Net.Sockets;
using System.Security;
using System.Text;

namespace FaxServer
{
	public record Account(string Email, string Password, string UserId, string Type)
	{
		/// <summary>EMAIL:PASSWORD:USERID:TYPE</summary>
		public static Account Parse(string text)
		{
			var parts = text.Split(':');
			if (parts.Length != 4) throw new ArgumentException("an account is EMAIL:PASSWORD:USERID:TYPE, not " + text);
			return new Account(parts[0], parts[1], parts[2], parts[3]);
		}
	}

	public record Fax(int Id, string UserId, string To, string Subject, string Body, string Sender, string State, string Code, DateTime Sent, int Pages);

	public class Server
	{
		readonly List<Account> accounts;
		readonly List<Fax> faxes = new List<Fax>();
		readonly List<string> requests = new List<string>();
		readonly HttpListener listener = new HttpListener();

		public Server(IEnumerable<Account> accounts) => this.accounts = accounts.ToList();

		public int Port { get; private set; }
		public string Url => "http://127.0.0.1:" + Port;
		/// <summary>Where a line a request goes.</summary>
		public Action<string> Log { get; set; } = _ => { };
		public IReadOnlyList<Fax> Faxes { get { lock (faxes) return faxes.ToList(); } }
		public IReadOnlyList<string> Requests { get { lock (requests) return requests.ToList(); } }

		/// <summary>Starts listening; port 0 takes a free one.</summary>
		public void Start(int port = 0)
		{
			if (port == 0)
			{
				var probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			Port = port;
			listener.Prefixes.Add(Url + "/");
			listener.Start();
			Task.Run(Loop);
		}

		public void Stop() => listener.Close();

		async Task Loop()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await listener.GetContextAsync(); }
				catch (Exception) { return; }
				_ = Task.Run(() => Serve(context));
			}
		}

		void Serve(HttpListenerContext context)
		{
			var request = context.Request;
			int status = 200;
			string body, type = "text/plain";
			try
			{
				switch (request.Url.AbsolutePath)
				{
					case "/ap_xml.php": body = Report(request.QueryString["EMAIL"], request.QueryString["PASSWORD"]); type = "text/xml"; break;
					case "/secure/ap_gratis.php": body = Send(ReadForm(request)); break;
					case "/ricevuta-pdf2.php":
						body = Receipt(request.QueryString["DOC"], request.QueryString["PIN"]);
						if (body == null) { status = 404; body = "Ricevuta non trovata"; } else type = "text/html";
						break;
					case "/AndroidDemo.php": body = "demo scaduta"; break;
					default: status = 404; body = "Not found"; break;
				}
			}
			catch (Exception ex)
			{
				status = 500; body = ex.Message;
			}
			lock (requests) requests.Add(request.HttpMethod + " " + request.RawUrl);
			Log($"{request.HttpMethod} {request.RawUrl} -> {status}");
			var bytes = Encoding.UTF8.GetBytes(body);
			context.Response.StatusCode = status;
			context.Response.ContentType = type + "; charset=utf-8";
			context.Response.ContentLength64 = bytes.Length;
			context.Response.OutputStream.Write(bytes);
			context.Response.Close();
		}

		/// <summary>The fields of a form, read as the service's PHP reads them.</summary>
		static Dictionary<string, string> ReadForm(HttpListenerRequest request)
		{
			using var reader = new StreamReader(request.InputStream, Encoding.ASCII);
			var form = new Dictionary<string, string>();
			foreach (var pair in reader.ReadToEnd().Split('&'))
			{
				int eq = pair.IndexOf('=');
				if (eq > 0) form[WebUtility.UrlDecode(pair.Substring(0, eq))] = WebUtility.UrlDecode(pair.Substring(eq + 1));
			}
			return form;
		}

		Account Find(string email, string password) => accounts.FirstOrDefault(a => a.Email == email && a.Password == password);

		string Report(string email, string password)
		{
			if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password)) return "-Err 02 Parametri mancanti";
			var account = Find(email, password);
			if (account == null) return "-Err 01 Account non trovato";
			var now = DateTime.Now;
			var xml = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>");
			xml.Append($"<application userID=\"{Esc(account.UserId)}\" requestType=\"report\" accountType=\"{Esc(account.Type)}\" language=\"IT\" dataRichiesta=\"{now:dd/MM/yyyy}\" oraRichiesta=\"{now:HH:mm}\"><reports>");
			foreach (var fax in Faxes.Where(f => f.UserId == account.UserId).Reverse())
				xml.Append($"<report faxid=\"{fax.Id}\" faxto=\"{Esc(fax.To)}\" stato=\"{fax.State}\" codice=\"{fax.Code}\" data=\"{fax.Sent:dd/MM/yyyy}\" ora=\"{fax.Sent:HH:mm}\" pages=\"{fax.Pages}\" allegato=\"\">"
					+ $"<url>ricevuta-pdf2.php?DOC=R{fax.Id}.pdf</url><descrizione>{Esc(fax.Subject)}</descrizione></report>");
			return xml.Append("</reports></application>").ToString();
		}

		static string Esc(string text) => SecurityElement.Escape(text ?? "");

		string Send(Dictionary<string, string> form)
		{
			string Field(string name) => form.TryGetValue(name, out var v) ? v : "";
			var account = Find(Field("EMAIL"), Field("PASSWORD"));
			if (account == null) return "-Err 01 Account non trovato";
			string to = Field("FAX"), body = Field("CORPO");
			if (to == "" || body == "") return "-Err 02 FAX e CORPO sono obbligatori";
			bool free = to.StartsWith("0") || to.StartsWith("800") || to.StartsWith("803");
			string state = account.Type == "GRATIS" && !free ? "E" : "S";
			int pages = Math.Max(1, (body.Split('\n').Length + 39) / 40);
			lock (faxes)
			{
				var fax = new Fax(faxes.Count + 1, account.UserId, to, Field("TITOLO"), body, Field("MITTENTE"), state,
					Random.Shared.Next().ToString("X8"), DateTime.Now, pages);
				faxes.Add(fax);
				return "+OK " + fax.Id;
			}
		}

		string Receipt(string doc, string pin)
		{
			var fax = Faxes.FirstOrDefault(f => doc == $"R{f.Id}.pdf" && f.UserId == pin);
			if (fax == null) return null;
			string H(string text) => WebUtility.HtmlEncode(text);
			return $"<html><body><h1>Ricevuta del fax {fax.Id}</h1>"
				+ $"<p>Destinatario: {H(fax.To)}</p><p>Oggetto: {H(fax.Subject)}</p>"
				+ $"<p>Data: {fax.Sent:dd/MM/yyyy}</p><p>Ora: {fax.Sent:HH:mm}</p><p>Pagine: {fax.Pages}</p>"
				+ $"<p>Esito: {(fax.State == "S" ? "Spedito" : "Errore nella spedizione")}</p><p>Codice: {fax.Code}</p></body></html>";
		}
	}
}
