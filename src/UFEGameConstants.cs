/*
 * Saves and reads the knockout match number in PlayerPrefs under one key, giving 0 when nothing
 * has been saved.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using UnityEngine.SceneManagement;

public  class UFEGameConstants : MonoBehaviour
{
    void Start()
    {

    }
    void Update()
    {
      
    }



    public static void setKnockoutMatchNumber(int matchNo)
    {
        PlayerPrefs.SetInt("Knockout#", matchNo);
    }
    public static int getKnockoutMatchNumber()
    {
        return  PlayerPrefs.GetInt("Knockout#", 0);
    }

   
}
