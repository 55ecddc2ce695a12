// Stand-in for the phone's launcher and screen (the host's part, and no more): starts the app's
// MainLauncher activity on the Android stand-in, shows the screen as text and reads the user's
// commands, one a line, from the keyboard or from a file on standard input.
//   dotnet run --project stubs/Device -- [--screen WxH] [--contacts FILE]
using System.Net;
using System.Reflection;
using System.Text.RegularExpressions;
using Android.App;
using Android.Host;
using Android.Views;
using Android.Webkit;
using Android.Widget;

int width = 480, height = 800;
string contacts = null;
for (int i = 0; i < args.Length; i++)
{
	if (args[i] == "--screen" && i + 1 < args.Length)
	{
		var size = args[++i].Split('x');
		width = int.Parse(size[0]); height = int.Parse(size[1]);
	}
	else if (args[i] == "--contacts" && i + 1 < args.Length) contacts = args[++i];
	else { Console.Error.WriteLine("usage: Device [--screen WxH] [--contacts FILE]"); return 2; }
}

Device.Reset(width, height);
if (contacts != null)
	foreach (var line in File.ReadAllLines(contacts).Where(l => l.Contains(';')))
	{
		var parts = line.Split(';', 2);
		Device.Contacts.Add((parts[0].Trim(), parts[1].Trim()));
	}

var app = Assembly.Load("Quickfax");
Type Activity(Func<Type, bool> which) => app.GetTypes().FirstOrDefault(t => typeof(Activity).IsAssignableFrom(t) && which(t));
var launcher = Activity(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true);

Console.WriteLine("commands: show | type ID TEXT | tap ID | item ID N | ok | pick N | back | start ACTIVITY | quit");
Run(() => Device.Launch(launcher));
bool echo = Console.IsInputRedirected;
string command;
while ((command = Console.ReadLine()) != null)
{
	command = command.Trim();
	if (command == "" || command.StartsWith("#")) continue;
	if (echo) Console.WriteLine("> " + command);
	var words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
	string Arg(int n) => words.Length > n ? words[n] : throw new ArgumentException("missing argument in: " + command);
	switch (words[0])
	{
		case "quit": return 0;
		case "show": Run(() => { }); break;
		case "type": Run(() => Device.Type(Arg(1), words.Length > 2 ? words[2] : "")); break;
		case "tap": Run(() => Device.Tap(Arg(1))); break;
		case "item": Run(() => Device.Item(Arg(1), int.Parse(Arg(2)))); break;
		case "ok": Run(Device.Ok); break;
		case "pick": Run(() => Device.Pick(int.Parse(Arg(1)))); break;
		case "back": Run(Device.Back); break;
		case "start":
			Run(() => Device.Launch(Activity(t => t.Name == Arg(1)) ?? throw new ArgumentException("no activity " + Arg(1))));
			break;
		default: Console.WriteLine("! unknown command: " + words[0]); break;
	}
}
return 0;

// Does what the user did, waits while a progress dialog or a page load is on screen, then shows the screen.
static void Run(Action action)
{
	try { action(); }
	catch (Exception ex) { Console.WriteLine("! " + (ex is TargetInvocationException t ? t.InnerException : ex).Message); }
	Device.WaitIdle();
	Show();
}

static void Show()
{
	var top = Device.Top;
	Console.WriteLine($"==== {top?.GetType().Name ?? "(home screen)"}{(top?.LayoutName != null ? " [" + top.LayoutName + "]" : "")} ====");
	if (top?.ContentView != null)
		foreach (var view in top.ContentView.All().Where(v => v.IdName != null))
			Console.WriteLine(Describe(view, "  "));
	foreach (var dialog in Device.Dialogs)
	{
		var button = (dialog as AlertDialog)?.PositiveButton;
		Console.WriteLine($"  +-- dialog: {dialog.Title} | {dialog.Message}{(button != null ? " [" + button + "]" : "")}");
	}
	if (Device.PickerOpen)
	{
		Console.WriteLine("  +-- contacts (pick N, or back):");
		for (int i = 0; i < Device.Contacts.Count; i++)
			Console.WriteLine($"      {i}: {Device.Contacts[i].Name}  {Device.Contacts[i].Number}");
	}
}

static string Describe(View view, string indent)
{
	string line = $"{indent}{view.IdName} ({view.GetType().Name}){(view.Enabled ? "" : " disabled")}";
	switch (view)
	{
		case TextView text: return line + ": " + text.Text;
		case ListView list:
			for (int i = 0; i < list.Count; i++)
				line += $"\n{indent}  {i}: " + string.Join(" | ", list.GetChildAt(i).All().OfType<TextView>().Select(t => t.Text));
			return line;
		case WebView web:
			// The page is shown as text, unlike a phone's WebView, which renders the HTML: closing
			// p and h1 tags and br tags become line breaks, every other tag is dropped, entities
			// are decoded and blank lines are skipped.
			string page = WebUtility.HtmlDecode(Regex.Replace(web.PageText, "<(/p|/h1|br)[^>]*>", "\n"));
			return line + "\n" + string.Join("\n", Regex.Replace(page, "<[^>]+>", "").Split('\n').Where(l => l.Trim() != "").Select(l => indent + "  " + l.Trim()));
		default: return line;
	}
}
