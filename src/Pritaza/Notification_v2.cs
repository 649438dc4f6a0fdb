/*
 * Bridges Unity to a Java notification class on Android: Notification_Binder forwards setup,
 * scheduling and cancelling as static Java calls, and Notification_v2 is the scene singleton that
 * runs server registration for remote notifications. Java reports back through the public Event*
 * methods on the GameObject whose name is passed to setup. Register posts to the register endpoint
 * only once both a device token (from EventRemoteNotificationReady) and a user name (from Login)
 * are known. Results are kept in PlayerPrefs, so a repeat registration within three hours is
 * skipped and a pending unregister survives restarts. Subclasses supply the app values and
 * override OnLocalNotification and OnRemoteNotification.
 */
using UnityEngine;
using System.Collections;

namespace Pritaza
{

public class 
Notification_Binder
{
	/// <summary>
	/// Filled on the first getNative call and reused, so the Java class is looked up once.
	/// </summary>
	static AndroidJavaClass Native = null;

	static AndroidJavaClass
	getNative()
	{
		if (Native == null) {
		Native = new AndroidJavaClass("pritaza.Notification");
		}
		return Native;
	}

	public static void
	Setup(string listener_, bool local, bool remote, string gcm_sender_id)
	{
		// The order of the array must match the Java setup method's parameters; listener_ is the
		// name of the GameObject that receives the Event* callbacks.
		getNative().CallStatic("setup", 
		                       new object[]{listener_, local, remote, gcm_sender_id});
	}

	/**
		@param	key			唯一 KEY，用来识别送出的 Notification 供 取消排程 时使用
		@param	time		秒数
		@param	message		内容
		@param	data		自订资料
	 */
	public static void
	Schedule(string key, int time, string message, string data)
	{	
		getNative().CallStatic(
			"schedule", new object[] { key, time, message, data });
	}

	/**
		@param	key		用 Schedule 时带的 key
	 */
	public static void
	Cancel(string key)
	{
		getNative().CallStatic("cancel", new object[] { key });
	}
};

public abstract class 
Notification_v2 : MonoBehaviour
{
	public class 
	Payload
	{
		public string				message;
		/// <summary>
		/// On receipt this is the decoded JSON table minus its "_msg" entry; for Schedule it is
		/// encoded back to JSON.
		/// </summary>
		public System.Collections.IDictionary	data;
		
		public 
		Payload()
		{
			/* NO thing */
		}
		
		public 
		Payload(string m)
		{
			message = m;
		}

		public 
		Payload(string m, System.Collections.IDictionary d)
		{
			message = m;
			// Copies d into a new Hashtable, so later changes to the caller's dictionary do not
			// reach this payload.
			data = new System.Collections.Hashtable(d);
		}
	};

	/// <summary>
	/// Set by the first Awake; later instances destroy themselves, so the static Login and Logout
	/// reach the first one.
	/// </summary>
	static Notification_v2	instance_ = null;
	public static Notification_v2	instance { get { return instance_; } }

	[SerializeField] bool	localNotificationEnabled;
	[SerializeField] bool	remoteNotificationEnabled;

	const string	registerUrl = "https://push.notify-service.example/android/register.php";
	const string	unregisterUrl = "https://push.notify-service.example/android/unregister.php";

	/// <summary>
	/// The first three keys record the last successful registration (user, token, time); the last
	/// three record a pending unregister and the user and token to send with it.
	/// </summary>
	const string	PROPERTY_NOTIFY_USER = "_rnur";
	const string	PROPERTY_NOTIFY_TOKEN = "_rntk";
	const string	PROPERTY_NOTIFY_TIME = "_rnti";
	const string	PROPERTY_UNREGISTER_NEED = "_rnurn";
	const string	PROPERTY_UNREGISTER_USER = "_rnuru";
	const string	PROPERTY_UNREGISTER_TOKEN = "_rnurt";
	/// <summary>
	/// Register needs both to be non-null; the token comes from Java and the user from Login.
	/// </summary>
	string		currentUsername;
	string		currentDeviceToken;

	/// <summary>
	/// Reference instant for Now(); the value stored under PROPERTY_NOTIFY_TIME is seconds since
	/// this local time.
	/// </summary>
	readonly System.DateTime ORIGIN = new System.DateTime(2000, 1, 1, 0, 0, 0, System.DateTimeKind.Local);

	public void
	Awake()
	{
		if (instance_ != null) {
			// Removes the duplicate GameObject so only one object answers the Java callbacks.
			Destroy(gameObject);
			return;
		}
			
		// Kept across scene loads so the GameObject that Java messages by name stays alive.
		DontDestroyOnLoad(gameObject);

		instance_ = this;
	}
	
	public void
	Start()
	{
		Setup();
	}
		
	public void
	Setup()
	{
		// Runs before the Java setup, so an unregister left from an earlier session is sent first;
		// it returns at once if none is pending.
		Unregister();	// 嘗試取消未完成的登出動作

		// The GameObject's name goes to Java as the listener.
		Notification_Binder.Setup(
		name, localNotificationEnabled, remoteNotificationEnabled, GetGCMNumber());
	}

	public abstract string GetGCMNumber();
	public abstract string GetAppID();
	public abstract string GetAppToken();

	/**
	   宣告下一次 Notification時間。
		@param	key					唯一 KEY，用來識別送出的 Notification 供 取消排程 時使用
		@param	seconds_from_now	秒數
		@param	payload				訊息內容與自訂資料
	*/
	public static void
	Schedule(string key, int seconds_from_now, Notification_v2.Payload payload)
	{
		// Null data becomes an empty table, so the Java side always gets an encoded object instead
		// of null.
		System.Collections.Hashtable	dataTable = 
			(payload.data != null) ? (new System.Collections.Hashtable(payload.data)) : (new System.Collections.Hashtable());
		string		dataString = MiniJSON.jsonEncode(dataTable); 

		Notification_Binder.Schedule(key, seconds_from_now, payload.message, dataString);
	}

	public static void
	Schedule(string key, int seconds_from_now, string message)
	{
		// An empty data string means the notification carries no custom fields.
		Notification_Binder.Schedule(key, seconds_from_now, message, string.Empty);
	}

	public static void
	Schedule(string key, int seconds_from_now, string message, string userdata)
	{
		Notification_Binder.Schedule(key, seconds_from_now, message, userdata);
	}
	
	public static void
	Cancel(string key)
	{
		Notification_Binder.Cancel(key);
	}

	public static void
	Login(string username)
	{
		// A call made before any Awake only logs; the user name is not kept.
		if (instance_ == null) {
			Debug.LogError("instance == null");
			return;
		}
			
		instance_.SetUser(username);
	}

	public static void
	Logout()
	{
		if (instance_ == null) {
			Debug.LogError("instance == null");
			return;
		}
		
		instance_.ResetUser();
	}

	public void
	SetUser(string username)
	{
		// The name is stored even if Register returns early for lack of a token, so
		// EventRemoteNotificationReady can finish the registration later.
		currentUsername = username;

		Register();
	}

	public void
	ResetUser()
	{
		// Both keys exist only after a successful registration; with either missing the server
		// holds nothing to remove.
		if (PlayerPrefs.HasKey(PROPERTY_NOTIFY_USER) == false || PlayerPrefs.HasKey(PROPERTY_NOTIFY_TOKEN) == false) {
			return;// 沒註冊過而已，無事可做
		}
	
		PlayerPrefs.DeleteKey(PROPERTY_NOTIFY_USER);
		PlayerPrefs.DeleteKey(PROPERTY_NOTIFY_TOKEN);
		PlayerPrefs.DeleteKey(PROPERTY_NOTIFY_TIME);

		// The flag is saved before the request, so if the app quits or the request fails, the next
		// Setup retries Unregister. The user and token it sends were stored at registration and
		// are not deleted here.
		PlayerPrefs.SetInt(PROPERTY_UNREGISTER_NEED, 1);
		PlayerPrefs.Save();

		Unregister();
	}

	void
	Register()
	{
		// Waits until both halves are known; whichever arrives second triggers the request.
		if (currentUsername == null || currentDeviceToken == null) {
			return;
		}

		//讀取暫存記錄，若相同 TOKEN將略過註冊
		if (PlayerPrefs.HasKey(PROPERTY_NOTIFY_USER) &&
		    PlayerPrefs.GetString(PROPERTY_NOTIFY_USER, string.Empty).Equals(currentUsername) &&
		    PlayerPrefs.GetString(PROPERTY_NOTIFY_TOKEN, string.Empty).Equals(currentDeviceToken) &&
		    PlayerPrefs.HasKey(PROPERTY_NOTIFY_TIME)) {
			// On a parse failure prev_time stays 0, the gap to Now() is huge, and registration is
			// sent again.
			double prev_time = 0;
			string time_value = PlayerPrefs.GetString(PROPERTY_NOTIFY_TIME);

			try { prev_time = double.Parse(time_value); } catch (System.Exception e) { print(e); }

			// Skips only when the same user and token were registered within 10800 seconds, e.g.
			// stored 1000000 and now 1005000 gives 5000, so no request; Abs also covers a clock
			// set backwards.
			if (System.Math.Abs(prev_time-Now()) <= (3600*3) ) {// 三個小時內不重送註冊
				return;
			}
		}




		// The form carries the app id and token plus the user and device token; the coroutine
		// records the result.
		StartCoroutine(WaitForRegisterCompleted(new WWW(registerUrl, SetupForm(currentUsername, currentDeviceToken))));
	}

	IEnumerator
	WaitForRegisterCompleted(WWW www)
	{
		// The using block disposes the WWW once the response is handled or the coroutine ends.
		using (www) {
			yield return www;

			if (string.IsNullOrEmpty(www.error)) {
				System.Collections.Hashtable response = (System.Collections.Hashtable)MiniJSON.jsonDecode(www.text);
				
				// Only a reply whose "status" is "ok" is recorded; an error or another status
				// leaves PlayerPrefs as it was, so the next Register tries again.
				if (response["status"].Equals("ok")) {

					PlayerPrefs.SetString(PROPERTY_NOTIFY_USER, currentUsername);
					PlayerPrefs.SetString(PROPERTY_NOTIFY_TOKEN, currentDeviceToken);
					// Stored as text because Register reads it back with double.Parse.
					PlayerPrefs.SetString(PROPERTY_NOTIFY_TIME, Now().ToString());

					// Kept separately because ResetUser deletes the NOTIFY keys before Unregister
					// reads these.
					PlayerPrefs.SetString(PROPERTY_UNREGISTER_USER, currentUsername);
					PlayerPrefs.SetString(PROPERTY_UNREGISTER_TOKEN, currentDeviceToken);
					
					PlayerPrefs.Save();
				}
			}
		}
	}

	void
	Unregister()
	{
		// Set only by ResetUser; cleared only after the server answers "ok".
		if (PlayerPrefs.HasKey(PROPERTY_UNREGISTER_NEED) == false) {
			return;
		}

		string	username = PlayerPrefs.GetString(PROPERTY_UNREGISTER_USER);
		string	token = PlayerPrefs.GetString(PROPERTY_UNREGISTER_TOKEN);

		StartCoroutine(WaitForUnregisterCompleted(new WWW(unregisterUrl, SetupForm(username, token))));
	}

	IEnumerator
	WaitForUnregisterCompleted(WWW www)
	{
		using (www) {
			yield return www;
			
			if (string.IsNullOrEmpty(www.error)) {
				System.Collections.Hashtable response = (System.Collections.Hashtable)MiniJSON.jsonDecode(www.text);
				
				// On failure the flag and pair stay, so the next Setup or Logout sends the
				// unregister again.
				if (response["status"].Equals("ok")) {
					PlayerPrefs.DeleteKey(PROPERTY_UNREGISTER_NEED);
					PlayerPrefs.DeleteKey(PROPERTY_UNREGISTER_USER);
					PlayerPrefs.DeleteKey(PROPERTY_UNREGISTER_TOKEN);
					
					PlayerPrefs.Save();
				}
			}
		}
	}

	WWWForm
	SetupForm(string username, string deviceToken)
	{
		WWWForm	form = new WWWForm();
		form.AddField("appid", GetAppID());
		form.AddField("token", GetAppToken());

		// An empty user name leaves the "u" field out, sending only the device token.
		if (username.Length > 0) {
			form.AddField("u", username);
		}

		form.AddField("d", deviceToken);

		return form;	
	}

	double
	Now()
	{
		// For example, 2000-01-02 00:00 local time gives 86400.
		return System.DateTime.Now.Subtract(ORIGIN).TotalSeconds;
	}

	//--------------------------------------------------------------------------
	// message event handler for java
	public void
	EventLocalNotification(string payload_string)
	{
		// The JSON object must carry the message text under "_msg"; every other entry becomes
		// payload data.
		System.Collections.Hashtable	payload_hashtable = (System.Collections.Hashtable)MiniJSON.jsonDecode(payload_string);

		Notification_v2.Payload	payload = new Notification_v2.Payload();

		if (!payload_hashtable.Contains("_msg")) {
			return;	// 沒有這個必要是不可能送出來的，但萬一是惡意破壞，就直接無視
		}
		
		payload.message = payload_hashtable["_msg"].ToString();
		// data is the same table, so removing "_msg" afterwards also drops it from data.
		payload.data = payload_hashtable;
		payload_hashtable.Remove("_msg");

		OnLocalNotification(payload);
	}

	public void
	EventRemoteNotificationReady(string deviceToken)
	{
		// Register sends now if Login has already run; otherwise a later Login sends it.
		currentDeviceToken = deviceToken;
		Register();

		print("Remote Notification initiaize " + deviceToken);
	}

	public void
	EventRemoteNotificationFailed(string status)
	{
		print("Remote Notification initialize failed");
	}

	public void
	EventRemoteNotification(string payload_string)
	{
		// Same steps as EventLocalNotification, ending in OnRemoteNotification.
		System.Collections.Hashtable	payload_hashtable = (System.Collections.Hashtable)MiniJSON.jsonDecode(payload_string);

		Notification_v2.Payload	payload = new Notification_v2.Payload();

		if (!payload_hashtable.Contains("_msg")) {
			return;	// 沒有這個必要是不可能送出來的，但萬一是惡意破壞，就直接無視
		}
			
		payload.message = payload_hashtable["_msg"].ToString();
		payload.data = payload_hashtable;
		payload_hashtable.Remove("_msg");

		OnRemoteNotification(payload);
	}

	//--------------------------------------------------------------------------
	public virtual void
	OnLocalNotification(Notification_v2.Payload payload)
	{
		// NO thing
	}

	public virtual void
	OnRemoteNotification(Notification_v2.Payload payload)
	{
		// NO thing
	}
}

};		// end of the namespace: Pritaza
