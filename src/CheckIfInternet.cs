/*
 * Decides visibility on each enable: the object stays active only when the network is reachable
 * over a local network or carrier data, otherwise it deactivates itself.
 */
using UnityEngine;

public class CheckIfInternet : MonoBehaviour
{

    void OnEnable()
    {
        if ((Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork) || (Application.internetReachability == NetworkReachability.ReachableViaCarrierDataNetwork))
        {
            gameObject.SetActive(true);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
