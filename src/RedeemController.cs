/*
 * Links the redeem code plugin to this game's id; the success and failure callbacks are empty, so
 * redeem results change nothing in the game here.
 */
using UnityEngine;

public class RedeemController : Pritaza.Redeem
{
    public static RedeemController GetInstance()
    {
        return (RedeemController)Pritaza.Redeem.Instance;
    }

    public override string GetSelderioGameId()
    {
        return GameData.SELDERIOGameID;
    }

    public override void OnRedeemSuccess(string code, string msg)
    {
       
    }

    public override void OnRedeemFailed(string code, string error_id, string error_msg)
    {
        
    }
}
