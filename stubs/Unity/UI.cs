// Stand-in for Unity UI (UnityEngine.UI): Text, Image, Slider, Toggle, ScrollRect and InputField as
// behaviours holding the values the game sets and reads (nothing is drawn).
namespace UnityEngine.UI;

public class Graphic : MonoBehaviour
{
    public Color color { get; set; } = Color.white;
}

public class Text : Graphic
{
    public string text { get; set; } = "";
}

public class Image : Graphic
{
    float fill = 1;
    public Sprite sprite { get; set; }
    /// <summary>Clamped to [0, 1].</summary>
    public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
}

public class Slider : MonoBehaviour
{
    float current;
    /// <summary>Clamped to [0, 1] (Unity's default minValue and maxValue).</summary>
    public float value { get => current; set => current = Mathf.Clamp01(value); }
}

public class Toggle : MonoBehaviour
{
    public bool isOn { get; set; } = true;
}

public class InputField : MonoBehaviour
{
    public string text { get; set; } = "";
}

/// <summary>Normalized positions are clamped to [0, 1].</summary>
public class ScrollRect : MonoBehaviour
{
    float horizontal, vertical;
    public float horizontalNormalizedPosition { get => horizontal; set => horizontal = Mathf.Clamp01(value); }
    public float verticalNormalizedPosition { get => vertical; set => vertical = Mathf.Clamp01(value); }
}
