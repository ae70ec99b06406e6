using UnityEngine;

/// <summary>
/// This class is accountable for the instantiation of the enemy at the awake event
/// </summary>
public class EnemyInstantiationScript : MonoBehaviour
{
	void Awake ()
	{
		GameObject opponent_instance = Instantiate(Resources.Load("Prefabs/Opponents/Opponent_" + ControllerScript.team2)) as GameObject;
		opponent_instance.name = "mixamorig:Hips";
		opponent_instance.transform.parent = this.gameObject.transform;
		opponent_instance.transform.localScale = new Vector3(0.8372937f, 0.8372937f, 0.8372937f);
		opponent_instance.transform.localPosition = new Vector3(0, 1.142179f, 0);
		opponent_instance.transform.eulerAngles = new Vector3(0, 0.0001f, 0);
        this.gameObject.SendMessage("playIdleAnimation");
	}
}
