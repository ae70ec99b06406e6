/*
 * Shows the stars earned on a level button. All star objects are hidden first. The saved count is
 * then read for the level named by the parent object, and that many stars are shown from the start
 * of the array. Rank mode reads under StarsKey alone; other modes read under StarsKey plus the
 * nested mode.
 */
using UnityEngine;





public class Stars : MonoBehaviour {
    public GameObject[] stars;
    int Starcounts;
    int i=0;
    public string StarsKey;
    // Use this for initialization
    void Start () {
        foreach (GameObject entry in stars)
        {
            stars[i].SetActive(false);
            i++;
        }
        int currentLevel = int.Parse(this.gameObject.transform.parent.name);
        if (UFE.gameMode == GameMode.RankMode)
        {
            Starcounts = GameConstants.getStarsCount(StarsKey, currentLevel);
        }
        else
        {
            Starcounts = GameConstants.getStarsCount(StarsKey + GameConstants.NestedgameMode, currentLevel);
        }
        
        for (int i = 0; i < Starcounts; i++)
        {
            stars[i].SetActive(true);
        }
    }
}
