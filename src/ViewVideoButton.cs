using UnityEngine;

/// <summary>
/// Offers a rewarded video while one is ready.
/// </summary>
public class ViewVideoButton : MonoBehaviour
{
    public bool available;

    public void UpdateButton()
    {
        Pritaza.IVideoAdsController ads = Pritaza.IVideoAdsController.Instance;
        available = ads != null && ads.IsVideoReady();
    }

    public void OnClick()
    {
        if (available)
        {
            available = false;
            Pritaza.IVideoAdsController.Instance.PlayVideo();
        }
    }
}
