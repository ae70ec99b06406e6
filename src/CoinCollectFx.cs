using UnityEngine;

/// <summary>
/// The coin effect on a coins widget.
/// </summary>
public class CoinCollectFx : MonoBehaviour
{
    public void EffectShow()
    {
        iTween.ScaleFrom(gameObject, iTween.Hash("x", 0, "y", 0, "z", 0, "Time", 0.6f,
            "ignoretimescale", true, "EaseType", "easeOutBounce"));
    }
}
