/*
 * Singleton MonoBehaviour that schedules local notifications through Notification_Binder and
 * registers the device for remote push with a web service. Awake keeps the first instance alive
 * across scenes; Start calls Setup, which retries any pending unregistration and then hands the
 * object name, enabled flags and GetGCMNumber to the binder. The binder reports back through the
 * Event methods: EventRemoteNotificationReady supplies the device token, and once both a user from
 * Login and a token exist, Register posts them unless the same pair was recorded within 10800
 * seconds. PlayerPrefs keeps the last registration and any pending unregistration across restarts.
 */
using UnityEngine;
using System;
using System.Text;
using System.Net.Security;
using System.Collections;
using System.Collections.Generic;

namespace Pritaza {	
	public abstract class Notification : MonoBehaviour {
		protected Notification() {
		}

		public static Notification instance {
			get {
				return instance_;
			}
		}

		public bool localNotificationEnabled;
		public bool remoteNotificationEnabled;
		
		const string registerUrl = "https://push.service.example/android/register.php";
		const string unregisterUrl = "https://push.service.example/android/unregister.php";

		/// <summary>
		/// The first three keys hold the last successful registration (user, device token, time);
		/// the last three hold the pending-unregistration flag and the user and token to remove.
		/// </summary>
		const string PROPERTY_NOTIFY_USER = "_rnur";
		const string PROPERTY_NOTIFY_TOKEN = "_rntk";
		const string PROPERTY_NOTIFY_TIME = "_rnti";
		const string PROPERTY_UNREGISTER_NEED = "_rnurn";
		const string PROPERTY_UNREGISTER_USER = "_rnuru";
		const string PROPERTY_UNREGISTER_TOKEN = "_rnurt";

		private string currentUsername;
		private string currentDeviceToken;

		/// <summary>
		/// Subclasses supply these; Setup and SetupForm call them each time they run.
		/// </summary>
		public abstract string GetGCMNumber();
		public abstract string GetAppID();
		public abstract string GetAppToken();
	
		public string gcmNumber = "ENTER GCM PROJECT NUMBER";
		public string appId = "ENTER APP_ID";
		public string appToken = "ENTER APP TOKEN";

		/// <summary>
		/// Registration times are stored as seconds since this origin, written to PlayerPrefs as
		/// text.
		/// </summary>
		private readonly DateTime ORIGIN = new DateTime(2000,1,1,0,0,0,DateTimeKind.Utc);

		public void Awake()
		{
			// 画面遷移のタイミングでオブジェクトが生成される場合はオブジェクト破棄
			if (instance_ != null)
			{
				// Destroys the whole duplicate GameObject, not only this component.
				Destroy(gameObject);
				return;
			}
			
			// 画面遷移しても破棄されないように
			DontDestroyOnLoad(gameObject);
			instance_ = this;
		}
		
		public void Start()
		{
			Setup ();
		}

		public void Setup() {
			// unregister from old user
			Unregister();
			
			// this.name is the GameObject's name, passed to the binder together with the two
			// enabled flags.
			Notification_Binder.Setup (this.name, localNotificationEnabled, remoteNotificationEnabled, GetGCMNumber());
		}

		public static void Schedule(string key, int seconds_from_now, Payload payload) {
			// Copies payload.data into a new Hashtable before encoding; null data is encoded as an
			// empty table.
			var userdata = payload.data != null
				? new System.Collections.Hashtable(payload.data)
				: new System.Collections.Hashtable();

			var data = MiniJSON.jsonEncode(userdata);
			Notification_Binder.Schedule(key, seconds_from_now, payload.message, data);
		}

		public static void Schedule(string key, int seconds_from_now, string message) {
			Notification_Binder.Schedule(key, seconds_from_now, message, string.Empty);
		}

		public static void Schedule(string key, int seconds_from_now, string message, string userdata) {
			Notification_Binder.Schedule(key, seconds_from_now, message, userdata);
		}

		public static void Cancel(string key) {
			Notification_Binder.Cancel(key);
		}

		public static void Login(string username) {
			// Login and Logout log an error and do nothing until Awake has set instance_.
			if (instance_ == null) {
				Debug.LogError("instance == null");
				return;
			}
			instance_.SetUser(username);
		}

		public static void Logout() {
			if (instance_ == null) {
				Debug.LogError("instance == null");
				return;
			}
			instance_.ResetUser();
		}

		public void SetUser(string username) {
			currentUsername = username;
			Register();
		}

		public void ResetUser() {
			// Nothing happens unless a registration was recorded. Otherwise the record is cleared
			// and the unregistration marked pending before the request, so a failed request is
			// retried by the next Setup.
			if (PlayerPrefs.HasKey(PROPERTY_NOTIFY_USER) == false ||
				PlayerPrefs.HasKey(PROPERTY_NOTIFY_TOKEN) == false)
			{
				return;
			}

			PlayerPrefs.DeleteKey(PROPERTY_NOTIFY_USER);
			PlayerPrefs.DeleteKey(PROPERTY_NOTIFY_TOKEN);
			PlayerPrefs.DeleteKey(PROPERTY_NOTIFY_TIME);

			PlayerPrefs.SetInt(PROPERTY_UNREGISTER_NEED, 1);
			PlayerPrefs.Save();

			Unregister();
		}

