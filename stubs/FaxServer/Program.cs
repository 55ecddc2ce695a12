// Stand-in for the online fax service: the console program.
// dotnet run --project stubs/FaxServer -- --port 8080 --account EMAIL:PASSWORD:USERID:TYPE ...
using FaxServer;

int port = 8080;
var accounts = new List<Account>();
for (int i = 0; i < args.Length; i++)
{
	if (args[i] == "--port" && i + 1 < args.Length) port = int.Parse(args[++i]);
	else if (args[i] == "--account" && i + 1 < args.Length) accounts.Add(Account.Parse(args[++i]));
	else { Console.Error.WriteLine("usage: FaxServer [--port N] --account EMAIL:PASSWORD:USERID:TYPE ..."); return 2; }
}
var server = new Server(accounts) { Log = Console.WriteLine };
server.Start(port);
Console.WriteLine($"fax service on {server.Url} with {accounts.Count} account(s)");
await Task.Delay(Timeout.Infinite);
return 0;
