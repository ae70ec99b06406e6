using UnityEngine;

public class InAppLoadingMenu : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
    }

    /// <summary>
    /// Destroys the whole root object, so the entire loading menu closes, not just this component.
    /// </summary>
    public void destroyMe()
    {
        Destroy(transform.root.gameObject);
    }
}
