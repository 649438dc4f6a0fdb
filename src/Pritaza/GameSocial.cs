using System.Collections.Generic;
using UnityEngine;

namespace Pritaza
{
    /// <summary>
    /// Game services sign-in through the native class pritaza.GameSocial; the reply comes back to
    /// this object and then to the callback given to Authenticate.
    /// </summary>
    public class GameSocial : MonoBehaviour
    {
        public class User
        {
            public string id;
        }

        /// <summary>
        /// Null until a sign-in succeeds.
        /// </summary>
        public static User user { get { return user_; } }

        void Awake()
        {
            instance_ = this;
        }

        /// <summary>
        /// Maps a store achievement id to this platform's id.
        /// </summary>
        public void AddMappedId(string id, string platform_id)
        {
            mapped_ids_[id] = platform_id;
        }

        public static void Authenticate(System.Action<bool> callback)
        {
            callback_ = callback;
            getSocial().CallStatic("authenticate", instance_.name);
        }

        // message event handler for java
        void EventAuthenticated(string user_id)
        {
            user_ = new User() { id = user_id };
            Finish(true);
        }

        void EventAuthenticateFailed(string error)
        {
            Finish(false);
        }

        static void Finish(bool success)
        {
            System.Action<bool> callback = callback_;
            callback_ = null;
            if (callback != null)
            {
                callback(success);
            }
        }

        private static AndroidJavaClass getSocial()
        {
            if (social_ == null)
            {
                social_ = new AndroidJavaClass("pritaza.GameSocial");
            }
            return social_;
        }

        private Dictionary<string, string> mapped_ids_ = new Dictionary<string, string>();
        private static AndroidJavaClass social_ = null;
        private static System.Action<bool> callback_ = null;
        private static User user_ = null;
        private static GameSocial instance_ = null;
    }
}
