// Stand-ins for the game's servers, answered in process through WWW by host name: the game
// storage (submit.php, request.php) and the push service (register.php, unregister.php, under
// both hosts that Notification.cs and Notification_v2.cs name). Every request is recorded.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace Servers
{
    public static class Web
    {
        public static List<string> requests = new List<string>();
        public static bool offline;
        public static Dictionary<string, Func<string, Dictionary<string, string>, string>> hosts =
            new Dictionary<string, Func<string, Dictionary<string, string>, string>>
            {
                { "game-storage.selderio.com", GameStorage.Answer },
                { "push.service.example", PushService.Answer },
                { "push.notify-service.example", PushService.Answer },
            };

        /// <summary>The reply text, or null when no server answers for the host.</summary>
        public static string Answer(string url, Dictionary<string, string> form)
        {
            var uri = new Uri(url);
            Func<string, Dictionary<string, string>, string> server;
            if (offline || !hosts.TryGetValue(uri.Host, out server)) return null;
            string reply = server(uri.AbsolutePath, form);
            requests.Add(url + " " + string.Join("&", form.Select(f => f.Key + "=" + f.Value)) + " -> " + reply);
            return reply;
        }

        static JsonSerializerOptions plain = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };

        internal static string Ok(JsonNode data)
        {
            return new JsonObject { ["status"] = "ok", ["data"] = data }.ToJsonString(plain);
        }

        internal static string Err(string message)
        {
            return new JsonObject { ["status"] = "err", ["message"] = message }.ToJsonString(plain);
        }

        internal static string Missing(Dictionary<string, string> form, params string[] fields)
        {
            string missing = fields.FirstOrDefault(f => !form.ContainsKey(f) || form[f].Length == 0);
            return missing == null ? null : Err("missing " + missing);
        }
    }

    /// <summary>Keeps each user's data table by game and user.</summary>
    public static class GameStorage
    {
        public static Dictionary<string, string> tables = new Dictionary<string, string>();

        internal static string Answer(string path, Dictionary<string, string> form)
        {
            switch (path)
            {
                case "/submit.php":
                    string bad = Web.Missing(form, "user_id", "game_id", "token", "data");
                    if (bad != null) return bad;
                    if (!(JsonNode.Parse(form["data"]) is JsonObject)) return Web.Err("data is not a table");
                    tables[form["game_id"] + "/" + form["user_id"]] = form["data"];
                    return Web.Ok(form["data"]);
                case "/request.php":
                    bad = Web.Missing(form, "user_id", "game_id");
                    if (bad != null) return bad;
                    string table;
                    tables.TryGetValue(form["game_id"] + "/" + form["user_id"], out table);
                    return Web.Ok(JsonNode.Parse(table ?? "{}"));
                default:
                    return Web.Err("unknown path " + path);
            }
        }
    }

    /// <summary>Keeps the registered (app, user, device token) entries.</summary>
    public static class PushService
    {
        public static HashSet<string> registrations = new HashSet<string>();

        internal static string Answer(string path, Dictionary<string, string> form)
        {
            string bad = Web.Missing(form, "appid", "token", "d");
            if (bad != null) return bad;
            string user;
            form.TryGetValue("u", out user);
            string entry = form["appid"] + "/" + user + "/" + form["d"];
            switch (path)
            {
                case "/android/register.php": registrations.Add(entry); return Web.Ok(entry);
                case "/android/unregister.php": registrations.Remove(entry); return Web.Ok(entry);
                default: return Web.Err("unknown path " + path);
            }
        }
    }
}
