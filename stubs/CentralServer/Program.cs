// Stand-in for the central server (PAMAPIURL), which cannot be had here. The sync service (OfflineMultiTabService) and
// the offline API's OfflineLogSyncManual call it. It issues tokens to the API users of its data
// file, serves the users and tables of that file as compressed JSON (the shapes of APP_DAL RASynModels.cs
// and EFModels), and keeps every upload (logs, frames, command text, activity, SSH logs) in its
// store folder. Start: dotnet run --project stubs/CentralServer
using System;
using System.Collections.Concurrent;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Configuration;

namespace CentralServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            Build(args).Run();
        }

        public static WebApplication Build(string[] args)
        {
            WebApplication app = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory }).Build();
            string dataFile = Path.Combine(app.Environment.ContentRootPath, app.Configuration["DataFile"]);
            string store = Path.Combine(app.Environment.ContentRootPath, app.Configuration["StoreFolder"]);
            Directory.CreateDirectory(Path.Combine(store, "frames"));
            Console.WriteLine("Central stand-in: data " + dataFile + ", store " + store);
            ConcurrentDictionary<string, DateTime> tokens = new ConcurrentDictionary<string, DateTime>();
            object storeLock = new object();

            JsonNode Data(string section) => JsonNode.Parse(File.ReadAllText(dataFile))[section];
            IResult Reply(bool success, JsonNode result) => Results.Json(new JsonObject { ["success"] = success, ["result"] = result });
            void Keep(string name, JsonNode row)
            {
                lock (storeLock)
                {
                    File.AppendAllText(Path.Combine(store, name + ".jsonl"), row.ToJsonString() + "\n");
                }
            }

            // Form username/password are Base64 (URL-encoded or not); they must be an active API user.
            app.MapPost("/sellerixToken", (HttpRequest request) =>
            {
                IFormCollection form = request.ReadFormAsync().Result;
                string user = Encoding.UTF8.GetString(Convert.FromBase64String(form["username"].ToString().Replace(' ', '+')));
                string password = Encoding.UTF8.GetString(Convert.FromBase64String(form["password"].ToString().Replace(' ', '+')));
                bool known = Data("SyncAPIUsers")["sso_ApiUsers"].AsArray().Any(u =>
                    (string)u["Username"] == user && (string)u["Password"] == password && (long?)u["Active"] == 1);
                if (form["grant_type"] != "password" || !known)
                {
                    return Results.BadRequest(new JsonObject { ["error"] = "invalid_grant" });
                }
                string token = Guid.NewGuid().ToString("N");
                int seconds = app.Configuration.GetValue("TokenSeconds", 3600);
                tokens[token] = DateTime.UtcNow.AddSeconds(seconds);
                return Results.Json(new JsonObject { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = seconds });
            });

            app.Use(async (context, next) =>
            {
                string auth = context.Request.Headers.Authorization.ToString();
                string token = auth.StartsWith("Bearer ") ? auth.Substring(7) : "";
                if (!context.Request.Path.StartsWithSegments("/api") || (tokens.TryGetValue(token, out DateTime until) && until > DateTime.UtcNow))
                {
                    await next();
                }
                else
                {
                    context.Response.StatusCode = StatusCodes.Status401Unauthorized;
                }
            });

            app.MapPost("/api/OfflineSync/SyncAPIUsers", () => Reply(true, CompressString(Data("SyncAPIUsers").ToJsonString())));
            app.MapPost("/api/OfflineSync/SyncUsers", () => Reply(true, CompressString(Data("SyncUsers").ToJsonString())));
            app.MapPost("/api/OfflineSync/OfflineAllTableRecordsBatch1V2", () => Reply(true, CompressString(Data("OfflineAllTableRecordsBatch1").ToJsonString())));
            app.MapPost("/api/OfflineSync/OfflineAllTableRecordsBatch2V2", () => Reply(true, CompressString(Data("OfflineAllTableRecordsBatch2").ToJsonString())));
            app.MapPost("/api/OfflineSync/OfflineAllTableRecordsBatch3", () => Reply(true, CompressString(Data("OfflineAllTableRecordsBatch3").ToJsonString())));
            app.MapPost("/api/OfflineSync/OfflineTablesBatch1", () => Reply(true, CompressString(Data("OfflineTablesBatch1").ToJsonString())));
            app.MapPost("/api/OfflineSync/OfflineTablesBatch2", () => Reply(true, CompressString(Data("OfflineTablesBatch2").ToJsonString())));

            // Stores the ten log tables and gives every uploaded service session a central id.
            app.MapPost("/api/OfflineSync/OfflineLogSync", (JsonObject body) =>
            {
                JsonNode logs = JsonNode.Parse(DecompressString((string)body["Data"]));
                JsonArray mapping = new JsonArray();
                lock (storeLock)
                {
                    string mapFile = Path.Combine(store, "SessionIdMapping.jsonl");
                    int next = 1000 + (File.Exists(mapFile) ? File.ReadAllLines(mapFile).Length : 0);
                    foreach (JsonNode row in logs["sso_service_log"]?.AsArray() ?? new JsonArray())
                    {
                        JsonObject pair = new JsonObject { ["LocalSessionId"] = row["ssl_log_id"].ToString(), ["PAMSessionId"] = (++next).ToString() };
                        Keep("SessionIdMapping", pair);
                        mapping.Add(pair.DeepClone());
                    }
                    Keep("OfflineLogSync", logs);
                }
                return Reply(true, mapping);
            });

            app.MapPost("/api/CaptureLogImage/WriteLogImages", (JsonObject image) =>
            {
                if (image["ImageLog"] == null)
                {
                    return Reply(false, false);
                }
                byte[] frame = Convert.FromBase64String((string)image["ImageLog"]);
                if ((bool?)image["ImageCompressionEnable"] == true)
                {
                    using MemoryStream output = new MemoryStream();
                    using (GZipStream gzip = new GZipStream(new MemoryStream(frame), CompressionMode.Decompress))
                    {
                        gzip.CopyTo(output);
                    }
                    frame = output.ToArray();
                }
                string name = Path.GetFileName((string)image["ImageFileName"] ?? "");
                if (name == "")
                {
                    name = image["Epcho"] + "_" + Guid.NewGuid().ToString("N") + ".jpeg";
                }
                File.WriteAllBytes(Path.Combine(store, "frames", name), frame);
                image.Remove("ImageLog");
                Keep("WriteLogImages", image);
                return Reply(true, true);
            });

            app.MapPost("/api/Command/WriteCommandDataToDatabase", (JsonObject command) =>
            {
                Keep("WriteCommandDataToDatabase", command);
                return Reply(true, true);
            });

            app.MapPost("/api/servicedetails/updateSessionActivityLogs", (HttpRequest request) =>
            {
                JsonObject row = new JsonObject();
                foreach (string key in new[] { "sessionId", "miveniaConfig", "activityJson", "session_ended", "imagecaptured" })
                {
                    row[key] = request.Query[key].ToString();
                }
                Keep("updateSessionActivityLogs", row);
                return Reply(true, 1);
            });

            app.MapPost("/api/Logs/CommandSessionLog", (HttpRequest request) =>
            {
                JsonObject row = new JsonObject();
                foreach (var field in request.ReadFormAsync().Result)
                {
                    row[field.Key] = field.Value.ToString();
                }
                Keep("CommandSessionLog", row);
                return Reply(true, true);
            });

            return app;
        }

        // The offline API's packing (APP_Common.Helpers.Compress): UTF-8 text, GZip, Base64.
        public static string CompressString(string text)
        {
            using MemoryStream output = new MemoryStream();
            using (GZipStream gzip = new GZipStream(output, CompressionMode.Compress, true))
            {
                byte[] bytes = Encoding.UTF8.GetBytes(text);
                gzip.Write(bytes, 0, bytes.Length);
            }
            return Convert.ToBase64String(output.ToArray());
        }

        public static string DecompressString(string text)
        {
            using GZipStream gzip = new GZipStream(new MemoryStream(Convert.FromBase64String(text)), CompressionMode.Decompress);
            using StreamReader reader = new StreamReader(gzip, Encoding.UTF8);
            return reader.ReadToEnd();
        }
    }
}
