// Stand-in for the HSM key API (the Utimaco HSM behind a REST service), which cannot be had here.
// TalveRel.HSMCommonFunction calls it through GartaTro.APIClient: POST /sellerixToken (form
// username/password in Base64, grant_type=password) gives a bearer token to a user of its data
// file; POST api/HSMUtimaco/ReadDataFromHSMUtimaco with that token and {HSMLabel, HSMPwd, HSMSlot}
// answers {Success, Result: [{Udek1, Udek2, StartDate, EndDate}]} with the keys of the matching slot
// of the data file. Start: dotnet run --project stubs/HSMServer -- --urls http://127.0.0.1:5090
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace HSMServer
{
    public class Program
    {
        public static void Main(string[] args)
        {
            WebApplication app = WebApplication.CreateBuilder(new WebApplicationOptions { Args = args, ContentRootPath = AppContext.BaseDirectory }).Build();
            string dataFile = Path.Combine(app.Environment.ContentRootPath, app.Configuration["DataFile"] ?? "data.json");
            ConcurrentDictionary<string, bool> tokens = new ConcurrentDictionary<string, bool>();
            JsonNode Data() => JsonNode.Parse(File.ReadAllText(dataFile));
            string FromBase64(string value) => Encoding.UTF8.GetString(Convert.FromBase64String(value.Replace(' ', '+')));

            app.MapPost("/sellerixToken", (HttpRequest request) =>
            {
                IFormCollection form = request.ReadFormAsync().Result;
                string user = FromBase64(form["username"].ToString()), password = FromBase64(form["password"].ToString());
                bool known = Data()["Users"].AsArray().Any(u => (string)u["UserName"] == user && (string)u["Password"] == password);
                if (form["grant_type"] != "password" || !known)
                    return Results.BadRequest(new JsonObject { ["error"] = "invalid_grant" });
                string token = Guid.NewGuid().ToString("N");
                tokens[token] = true;
                return Results.Json(new JsonObject { ["access_token"] = token, ["token_type"] = "bearer", ["expires_in"] = 3600 });
            });

            app.MapPost("/api/HSMUtimaco/ReadDataFromHSMUtimaco", (HttpRequest request) =>
            {
                string auth = request.Headers.Authorization.ToString();
                if (!auth.StartsWith("Bearer ") || !tokens.ContainsKey(auth.Substring(7)))
                    return Results.Unauthorized();
                JsonNode input = JsonNode.Parse(new StreamReader(request.Body).ReadToEndAsync().Result);
                JsonNode slot = Data()["Slots"].AsArray().FirstOrDefault(s => (int)s["HSMSlot"] == (int)input["HSMSlot"]
                    && (string)s["HSMLabel"] == (string)input["HSMLabel"] && (string)s["HSMPwd"] == (string)input["HSMPwd"]);
                if (slot == null)
                    return Results.Json(new JsonObject { ["Success"] = false, ["Message"] = "slot, label or password not found" });
                return Results.Json(new JsonObject { ["Success"] = true, ["Result"] = slot["Keys"].DeepClone() });
            });

            app.Run();
        }
    }
}
