/*
 * Defines an abstract base for ads controllers, with a version query and callbacks for video
 * states from ready through finished, failed, skipped and closed. It also nests two small holders
 * for per-network ids, which only copy their constructor arguments into public fields.
 */
using UnityEngine;

namespace Pritaza
{
    public abstract class IAdsController : MonoBehaviour
    {
        public class PokktGameId
        {
            public string security_key;
            public string application_id;

            /// <summary>
            /// Arguments map by position: app_key becomes security_key and app_id becomes
            /// application_id.
            /// </summary>
            public PokktGameId(string app_key, string app_id)
            {
                security_key = app_key;
                application_id = app_id;
            }
        }

        public class VungleGameId
        {
            public string android_id;
            public string ios_id;

            public VungleGameId(string android_id, string ios_id)
            {
                this.android_id = android_id;
                this.ios_id = ios_id;
            }
        }

        public abstract string GetVideoPlayerVersion();

        public abstract void OnPreVideoFinished(string message);

        public abstract void OnVideoFinished(string message);

        public abstract void OnVideoFailed(string message);

        public abstract void OnVideoSkipped(string message);

        public abstract void OnVideoReady(string message);

        public abstract void OnVideoClosed(string message);
    }
}
