/*
 * Tournament holder that exists only in tournament mode: Awake destroys it otherwise, keeps the
 * first instance across scene loads and destroys later copies. On creation it picks a random
 * opponent team and stores that team's index in ControllerScript.team2. arrayOfTeams records
 * chosen teams so a team is not picked twice.
 */
using UnityEngine;
using System.Collections;

public class TorunametManagerScript : MonoBehaviour {
	public static int depthOfTournament = 3;
	private static TorunametManagerScript mInstance;
	public int tournamentProgressStatus = 1;

	ArrayList arrayOfTeams;

	public static TorunametManagerScript instance
	{
		get{
			if (mInstance == null){
				print("Instance is null");
			}
			return mInstance;
		}
	}

	public void Awake(){
		if (!ControllerScript.isTorunament)
		{
			Destroy(gameObject);
			return;
		}
		if (mInstance == null) {
			mInstance = this;
			arrayOfTeams = new ArrayList();
			print("DontDestroyOnLoad");
			DontDestroyOnLoad(gameObject);
			selectRandomTeamsForTournament();
		}
		else
		{
			print("DESTROY");
			Destroy(gameObject);
		}
	}

	// Use this for initialization
	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	public void selectRandomTeamsForTournament(){
		string[] allTeamsArray = ControllerScript.getArrayOfTeams();
		// The integer range 0..8 means only the first nine teams can be drawn, so the list must
		// hold at least nine.
		int random = Random.Range(0,9);
		string team = allTeamsArray[random];
		// The method retries by recursion, so it relies on at least one of the nine candidates
		// being neither already chosen nor team1.
		if(!arrayOfTeams.Contains(team) && !team.Equals(ControllerScript.team1)){
			arrayOfTeams.Add(team);
			// team2 receives the index, while arrayOfTeams keeps the name.
			ControllerScript.team2 = random;
			Debug.Log(ControllerScript.team1+" VS "+ControllerScript.team2);
		}
		else{
			selectRandomTeamsForTournament();
		}
	}
}
