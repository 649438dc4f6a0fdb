using UnityEngine;

/// <summary>
/// Shows the saved gold.
/// </summary>
public class CoinCount : MonoBehaviour
{
    public string text = string.Empty;

    void Start()
    {
        UpdateCoin();
    }

    public void UpdateCoin()
    {
        text = Utils.getGameData().gold.ToString();
    }
}
