// Entry point of the stand-in API server: `dotnet run --project stubs/Server -- DIR PORT`.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.Hosting;

/// <summary>Command line entry point.</summary>
public static class Program
{
	/// <summary>Starts <see cref="StubServer"/> with DIR and PORT from the command line and waits until Ctrl+C.</summary>
	public static int Main(string[] args)
	{
		if (args.Length != 2 || !int.TryParse(args[1], out int port))
		{
			Console.Error.WriteLine("usage: Server DIR PORT");
			return 2;
		}
		using (WebApplication app = StubServer.Start(args[0], port))
		{
			Console.Error.WriteLine("Serving " + args[0] + " on " + string.Join(" ", app.Urls));
			app.WaitForShutdown();
		}
		return 0;
	}
}
