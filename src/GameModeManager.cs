/*
 * Static tournament state shared across scenes: the current mode, the match number and the list of
 * opponents drawn for the run. tournamentRandomTeamSelection draws one of the first nine teams at
 * random and recurses until tournamentTotalMatches opponents are listed, retrying on a duplicate
 * or the player's own team. tournamentQuitAndResetStaticVariables empties that list and restarts
 * the count.
 */
using UnityEngine;
using System.Collections;

public class GameModeManager : MonoBehaviour
{

    //------------ enums ---------------

    public enum GameMode : int
    {
        QUICK_MATCH, TOURNAMENT, WORLDCUP, LEAGUE,SUDDEN_DEATH, QUARTERFINAL, WCKNOCKOUTS, WORLDMAP
    }


    //------------ static variable ---------------

    public static int tournamentMatchNumber = 0;
    public static int tournamentTotalMatches = 4;
    public static GameMode mode;
    public static ArrayList tornamentPlayingTeams = new ArrayList();


    //-------------- static methods ---------------

    public static string tournamentMatchTitle(int matchNumber)
    {
        string[] titles = new string[] { "Qualifying", "First Round", "Semi Final", "Final" };
        // matchNumber must be 0 to 3; any other value throws IndexOutOfRangeException.
        return titles[matchNumber];
    }

    public static string tournamentTeamsSkillLevelPercentage(int matchNumber)
    {
        int[] percent = new int[] { 60, 70, 80, 90 };
        // Integer Random.Range excludes its top, so 0 to 8 is added to the base: match 2 shows a
        // value from 80% to 88%.
        return string.Empty + (percent[matchNumber] + Random.Range(0, 9)) + "%";
    }

    public static void tournamentRandomTeamSelection()
    {
        if (tornamentPlayingTeams == null)
        {
            tornamentPlayingTeams = new ArrayList();
        }
        string[] teams = ControllerScript.getArrayOfTeams();
        int randomTeamIndex = Random.Range(0, 9);
        string team = teams[randomTeamIndex];
        if (!tornamentPlayingTeams.Contains(team) && !(team.Equals(ControllerScript.team1)))
        {
            tornamentPlayingTeams.Add(team);
			Debug.Log(ControllerScript.team1+" VS "+team);
            if (tornamentPlayingTeams.Count < tournamentTotalMatches)
            {
                tournamentRandomTeamSelection();
            }
        }
        else
        {
            tournamentRandomTeamSelection();
        }
    }

    public static void tournamentQuitAndResetStaticVariables()
    {
        tornamentPlayingTeams.Clear();
        tournamentMatchNumber = 0;
    }


}
