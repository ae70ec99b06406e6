// Stands in for UFE's menu screen bases (UFEScreen, VersusModeScreen, VersusModeAfterBattleScreen).
using System;
using UnityEngine;

public class UFEScreen : MonoBehaviour
{
    /// <summary>The option last given to HighlightOption.</summary>
    public GameObject highlightedOption;

    /// <summary>UFE drives the shown screen from its fixed loop.</summary>
    public void FixedUpdate() { DoFixedUpdate(); }

    public virtual void DoFixedUpdate() { }

    public virtual void OnShow() { }

    /// <summary>Escape cancels: plays the cancel sound and runs the cancel action.</summary>
    public void DefaultNavigationSystem(AudioClip moveCursorSound = null, AudioClip confirmSound = null,
        AudioClip cancelSound = null, Action cancelAction = null)
    {
        if (!Input.GetKeyDown(KeyCode.Escape)) return;
        if (cancelSound != null) UFE.PlaySound(cancelSound);
        if (cancelAction != null) cancelAction();
    }

    public void HighlightOption(GameObject option, object pointerEvent = null)
    {
        highlightedOption = option;
    }

    /// <summary>The first active child of the screen, or null.</summary>
    public GameObject FindFirstSelectable()
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.activeInHierarchy) return child;
        }
        return null;
    }

    public virtual void GoToMainMenu()
    {
        UFE.currentScreen = "MainMenu";
        Destroy(gameObject);
    }
}

public class VersusModeScreen : UFEScreen { }

public class VersusModeAfterBattleScreen : UFEScreen { }
