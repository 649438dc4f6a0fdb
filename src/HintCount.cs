using UnityEngine;

/// <summary>
/// Shows how many hints the saved gold buys.
/// </summary>
public class HintCount : MonoBehaviour
{
    public string text = string.Empty;

    void Start()
    {
        UpdateHintCount();
    }

    public void UpdateHintCount()
    {
        text = (Utils.getGameData().gold / Const.HINT).ToString();
    }
}
