using UnityEngine;

/// <summary>
/// This script is used to destroy its gameObject as soon as it starts.
/// </summary>
public class DestroySelf : MonoBehaviour
{
	
	
	// Use this for initialization
	void Start ()
	{
		Destroy(this.gameObject);
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
