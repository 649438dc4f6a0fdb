using UnityEngine;

/// <summary>
/// Shows whether the player is signed in to the game services.
/// </summary>
public class AchievementButton : MonoBehaviour
{
    public bool signed_in;

    public void UpdateButton()
    {
        signed_in = Pritaza.GameSocial.user != null;
    }
}
