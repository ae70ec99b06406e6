using UnityEngine;

public class DefaultVersusModeScreen : VersusModeScreen
{
	/// <summary>
	/// A sound to play when the screen is loaded.
	/// </summary>
	public AudioClip onLoadSound;
	
	/// <summary>
	/// The music that will play while this screen is active.
	/// </summary>
	public AudioClip music;
	
	/// <summary>
	/// The sound that will be played when the user confirms an action (Enter or Space by default).
	/// </summary>
	public AudioClip selectSound;
	
	/// <summary>
	/// The sound that will be played when the user cancels an action (Delete or Escape by default).
	/// </summary>
	public AudioClip cancelSound;
	
	/// <summary>
	/// The sound that will be played when the user navigates between options (Up and Down arrows, by default).
	/// </summary>
	public AudioClip moveCursorSound;
	
	/// <summary>
	/// Stops all sound effects that are still being played when the screen is loaded.
	/// </summary>
	public bool stopPreviousSoundEffectsOnLoad;
	
	/// <summary>
	/// The delay before playing the on load sounds and musics.
	/// </summary>
	public float delayBeforePlayingMusic = 0.1f;
    
	/// <summary>
	/// Updates the screen logic in synchronization with the game logic.
	/// </summary>
	public override void DoFixedUpdate()
	{
		base.DoFixedUpdate();
        	
		this.DefaultNavigationSystem(moveCursorSound, selectSound, cancelSound, GoToMainMenu);
	}
    
	/// <summary>
	/// Called when this screen is active and visible.
	/// </summary>
	public override void OnShow()
	{
		base.OnShow();

		this.HighlightOption(this.FindFirstSelectable(), null);
        	
		if (music != null)
		{
			UFE.DelayLocalAction(() => { UFE.PlayMusic(music); }, delayBeforePlayingMusic);
		}
        	
		if (stopPreviousSoundEffectsOnLoad)
		{
			UFE.StopSounds();
		}
        	
		if (onLoadSound != null)
		{
			UFE.DelayLocalAction(() => { UFE.PlaySound(onLoadSound); }, delayBeforePlayingMusic);
		}
	}
}
