/*
 * Sends a player's save data to a remote storage service and fetches it back, from one object that
 * persists across scenes. Submit and Request each build a form with the user id and game id;
 * Submit also adds a token and the data encoded as JSON. Each then starts a coroutine that posts
 * the form and waits for the reply. The reply's JSON body is routed by its status field: "ok"
 * passes the data field to the success callback, "err" passes the message to the error callback,
 * and any other status or a transport error also goes to the error callback. Both callbacks are
 * optional.
 */
using UnityEngine;
using System.Collections;

public class ConnectorController : MonoBehaviour
{
    private static ConnectorController _Instance = null;

    private const string URL_SUBMIT = "https://game-storage.selderio.com/submit.php";
    private const string URL_REQUEST = "https://game-storage.selderio.com/request.php";

    public static ConnectorController GetInstance()
    {
        return _Instance;
    }

    void Awake()
    {
        // Any later copy destroys itself and returns before DontDestroyOnLoad, so only the first
        // object persists and GetInstance keeps returning it.
        if (_Instance != null)
        {
			Destroy(gameObject);
			return;
        }
        DontDestroyOnLoad(gameObject);
        _Instance = this;
    }

    public void Submit(string fb_id, string fb_token, Hashtable data, System.Action<string> on_success = null, System.Action<string> on_error = null)
    {
        // The whole table becomes one JSON string, sent as a single form field.
        string data_str = Pritaza.MiniJSON.jsonEncode(data);

        WWWForm form = new WWWForm();
        form.AddField("user_id", fb_id);
        form.AddField("game_id", GameData.SELDERIOGameID);
        form.AddField("token", fb_token);
        form.AddField("data", data_str);

        StartCoroutine(WaitForSubmit(new WWW(URL_SUBMIT, form), on_success, on_error));
    }

    IEnumerator WaitForSubmit(WWW www, System.Action<string> on_success, System.Action<string> on_error)
    {
        // The using block disposes the request when the coroutine ends, whichever branch ran.
        using (www)
        {
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                print(www.text);

                Hashtable tb = Pritaza.MiniJSON.jsonDecode(www.text) as Hashtable;
                // On "ok" the data field is passed on in string form, whereas WaitForRequest
                // passes it on as a table.
                if (tb["status"].ToString().Equals("ok"))
                {
                    if (on_success != null)
                        on_success(tb["data"].ToString());
					
                }
                else if (tb["status"].ToString().Equals("err"))
                {
                    if (on_error != null)
                        on_error("www.error: " + tb["message"].ToString());
					
                }
                else
                {
                    if (on_error != null)
                        on_error("status: unknow type");

                }
            }
            else
            {
                if (on_error != null)
                    on_error("www.error: " + www.error);
				
            }
        }
    }

    public void Request(string fb_id, System.Action<Hashtable> on_success = null, System.Action<string> on_error = null)
    {
        WWWForm form = new WWWForm();
        form.AddField("user_id", fb_id);
        form.AddField("game_id", GameData.SELDERIOGameID);

        StartCoroutine(WaitForRequest(new WWW(URL_REQUEST, form), on_success, on_error));
    }

    IEnumerator WaitForRequest(WWW www, System.Action<Hashtable> on_success, System.Action<string> on_error)
    {
        using (www)
        {
            yield return www;
            if (string.IsNullOrEmpty(www.error))
            {
                // Same status routing as WaitForSubmit, but the data field is cast with as, so a
                // data value that is not a JSON object reaches the success callback as null.
                Hashtable tb = Pritaza.MiniJSON.jsonDecode(www.text) as Hashtable;
                if (tb["status"].ToString().Equals("ok"))
                {
                    if (on_success != null)
                        on_success(tb["data"] as Hashtable);
					
                }
                else if (tb["status"].ToString().Equals("err"))
                {
                    if (on_error != null)
                        on_error("www.error: " + tb["message"].ToString());
					
                }
                else
                {
                    if (on_error != null)
                        on_error("status: unknow type");

                }
            }
            else
            {
                if (on_error != null)
                    on_error("www.error: " + www.error);
				
            }
        }
    }
}
