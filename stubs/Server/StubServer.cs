// Stand-in for the game's API server (not rebuilt): serves reply files from a folder and prints each request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Primitives;

/// <summary>Tiny file server that answers any host (also as an HTTP proxy) and prints one line per request.</summary>
public static class StubServer
{
	/// <summary>Starts the server on http://127.0.0.1:<paramref name="port"/> serving files from <paramref name="dir"/>; the caller stops/disposes the returned app.</summary>
	public static WebApplication Start(string dir, int port)
	{
		string root = Path.GetFullPath(dir);
		WebApplicationBuilder builder = WebApplication.CreateBuilder();
		builder.Logging.ClearProviders();
		builder.WebHost.UseUrls("http://127.0.0.1:" + port);
		WebApplication app = builder.Build();
		app.Run(context => Handle(context, root));
		app.Start();
		return app;
	}

	/// <summary>Logs the request, then answers with DIR/PATH.json, else DIR/PATH, else 404.</summary>
	static async Task Handle(HttpContext context, string root)
	{
		HttpRequest request = context.Request;
		string path = request.Path.HasValue ? request.Path.Value : "/";
		List<string> parts = new List<string> { request.Method, path };
		foreach (KeyValuePair<string, StringValues> pair in request.Query)
			foreach (string value in pair.Value) parts.Add(pair.Key + "=" + value);
		if (request.HasFormContentType)
		{
			IFormCollection form = await request.ReadFormAsync();
			foreach (KeyValuePair<string, StringValues> pair in form)
				foreach (string value in pair.Value) parts.Add(pair.Key + "=" + value);
			foreach (IFormFile upload in form.Files)
				parts.Add(upload.Name + "=" + upload.FileName + " (" + upload.Length + " bytes)");
		}
		Console.WriteLine(string.Join(" ", parts));
		Console.Out.Flush();

		string file = FindFile(root, path);
		if (file == null)
		{
			context.Response.StatusCode = StatusCodes.Status404NotFound;
			return;
		}
		string extension = Path.GetExtension(file).ToLowerInvariant();
		context.Response.ContentType = extension == ".json" ? "application/json" : extension == ".png" ? "image/png" : "application/octet-stream";
		context.Response.ContentLength = new FileInfo(file).Length;
		await context.Response.SendFileAsync(file);
	}

	/// <summary>Returns the full name of DIR/PATH.json or DIR/PATH if one is a file, else null.</summary>
	static string FindFile(string root, string path)
	{
		string full = Path.GetFullPath(Path.Combine(root, path.TrimStart('/')));
		if (File.Exists(full + ".json")) return full + ".json";
		return File.Exists(full) ? full : null;
	}
}
