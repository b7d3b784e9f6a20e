// Stand-in for the Misania CMS: GET /{key} serves content/{key}.json, POST /tiptop stores the
// posted tip. Start it with: dotnet run --project stubs/Cms -- --urls http://127.0.0.1:5080
using System.Collections.Concurrent;
using System.Text.Json;

CmsServer.Build(args).Run();

public static class CmsServer
{
	/// <summary>
	/// The keys asked for, in order.
	/// </summary>
	public static readonly ConcurrentQueue<string> Requests = new();

	public static readonly ConcurrentQueue<JsonElement> TipTops = new();

	public static WebApplication Build(string[] args)
	{
		var builder = WebApplication.CreateBuilder(args);
		builder.Logging.SetMinimumLevel(LogLevel.Warning);
		var app = builder.Build();
		var content = Path.Combine(AppContext.BaseDirectory, "content");

		app.MapGet("/{key}", (string key) =>
		{
			Requests.Enqueue(key);
			var file = Path.Combine(content, key + ".json");
			return File.Exists(file) ? Results.Text(File.ReadAllText(file), "application/json") : Results.NotFound();
		});
		app.MapPost("/tiptop", (JsonElement tipTop) =>
		{
			TipTops.Enqueue(tipTop);
			Console.WriteLine($"tiptop: {tipTop}");
			return Results.Ok();
		});
		return app;
	}
}
