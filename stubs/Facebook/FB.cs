// Stand-in for the Facebook SDK (Facebook.Unity, Facebook.MiniJSON) and the Graph API that fbm
// calls. Graph keeps players, friends and scores in memory, set by the example or a test, and
// answers the queries from them; results come back on a later frame, as from the network.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;
    public enum HttpMethod { GET, POST, DELETE }

    public interface IResult
    {
        string Error { get; }
        string RawResult { get; }
        bool Cancelled { get; }
    }

    public interface IGraphResult : IResult { Texture2D Texture { get; } }
    /// <summary>
    /// ILoginResult carries no AccessToken here, unlike the SDK's, so the new token is read from
    /// AccessToken.CurrentAccessToken.
    /// </summary>
    public interface ILoginResult : IResult { }
    /// <summary>
    /// IShareResult has no PostId here, unlike the SDK's.
    /// </summary>
    public interface IShareResult : IResult { }

    class Result : IGraphResult, ILoginResult, IShareResult
    {
        public string Error { get; set; }
        public string RawResult { get; set; }
        public bool Cancelled { get; set; }
        public Texture2D Texture { get; set; }
    }

    public class AccessToken
    {
        public static AccessToken CurrentAccessToken { get; internal set; }
        public string UserId { get; internal set; }
        /// <summary>
        /// The SDK's AccessToken exposes the granted permissions as Permissions, along with
        /// TokenString and ExpirationTime, which this class lacks.
        /// </summary>
        internal HashSet<string> permissions = new HashSet<string>();
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        /// <summary>
        /// Tokens here never expire; the SDK's IsLoggedIn also needs the token's expiration time to
        /// lie ahead.
        /// </summary>
        public static bool IsLoggedIn { get { return AccessToken.CurrentAccessToken != null; } }

        public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
        {
            // onHideUnity and authResponse are ignored; the SDK calls onHideUnity when its own
            // views hide or show the game.
            IsInitialized = true;
            Host.After(0, () => { if (onInitComplete != null) onInitComplete(); });
        }

        public static void ActivateApp() { Graph.activations++; }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, Graph.refuseLogin, callback);
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
        {
            LogIn(permissions, Graph.refusePublish, callback);
        }

        /// <summary>The login dialog: the player Graph.loginAs signs in, or cancels when refused.</summary>
        static void LogIn(IEnumerable<string> permissions, bool refuse, FacebookDelegate<ILoginResult> callback)
        {
            Host.After(0, () =>
            {
                var result = new Result { Cancelled = refuse || Graph.loginAs == null };
                if (!result.Cancelled)
                {
                    if (AccessToken.CurrentAccessToken == null || AccessToken.CurrentAccessToken.UserId != Graph.loginAs)
                        AccessToken.CurrentAccessToken = new AccessToken { UserId = Graph.loginAs };
                    // Every requested permission is granted; in the SDK the player may decline
                    // some.
                    AccessToken.CurrentAccessToken.permissions.UnionWith(permissions ?? new string[0]);
                }
                if (callback != null) callback(result);
            });
        }

        public static void LogOut() { AccessToken.CurrentAccessToken = null; }

        public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
        {
            Host.After(0, () =>
            {
                Result result = Graph.Query(query, method, formData ?? new Dictionary<string, string>());
                if (callback != null) callback(result);
            });
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            var post = new Dictionary<string, string> { { "link", link.ToString() }, { "name", linkName }, { "caption", linkCaption }, { "description", linkDescription } };
            Host.After(0, () =>
            {
                // No dialog is shown and the result is never cancelled; toId, picture and
                // mediaSource are ignored.
                Result result = IsLoggedIn ? Graph.Post("feed share", post, false) : new Result { Error = "not logged in" };
                if (callback != null) callback(result);
            });
        }
    }

    public static class Graph
    {
        public static Dictionary<string, string> players = new Dictionary<string, string>();
        public static Dictionary<string, HashSet<string>> friends = new Dictionary<string, HashSet<string>>();
        public static Dictionary<string, int> scores = new Dictionary<string, int>();
        public static List<string> posts = new List<string>();
        public static List<string> queries = new List<string>();
        public static string loginAs;
        public static bool refuseLogin, refusePublish, failPosts;
        public static int activations;

        public static void AddPlayer(string id, string name)
        {
            players[id] = name;
            friends[id] = new HashSet<string>();
        }

        public static void AddFriends(string a, string b)
        {
            friends[a].Add(b);
            friends[b].Add(a);
        }

        static JsonObject User(string id) { return new JsonObject { ["id"] = id, ["name"] = players[id] }; }

        static JsonObject Score(string id) { return new JsonObject { ["score"] = scores[id], ["user"] = User(id) }; }

        /// <summary>A picture's side as the query asks for it; Facebook's default picture is 50 wide and high.</summary>
        static int Size(string query, string side)
        {
            Match m = Regex.Match(query, "[?&]" + side + @"=(\d+)");
            return m.Success ? int.Parse(m.Groups[1].Value) : 50;
        }

        static Result Ok(JsonNode node) { return new Result { RawResult = node.ToJsonString() }; }

        internal static Result Query(string query, HttpMethod method, IDictionary<string, string> form)
        {
            queries.Add(method + " " + query);
            string path = query.TrimStart('/').Split('?')[0];
            string me = AccessToken.CurrentAccessToken != null ? AccessToken.CurrentAccessToken.UserId : null;
            if (path.StartsWith("me") && me == null)
                return new Result { Error = "An active access token must be used to query information about the current user." };
            Match limit = Regex.Match(query, @"[?&]limit=(\d+)");
            switch (method + " " + path)
            {
                case "GET me":
                    // The query's fields parameter is ignored: me always answers with id and
                    // first_name, where the Graph API returns the fields asked for.
                    return Ok(new JsonObject { ["id"] = me, ["first_name"] = players[me].Split(' ')[0] });
                case "GET me/scores":
                    return Ok(new JsonObject { ["data"] = new JsonArray(scores.ContainsKey(me) ? new JsonNode[] { Score(me) } : new JsonNode[0]) });
                case "POST me/scores":
                    scores[me] = int.Parse(form["score"]);
                    return Ok(new JsonObject { ["success"] = true });
                case "GET me/friends":
                    return Ok(new JsonObject { ["data"] = new JsonArray(friends[me].Select(f => (JsonNode)User(f)).ToArray()) });
                case "GET app/scores":
                    var board = (me == null ? new string[0] : friends[me].Append(me)).Where(scores.ContainsKey)
                        .OrderByDescending(id => scores[id]).Take(limit.Success ? int.Parse(limit.Groups[1].Value) : 25);
                    return Ok(new JsonObject { ["data"] = new JsonArray(board.Select(id => (JsonNode)Score(id)).ToArray()) });
            }
            if (method == HttpMethod.GET && path.EndsWith("/picture"))
            {
                string id = path.Split('/')[0];
                if (!players.ContainsKey(id)) return new Result { Error = "Unsupported get request." };
                return new Result { RawResult = "", Texture = new Texture2D(Size(query, "width"), Size(query, "height")) { name = id } };
            }
            if (method == HttpMethod.POST && me != null)
                return Post(query, form, true);
            return new Result { Error = "Unknown path components: /" + path };
        }

        /// <summary>A post through the API needs the publish permission; any post fails while failPosts is set.</summary>
        internal static Result Post(string what, IDictionary<string, string> form, bool needsPublish)
        {
            posts.Add(what + " " + string.Join("&", form.Select(f => f.Key + "=" + f.Value)));
            if (failPosts || (needsPublish && !AccessToken.CurrentAccessToken.permissions.Contains("publish_actions")))
                return new Result { Error = "(#200) The user hasn't authorized the application to perform this action" };
            return Ok(new JsonObject { ["id"] = AccessToken.CurrentAccessToken.UserId + "_" + posts.Count });
        }
    }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
        /// <summary>Objects become Dictionary&lt;string, object&gt;, arrays List&lt;object&gt;, whole numbers long.</summary>
        public static object Deserialize(string json)
        {
            // A null string throws ArgumentNullException from JsonDocument.Parse here, while
            // MiniJSON's Deserialize returns null for null.
            try { using (var doc = JsonDocument.Parse(json)) return Convert(doc.RootElement); }
            catch (JsonException) { return null; }
        }

        static object Convert(JsonElement e)
        {
            switch (e.ValueKind)
            {
                case JsonValueKind.Object: return e.EnumerateObject().ToDictionary(p => p.Name, p => Convert(p.Value));
                case JsonValueKind.Array: return e.EnumerateArray().Select(Convert).ToList();
                case JsonValueKind.String: return e.GetString();
                case JsonValueKind.Number: long l; return e.TryGetInt64(out l) ? (object)l : e.GetDouble();
                case JsonValueKind.True: return true;
                case JsonValueKind.False: return false;
                default: return null;
            }
        }
    }
}
