using UnityEngine;

/// <summary>
/// A panel that plays its way in.
/// </summary>
public class tween : MonoBehaviour
{
    /// <summary>
    /// Activates the panel first, then plays its animation from the start.
    /// </summary>
    public void ActiveBeforePlayIn()
    {
        gameObject.SetActive(true);
        Animation anim = GetComponent<Animation>();
        if (anim != null && anim.clip != null)
        {
            anim[anim.clip.name].time = 0f;
            anim.Play();
        }
    }
}
