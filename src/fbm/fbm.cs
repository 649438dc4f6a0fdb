/*
 * Wraps the Facebook SDK in one persistent component that initializes the SDK, logs in and out,
 * fetches the player's name and picture, lists friends, keeps a friends leaderboard and posts
 * shares, reporting each outcome by SendMessage to its own GameObject. The score path runs
 * CallScore, a GET of /me/scores in callbackGetHighScore, an optional POST of a higher local
 * score, an optional leaderboard refetch in callBackScore, and finally cal_score, which fills
 * show_list. The profile path runs GetUserData, callbackUserName, getUserPicture and
 * callbackUserPic. Share calls store their arguments in fields because the share may only run
 * after an asynchronous login.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Pritaza;
using Facebook.Unity;
using Facebook.MiniJSON;

namespace fbm
{
	public class fbm : MonoBehaviour
	{
		//----------------
		//資料結構
		//----------------
		public class UserData
		{
			public string id = string.Empty;
			public string name = string.Empty;
			/// <summary>
			/// Kept as text as the leaderboard returns it; cal_score parses it with int.Parse.
			/// </summary>
			public string score = string.Empty;
			/// <summary>
			/// Stays null until the picture request started in callBackScore returns.
			/// </summary>
			public Texture2D tx = null;

			//----------------
			//creater
			//----------------
			public UserData()
			{

			}

			/// <summary>
			/// On a failed request it falls back to the guest texture from Resources.
			/// </summary>
			public void UserPictureCallback(IGraphResult result)
			{
				if (result.Error != null)
				{
					tx = Resources.Load("_ui/guest") as Texture2D;
					return;
				}
				tx = result.Texture;
			}
		}

		/// <summary>
		/// Set by the first Awake; later copies destroy themselves, so this points to the surviving
		/// object.
		/// </summary>
		private static fbm	instance_ = null;
		static	public fbm	instance
		{
			get
			{
				return instance_;
			}
		}

		/// <summary>
		/// Holds the entries cal_score picks for display. clearData empties it, and an empty list
		/// makes the next score callback refetch the leaderboard.
		/// </summary>
		private List<UserData> show_list = null;
		/// <summary>
		/// Leaderboard entries in the order the server returned them. clearData sizes the array to
		/// friend_max, and callBackScore fills it by index.
		/// </summary>
		private UserData[] friend_ = null;
		/// <summary>
		/// The leaderboard request limit and the size of friend_. CallScore sets it; before the
		/// first call it is 0.
		/// </summary>
		private int friend_max;
		/// <summary>
		/// The user's 1-based rank found by the last cal_score.
		/// </summary>
		private int last_rank;
		/// <summary>
		/// The score of the entry one rank above the user, or -1 when the user is first. A saved
		/// score above it triggers a refetch.
		/// </summary>
		private int next_score;
		private Texture tx_;

		public bool scale_img = false;

		public List<UserData> getShowList()
		{
			return show_list;
		}


		//my profile
		public int my_score = 0;
		/// <summary>
		/// The score passed to CallScore; it is posted back to the server when it beats the
		/// server's score.
		/// </summary>
		private int game_save_score = 0;
		/// <summary>
		/// The size used by getUserPicture(); CallFBLogin sets it, and share logins pass 64.
		/// </summary>
		private int user_pic_size;
		private int friend_pic_size;

		//share
		private string link_;
		private string name_;
		private string caption_;
		private string description_;
		private string message_;
		private string picture_;
		private string action_name_;
		private string action_link_;
		
		private string query_;
		private string[] key_;
		private string[] data_;
		private bool wall_post_;
		
		//user name & pic
		public string default_user_name;
		private string user_name;
		
		public Texture2D default_user_pic;
		private Texture2D user_pic;

        /// <summary>
        /// Marks the surviving instance; Awake destroys the object if this is already true.
        /// </summary>
        public bool fb_awake;

        /// <summary>
        /// Time.time of the last leaderboard fetch. A new fetch is allowed once more than 300
        /// seconds have passed.
        /// </summary>
        public float timer = 0.0f;

		void Awake()
		{
            // A duplicate destroys its whole GameObject and returns before any setup, so only the
            // first instance survives scene loads.
            if (this.fb_awake || fbm.instance_ != null)
            {
                Destroy(this.gameObject);
                return;
            }

            DontDestroyOnLoad(transform);

            this.fb_awake = true;

			fbm.instance_ = this;

            this.CallFBInit();
		}

        public void CallFBInit()
        {
            // The guest name and picture are what callers see until a fetch replaces them.
            default_user_name = _.T(TextDB.TextType.GUEST_NAME);
            default_user_pic = Resources.Load("_ui/guest") as Texture2D;

            user_name = default_user_name;
            user_pic = default_user_pic;

            // The SDK is initialized once; a later call still resets the name and picture to the
            // guest defaults.
            if (!FB.IsInitialized)
            {
                FB.Init(this.OnInitComplete, this.OnHideUnity);
            }

            // Unless CallScore ran first, friend_max is still 0 here, so friend_ starts as an
            // empty array.
            clearData();
        }

		//fb initComplete
		void OnInitComplete()
		{
			FB.ActivateApp();

			// The message goes to every script on this GameObject; Unity logs an error if none of
			// them handles it.
			SendMessage("OnFBInited");
		}
		
		void OnHideUnity(bool isGameShown)
		{
			
		}
		
		//fb login from unity
		public void CallFBLogin(int size, Action on_success, Action on_failed)
		{
			user_pic_size = size;
			// A cancelled login has no error but leaves FB.IsLoggedIn false, so it takes the
			// failure branch.
			FB.LogInWithReadPermissions(new List<string>() { "user_friends" }, delegate (ILoginResult result) {
				if(result.Error == null && FB.IsLoggedIn)
				{
					SendMessage("OnFBLogined");
					if(on_success != null)
					{
						on_success();
					}
				}
				else
				{
                    SendMessage("OnFBLoginFail");

					if(on_failed != null)
					{
						on_failed();
					}
				}
			});
		}
		
        //fb logout from unity
		public void CallFBLogout()
		{
			FB.LogOut();
			// Resets to the guest values. SetUserFirstName also writes the guest name to
			// PlayerPrefs before the explicit write below.
			SetUserPic(default_user_pic);
			SetUserFirstName(default_user_name);
			PlayerPrefs.SetString("user_id", string.Empty);
			PlayerPrefs.SetString("user_name", _.T(TextDB.TextType.GUEST_NAME));
			SendMessage("OnFBLogouted");
		}
		
        //get userfirstname
		public string GetUserFirstName()
		{
			// While logged in, this returns the name cached in PlayerPrefs by SetUserFirstName
			// rather than the in-memory one.
			return initUserName();
		}
		
        //get userpic
		public Texture2D GetUserPic()
		{
			return user_pic;
		}

        public void UpdateDataForLanguage()
        {
            // Only the guest name is re-translated, so a real name fetched from Facebook is left
            // alone.
            if (!FB.IsLoggedIn)
            {
                default_user_name = _.T(TextDB.TextType.GUEST_NAME);
                user_name = default_user_name;
            }
        }

		public void CallScore(int friend, int score, int size)
		{
			// cal_score needs friend_max to be at least 5 when the user is on the board, or 4 when
			// the user is not.
			friend_max = friend;
			game_save_score = score;
			friend_pic_size = size;

			CallFBUpdateScore();
		}
		
		public void CallFriends()
		{
			FB.API("/me/friends", HttpMethod.GET, RequestFacebookFriendAcceptCallback); 
		}
		
		//get load friend
		protected void RequestFacebookFriendAcceptCallback(IGraphResult result)
		{
			// Collects friend ids in order. An entry whose id is null becomes an empty string, so
			// the list keeps one item per friend.
			if (string.IsNullOrEmpty(result.Error))
			{
				var dict = (IDictionary)Json.Deserialize(result.RawResult);
				if(dict != null)
				{
					List<object> friendList = dict["data"] as List<object>;
					List<string> friends = new List<string>();
					
					for(int i = 0; i < friendList.Count; i++)
					{
						var user =  friendList[i] as Dictionary<string,object>;
						string friend = string.Empty;
						if(user["id"] != null) friend = user["id"].ToString();
						friends.Add(friend);
					}
					FriendCompleteCallback(friends);
				}
				else
				{
					Debug.Log("APIFacebookCallback: result is NULL");
				}
			}
			else
			{
				Debug.Log("APIFacebookCallback: "  + result.Error );
			}
		}
		
		private void FriendCompleteCallback(List<string> friends)
		{
			Global.getInst.getGameManager().GetPost().LoadFriends(friends);
		}
		
		public void CallLoginForShare(string link, string name, string caption, string description, string message, string picture, string action_name, string action_link, bool give_reward = false)
		{
			// The flag is kept in PlayerPrefs; a call without a reward deletes any flag left by an
			// earlier call.
			if(give_reward)
			{
				PlayerPrefs.SetInt("ShareGiveReward", 1);
			}
			else
			{
				PlayerPrefs.DeleteKey("ShareGiveReward");
			}
			
			// CallShare reads these fields, possibly only after the asynchronous login below
			// finishes.
			link_ = link;
			name_ = name;
			caption_ = caption;
			description_ = description;
			message_ = message;
			picture_ = picture;
			action_name_ = action_name;
			action_link_ = action_link;

			if(FB.IsLoggedIn)
			{
				//share
				CallShare();
			}
			else
			{
				// The size 64 also becomes user_pic_size for later getUserPicture calls.
				CallFBLogin(64, () => { 
						CallShare(); 
					}, () => {
						SendMessage("OnShareFail");
					});
			}
		}

		public void CallLoginForShareStory(string query, string[] key, string[] data, bool wall_post, bool give_reward = false)
		{
			if(give_reward)
			{
				PlayerPrefs.SetInt("ShareGiveReward", 1);
			}
			else
			{
				PlayerPrefs.DeleteKey("ShareGiveReward");
			}
			
			query_ = query;
			key_ = key;
			data_ = data;
			wall_post_ = wall_post;

			if(FB.IsLoggedIn)
			{
				//share
				CallShareStory();
			}
			else
			{
				CallFBLogin(64, () => { 
						CallShareStory(); 
					}, () => {
						SendMessage("OnShareStoryFail");
					});
			}
		}

		public void CallLoginForShareInGame(string query, string[] key, string[] data, bool wall_post, bool give_reward = false)
		{
			if(give_reward)
			{
				PlayerPrefs.SetInt("ShareGiveReward", 1);
			}
			else
			{
				PlayerPrefs.DeleteKey("ShareGiveReward");
			}
			
			query_ = query;
			key_ = key;
			data_ = data;
			wall_post_ = wall_post;
			
			if(FB.IsLoggedIn)
			{
				//share
				CallShareStory();
			}
			else
			{
				// Unlike CallLoginForShareStory, a successful login here does not go on to post
				// the story. A failed login raises only OnFBLoginFail.
				CallFBLogin(64, null, null);
			}
		}
		
		public void CallFBUpdateScore()
		{
			FB.API("/me/scores", HttpMethod.GET, new FacebookDelegate<IGraphResult>(this.callbackGetHighScore));
		}
		
		private string initUserName()
		{
			if(FB.IsInitialized && FB.IsLoggedIn)
			{
				return PlayerPrefs.GetString("user_name", _.T(TextDB.TextType.GUEST_NAME));
			}
			
			return user_name;
		}
		
		private void SetUserFirstName(string name)
		{
			user_name = name;
			PlayerPrefs.SetString("user_name", user_name);
		}
		
		private void SetUserPic(Texture2D pic)
		{
			user_pic = pic;
		}
		
		public void GetUserData()
		{
			//user name & pic
			FB.API ("me?fields=first_name", HttpMethod.GET, this.callbackUserName);
		}
		
		public void getUserPicture()
		{
			// Requires a current access token. GetPictureURL also saves this id to PlayerPrefs as
			// user_id.
			FB.API (this.GetPictureURL(AccessToken.CurrentAccessToken.UserId, user_pic_size, user_pic_size), HttpMethod.GET, this.callbackUserPic);
		}

		public void getUserPicture(int size)
		{
			FB.API (this.GetPictureURL(AccessToken.CurrentAccessToken.UserId, size, size), HttpMethod.GET, this.callbackUserPic);
		}
		
		public void getPicture(string id, int size, Action<Texture2D> callback)
		{
			// The callback runs only when a texture arrives; errors and a missing texture are just
			// logged.
			FB.API (this.GetPictureURL(id, size, size), HttpMethod.GET, (result) => {
				if(string.IsNullOrEmpty(result.Error))
				{
					if(result.Texture != null)
					{
						callback(result.Texture);
					}
					else
					{
						Debug.Log("getPicture: texture is NULL");
					}
				}
				else
				{
					Debug.Log("getPicture: " + result.Error);
				}
			});
		}
		
		private List<object> DeserializeScores(string response)
		{
			var dict = Json.Deserialize(response) as Dictionary<string, object>;
			object scores;
			List<object> list = new List<object>();
			// A response without a data key gives an empty list, so callers see no scores.
			if (dict.TryGetValue ("data", out scores))
			{
				list = (List<object>)scores;
			}
			return list;
		}
		
		/// <summary>
		/// Builds a Graph path for a profile picture. With id 42 and size 64 it returns
		/// /42/picture?g&amp;width=64&amp;height=64; with no size or type it returns just
		/// /42/picture.
		/// </summary>
		private string GetPictureURL(string facebookID, int? width = null, int? height = null, string type = null)
		{
			string url = string.Format("/{0}/picture", facebookID);
			
			string query = width != null ? "&width=" + width.ToString() : "";
			query += height != null ? "&height=" + height.ToString() : "";
			query += type != null ? "&type=" + type : "";

			if(query != "")
			{
				url += "?g" + query;
			}
			
			//save
			if (AccessToken.CurrentAccessToken != null && facebookID == AccessToken.CurrentAccessToken.UserId)
				PlayerPrefs.SetString("user_id", facebookID);

		    return url;
		}

		/// <summary>
		/// Finds the user's 1-based rank in friend_, picks five consecutive entries for show_list,
		/// and raises OnScoreFin.
		/// </summary>
		private void cal_score()
		{
			//find
			int rank = friend_max+1;
			// rank stays at friend_max+1 when the user is not among the fetched entries.
			for(int i = 1; i <= friend_max; i++)
			{
				if(friend_[i-1].id == AccessToken.CurrentAccessToken.UserId)
				{
					rank = i;

					// After a game ends, the user's entry shows the local saved score instead of
					// the fetched one.
					if(Global.getInst.getGameManager().end_game)
					{
						friend_[rank-1].score = game_save_score.ToString();
					}

					if(TAGManagerController.GetInstance().GetString ("lead_point_facebook_post", "false").Equals("true"))
					{
						if(Global.getInst.getGameManager().end_game && (next_score != -1 && next_score < int.Parse(friend_[rank-1].score)))
						{
							string friends = string.Empty;
							for(int j = rank+1; j <= last_rank; j++)
							{
								friends += friend_[j-1].id;
								if(j != last_rank) friends += ",";
							}
						}
					}

					// next_score comes from the entry one place above the user; at rank 3, for
					// example, it is friend_[1].score.
					last_rank = rank;
					if(last_rank > 1)
					{
						next_score = int.Parse(friend_[last_rank-2].score);
					}
					else 
					{
						next_score = -1;
					}

					break;
				}
			}

			// The user's own entry is used only when the user is off the board. Its name is cut to
			// 8 characters, as friend names are.
			UserData me = new UserData();
			me.id = AccessToken.CurrentAccessToken.UserId;
			if(GetUserFirstName().Length > 8)
			{
				me.name = GetUserFirstName().Substring(0, 8);
			}
			else
			{
				me.name = GetUserFirstName();
			}
			me.score = my_score.ToString();
			me.tx = GetUserPic();

			// scale_img is true exactly when the user is off the board and appended as the fifth
			// item.
			if(rank == friend_max+1) scale_img  = true;
			else scale_img = false;

			show_list = new List<UserData>();
			// show_index starts at the user's 0-based slot and is shifted so that indices
			// show_index-2 to show_index+2 stay in range. With friend_max 10, rank 1 gives 2
			// (entries 0 to 4), rank 10 gives 7 (entries 5 to 9), and rank 5 stays at 4 (entries 2
			// to 6).
			int show_index = rank - 1;
			//process for top 2
			if(rank - 3 < 0) show_index = show_index + 1;
			if(rank - 2 < 0) show_index = show_index + 1;
			//process for bottom 2
			if(rank + 2 > friend_max) show_index = show_index - 1;
			if(rank + 1 > friend_max) show_index = show_index - 1;

			//show 5 user
			if(rank < friend_max+1)
			{
				show_list.Add (friend_[show_index-2]);
				show_list.Add(friend_[show_index-1]);
				show_list.Add (friend_[show_index]);
				show_list.Add(friend_[show_index+1]);
				show_list.Add (friend_[show_index+2]);
			}
			else
			{
				// When the user is off the board, rank 11 of 10 shifts show_index from 10 to 8, so
				// the last four entries are followed by the user.
				show_list.Add(friend_[show_index-2]);
				show_list.Add(friend_[show_index-1]);
				show_list.Add(friend_[show_index]);
				show_list.Add(friend_[show_index+1]);
				show_list.Add(me);
			}

			SendMessage("OnScoreFin");
		}
		
		//wall post
		private void PassPost(string to)
		{
			var param = new Dictionary<string, string>();
           
			param["link"] = Const.WEB_URL;
            param["name"] = GetUserFirstName() + _.T(TextDB.TextType.BEAT_FRIEND);
            param["caption"] = _.T(TextDB.TextType.BEAT_FRIEND_CAPTION);
            param["description"] = string.Format(_.T(TextDB.TextType.BEAT_FRIEND_DES), my_score);
            param["message"] = "#linemaze #selderio";
            param["picture"] = string.Format(Const.FACEBOOK_SHARE_IMAGE, Global.getLanguage(), "beat-1.png");
            param["tags"] = to + ", ";
            param["place"] = Const.FACEBOOK_FAN_PAGE_ID;
			FB.API("me/feed", HttpMethod.POST, null, param);
		}
		
		private void clearData()
		{
			// Every slot gets a blank entry so callBackScore can assign fields by index. Slots
			// beyond the returned scores stay blank.
			friend_ = new UserData[friend_max];
			for(int i = 0; i < friend_max; i++) 
			{
				friend_[i] = new UserData();
			}
			
			show_list = new List<UserData>();
		}
		
		private void CallShare()
		{
			int error = 0;

			// The delegate is declared as null first so the lambda can call itself for the retry.
			System.Action call_share = null; 
			call_share = ()=> {
				// The Uri constructor throws on a malformed link_ before any share is attempted.
				Uri link_uri = new Uri(link_);

                FB.FeedShare
                (
                    string.Empty,
                    link_uri,
                    name_,
                    caption_,
                    description_,
                    null,   // picture_uri
                    string.Empty,
                    result =>
                    {
                        if (!result.Cancelled)
                        {
                            if (result.Error == null)
                            {
                                SendMessage("OnShareFin");
                            }
                            else
                            {
                                if (FB.IsLoggedIn)
                                {
                                    // error is captured by the closure, so the publish-permission
                                    // login and retry happen at most once per CallShare; a second
                                    // failure raises OnShareFail.
                                    if (error < 1)
                                    {//try to call permission
                                        error = error + 1;
                                        Native.Toast(result.Error);
                                        FB.LogInWithPublishPermissions(new List<string>() { "publish_actions" }, (re) =>
                                        {
                                            if(re.Error == null && !re.Cancelled)
                                            {
                                                call_share();
                                            }
                                            else
                                            {
                                                SendMessage("OnShareFail");
                                            }
                                        });
                                    }
                                    else
                                    {// call share fail
                                        SendMessage("OnShareFail");
                                    }
                                }
                                else
                                {/* call share fail */
                                    SendMessage("OnShareFail");
                                }
                            }
                        }
                        else
                        { /* call share fail */
                            SendMessage("OnShareFail");
                        }
                    }
                );
			};
			call_share();
		}
		
		private void CallShareStory()
		{
			Dictionary <string, string> dic = new Dictionary <string, string>();
			// key_ and data_ are parallel arrays, so data_ must be at least as long as key_. A
			// repeated key keeps its last value.
			for(int i = 0; i < key_.Length; i++)
			{
				dic[key_[i]] = data_[i];
			}
			// bool.ToString gives "True" or "False".
			dic["fb:explicitly_shared"] = wall_post_.ToString();
			
			// Uses the same single retry with publish permission as CallShare.
			int error = 0;

			System.Action call_share_story = null; 
			call_share_story = ()=> {

				FB.API(query_, HttpMethod.POST, (result) => {

					if(!result.Cancelled)
					{
						if(result.Error == null)
						{
							SendMessage("OnShareStoryFin");
						}
						else
						{
							if(FB.IsLoggedIn)
							{
								if(error < 1)
								{//try to call permission
									error = error + 1;
									Native.Toast(result.Error);
									FB.LogInWithPublishPermissions(new List<string>() { "publish_actions" }, (re) => { 
										if(re.Error == null && !re.Cancelled)
										{
											call_share_story();
										}
										else
										{
											SendMessage("OnShareStoryFail");
										}
									});
								}
								else 
								{// call share fail
									SendMessage("OnShareStoryFail");
								}
							}
							else
							{/* call share fail */
								SendMessage("OnShareStoryFail");
							}
						}
					}
					else
					{/* call share fail */
						SendMessage("OnShareStoryFail");
					}

				}, dic);
			};
			call_share_story();
		}
		
		private void callbackUserName(IGraphResult result)
		{
			if(result.Error != null)
			{
				SendMessage("OnUserNameFail");
			}
			else
			{
				var dict = Json.Deserialize(result.RawResult) as IDictionary;
				
				//user
				SetUserFirstName(dict["first_name"].ToString());
				
				SendMessage("OnUserNameReady");
				
				// Only a successful name fetch goes on to request the picture, using the size from
				// the last login.
				getUserPicture();
			}
		}
		
		private void callbackUserPic(IGraphResult result)
		{
			// A picture that arrives after logout is discarded and the default is used instead.
			if(result.Error != null || !FB.IsLoggedIn)
			{
			    SetUserPic(this.default_user_pic);
				
				SendMessage("OnUserPicFail");
			}
			else
			{
				SetUserPic(result.Texture);
				
				SendMessage("OnUserPicReady");
			}
		}
		
		private void callBackScore(IGraphResult response) 
		{
			// With no body, clearData is skipped and cal_score reuses the previous entries.
			if (response.RawResult != null) 
			{
				clearData();

				var scoresList = DeserializeScores(response.RawResult);
				
				//save me into record list
				int index = 0;
				// The request limit is friend_max, so index stays within friend_. cal_score treats
				// this order as the ranking.
				foreach(object score in scoresList)
				{
					var entry =  (Dictionary<string, object>) score;
					var user =  (Dictionary<string,object>)entry["user"];
					
					friend_[index].id = user["id"].ToString();
	
					if(user["name"].ToString().Length > 8)
					{
						friend_[index].name = user["name"].ToString().Substring(0, 8);
					}
					else
					{
						friend_[index].name = user["name"].ToString();
					}

					friend_[index].score = entry["score"].ToString();

					// Each picture loads asynchronously into its entry, so textures may still be
					// missing when OnScoreFin is sent.
					FB.API (this.GetPictureURL(user["id"].ToString(), friend_pic_size, friend_pic_size), HttpMethod.GET, friend_[index].UserPictureCallback);

					index = index + 1;
				}
			}
			
			cal_score();
		}
		
		private void callbackGetHighScore(IGraphResult result) 
		{
			if(result.RawResult == null)
			{
				return;
			}
			
			var scoresList = DeserializeScores(result.RawResult);
			
			//find
			int you = 0;
			// you ends up holding the last entry's score, or 0 when there is no entry.
			foreach(object score in scoresList)
			{
				var entry =  (Dictionary<string, object>) score;
				you = int.Parse(entry["score"].ToString());
			}
			
			//如果自訂義分數比較高
			if(you < game_save_score)
			{
				// The higher local score is posted, and CallBackUpdateScore continues once the
				// POST returns.
				my_score = game_save_score;
				//call score
				Dictionary <string, string> dic = new Dictionary <string, string>();
				dic["score"] = my_score.ToString();
				FB.API("/me/scores", HttpMethod.POST, new FacebookDelegate<IGraphResult>(this.CallBackUpdateScore), dic);
			}
			else
			{
				my_score = you;

				// Refetches when the last fetch is more than 300 seconds old, nothing has been
				// shown yet, or the saved score beats the entry above. For example, next_score 800
				// and game_save_score 900 refetch even 10 seconds after the last fetch; otherwise
				// cal_score reuses friend_.
				if(Time.time - timer > 300 || show_list.Count == 0 || (next_score != -1 && game_save_score > next_score))
				{
					timer = Time.time;
					FB.API("/app/scores?fields=score,user&limit=" + friend_max, HttpMethod.GET, new FacebookDelegate<IGraphResult>(this.callBackScore));
				}
				else
				{
					cal_score();
				}
			}
		}
		
		private void CallBackUpdateScore(IGraphResult result) 
		{
			// Ignores the POST result and applies the same refetch rule as callbackGetHighScore.
			if(Time.time - timer > 300 || show_list.Count == 0 || (next_score != -1 && game_save_score > next_score))
			{
				timer = Time.time;
				FB.API("/app/scores?fields=score,user&limit=" + friend_max, HttpMethod.GET, new FacebookDelegate<IGraphResult>(this.callBackScore));
			}
			else
			{
				cal_score();
			}
		}
	}
}
