/*
 * Connects ControlFreak2 touch input to the game's input bridge. Init finds the InputRig among
 * this object's children and makes it CF2Input's active rig, and axis and button queries go
 * straight to CF2Input. Init must run before ShowBattleControls, which does nothing while no rig
 * was found.
 */
using UnityEngine;
using ControlFreak2;

namespace ControlFreak2
{

public class UFEBridge : InputTouchControllerBridge 
{
	private ControlFreak2.InputRig rig;

	override public void Init() 
	{
		rig = GetComponentInChildren<ControlFreak2.InputRig>();
		CF2Input.activeRig = rig;
	}
	
	override public float GetAxis(string axisName) 
	{ 
		return CF2Input.GetAxis(axisName); 
	}
	
	override public float GetAxisRaw(string axisName) 
	{ 
		return CF2Input.GetAxisRaw(axisName); 
	}
	
	override public bool GetButton(string axisName) 
	{ 
		return CF2Input.GetButton(axisName); 
	}
	
	override public void ShowBattleControls (bool visible, bool animate) 
	{ 
		if (rig == null)
			return;
		if (visible && CF2Input.activeRig != rig)
			CF2Input.activeRig = rig;
		// Stops early when the rig already matches the request, e.g. visible is true and the
		// controls are not hidden manually.
		if (visible == !rig.AreTouchControlsHiddenManually())
			return;
		rig.ShowOrHideTouchControls(visible, !animate);
	}

} // end class

} //end NS
