using UnityEngine;

namespace Pritaza
{
    /// <summary>
    /// Base of a code redemption controller; the subclass supplies the game id and hears the
    /// results.
    /// </summary>
    public abstract class Redeem : MonoBehaviour
    {
        public static Redeem Instance { get { return instance_; } }

        public abstract string GetSelderioGameId();
        public abstract void OnRedeemSuccess(string code, string msg);
        public abstract void OnRedeemFailed(string code, string error_id, string error_msg);

        void Awake()
        {
            instance_ = this;
        }

        private static Redeem instance_ = null;
    }
}
