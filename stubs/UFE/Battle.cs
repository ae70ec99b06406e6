// Stands in for UFE's battle-side classes the game touches: the touch-input bridge base,
// the battle GUI and the controls script.
using UnityEngine;
using UnityEngine.UI;

public abstract class InputTouchControllerBridge : MonoBehaviour
{
    public abstract void Init();
    public abstract float GetAxis(string axisName);
    public abstract float GetAxisRaw(string axisName);
    public abstract bool GetButton(string axisName);
    public abstract void ShowBattleControls(bool visible, bool animate);
}

public class DefaultBattleGUI : MonoBehaviour
{
    [System.Serializable]
    public class PlayerGUI
    {
        public Image lifeBar;
    }

    public static DefaultBattleGUI Share;

    /// <summary>The victory bar count that the result screen reads.</summary>
    public int bar;
    public PlayerGUI player1GUI = new PlayerGUI();
    public GameObject victories;

    void Awake() { Share = this; }
}

public class ControlsScript : MonoBehaviour
{
    public static ControlsScript Share1;

    /// <summary>How many times the fighter was pinned up.</summary>
    public int pinUps;

    void Awake() { Share1 = this; }

    public void PinUp() { pinUps++; }
}
