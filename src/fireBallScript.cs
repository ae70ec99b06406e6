using UnityEngine;

public class fireBallScript : MonoBehaviour
{
    private Transform instantiate_point;
    private float t;
    public float moveLength;
    private float overTime = 1.0f;
    private Vector3 start = Vector3.zero;
    private Vector3 end = Vector3.zero;
    private float startTime;
    private float journeyLength;
    public float speed = 1.0f;
    public float rotateSpeed = 20.0f;
    // Start is called before the first frame update
    void Start()
    {
        instantiate_point = transform;
        start = instantiate_point.transform.position;
        end = instantiate_point.transform.position;


        // Combos 4 and 6 send the fireball diagonally down, e.g. moveLength 5 moves the end by
        // (+2, -8); other combos travel straight along x.
        if(ComboSelectionMenuListener.Share.buttonNumber == 4 || 
           ComboSelectionMenuListener.Share.buttonNumber == 6) //Special fireball dash
        {
            end.x += moveLength - 3;
            end.y -= moveLength + 3;
        }
        else
        {
            end.x += moveLength;
        }


        // The object is removed after 3 seconds whether or not it has reached the end.
        Destroy(this.gameObject, 3f);

        startTime = Time.time;

        journeyLength = Vector3.Distance(start, end);
    }

    // Update is called once per frame
    void Update()
    {

        float distCovered = (Time.time - startTime) * speed;

        // Progress is elapsed time times speed over path length, e.g. speed 1 and length 5 gives
        // 0.5 after 2.5 seconds; Lerp clamps at 1, so it then rests at the end.
        float fracJourney = distCovered / journeyLength;

        transform.position = Vector3.Lerp(start, end, fracJourney);


        // Combos 5 and 6 spin the fireball about x at 405 degrees per second.
        if(ComboSelectionMenuListener.Share.buttonNumber == 5 || 
           ComboSelectionMenuListener.Share.buttonNumber == 6) //roll special
        {
            transform.Rotate(90f * Time.deltaTime * 4.5f, 0, 0);
        }


    }
}