		private void Register() {
			// Registration waits for both halves: whichever of Login or the token event arrives
			// second triggers the post.
			if (currentUsername == null || currentDeviceToken == null) {
				return;			
			}

			if (PlayerPrefs.HasKey(PROPERTY_NOTIFY_USER) &&
				PlayerPrefs.GetString(PROPERTY_NOTIFY_USER, string.Empty).Equals(currentUsername) &&
				PlayerPrefs.GetString(PROPERTY_NOTIFY_TOKEN, string.Empty).Equals(currentDeviceToken) &&
				PlayerPrefs.HasKey(PROPERTY_NOTIFY_TIME))
			{
				// If the stored time fails to parse, dt stays 0, the difference from Now() is far
				// above 10800 and the request is sent again. Example: same user and token
				// registered 3600 seconds ago, so the request is skipped.
				double dt = 0;
				string value = PlayerPrefs.GetString(PROPERTY_NOTIFY_TIME);
				try {
					dt = double.Parse(value);
				}
				catch (Exception e) {
					print(e);
				}
				if (Math.Abs(dt - Now()) <= 10800) {
					return;
				}
			}

			StartCoroutine(WaitForRegisterCompleted(new WWW(registerUrl, SetupForm (currentUsername, currentDeviceToken))));
		}

		IEnumerator WaitForRegisterCompleted(WWW www) {
			using (www) {
				yield return www;
				if (String.IsNullOrEmpty(www.error)) {
					// Only a status of ok records the registration; a network error or other
					// status leaves PlayerPrefs unchanged, so the next Register posts again.
					var json = (Hashtable)MiniJSON.jsonDecode(www.text);
					if (json["status"].Equals("ok"))
					{
						PlayerPrefs.SetString(PROPERTY_NOTIFY_USER, currentUsername);
						PlayerPrefs.SetString(PROPERTY_NOTIFY_TOKEN, currentDeviceToken);
						PlayerPrefs.SetString(PROPERTY_NOTIFY_TIME, Now().ToString());

						// These copies survive ResetUser deleting the three registration keys and
						// are what Unregister later sends.
						PlayerPrefs.SetString(PROPERTY_UNREGISTER_USER, currentUsername);
						PlayerPrefs.SetString(PROPERTY_UNREGISTER_TOKEN, currentDeviceToken);
						PlayerPrefs.Save();
					}
				}
			}
		}

		private void Unregister() {
			// Runs only after ResetUser set the flag; a missing user or token key reads as an
			// empty string.
			if (!PlayerPrefs.HasKey(PROPERTY_UNREGISTER_NEED)) {
				return;
			}
			var username = PlayerPrefs.GetString(PROPERTY_UNREGISTER_USER);
			var token = PlayerPrefs.GetString(PROPERTY_UNREGISTER_TOKEN);

			StartCoroutine (WaitForUnregisterCompleted (new WWW(unregisterUrl, SetupForm (username, token))));
		}

		IEnumerator WaitForUnregisterCompleted(WWW www) {
			using (www) {
				yield return www;
				if (String.IsNullOrEmpty(www.error)) {
					var json = (Hashtable)MiniJSON.jsonDecode(www.text);
					if (json["status"].Equals("ok"))
					{
						// The pending state is cleared only on an ok reply, so failures keep
						// retrying on each Setup.
						PlayerPrefs.DeleteKey(PROPERTY_UNREGISTER_NEED);
						PlayerPrefs.DeleteKey(PROPERTY_UNREGISTER_USER);
						PlayerPrefs.DeleteKey(PROPERTY_UNREGISTER_TOKEN);
						PlayerPrefs.Save();
					}
				}
			}
		}

		private WWWForm SetupForm(string username, string deviceToken) {
			var form = new WWWForm ();
			form.AddField ("appid", GetAppID());
			form.AddField ("token", GetAppToken());
			// An empty username leaves out the u field; the device token is always sent.
			if (username.Length > 0) {
				form.AddField ("u", username);
			}
			form.AddField ("d", deviceToken);
			return form;
		}

		private double Now() {
			return (DateTime.Now - ORIGIN).TotalSeconds;
		}

		public class Payload {
			public Payload() {
			}

			public Payload (string m) {
				message = m;
			}


			public Payload (string m, IDictionary d) {
				message = m;
				// d is copied, so later changes to the caller's dictionary don't reach the
				// payload.
				data = new Hashtable(d);
			}

			public string message;
			public IDictionary data;
		}

		public void EventLocalNotification(string payload_string) {
			var payload = (Hashtable)MiniJSON.jsonDecode(payload_string);
			var data = new Notification.Payload();
			// Notifications without _msg are dropped. Otherwise _msg becomes message, and data
			// holds every other key because it refers to the same table the key is then removed
			// from.
			if (!payload.Contains("_msg")) {
				return;
			}
			data.message = payload["_msg"].ToString();
			data.data = payload;
			payload.Remove("_msg");
			OnLocalNotification(data);
		}

		public void EventRemoteNotificationReady(string deviceToken) {
			// Register posts only if a user is already set; otherwise Login will post later with
			// this token.
			this.currentDeviceToken = deviceToken;
			Register();
			print ("Remote Notification initiaize");
		}

		public void EventRemoteNotificationFailed(string status) {
			print("Remote Notification initialize failed");
		}

		public void EventRemoteNotification(string payload_string) {
			var payload = (Hashtable)MiniJSON.jsonDecode(payload_string);
			var data = new Notification.Payload();
			if (!payload.Contains("_msg")) {
				return;
			}
			data.message = payload["_msg"].ToString();
			data.data = payload;
			payload.Remove("_msg");
			OnRemoteNotification(data);
		}

		/// <summary>
		/// Override points; the base versions do nothing.
		/// </summary>
		public virtual void OnLocalNotification(Payload payload) {
		}

		public virtual void OnRemoteNotification(Payload payload) {
		}

		private static Notification instance_ = null;
	}
}
