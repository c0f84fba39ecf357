using UnityEngine;

public class PcPlayerController : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // GetAxis is smoothed within -1..1, so the player moves at most 10 units per second,
        // independent of frame rate.
        float moveX = Input.GetAxis("Horizontal") * Time.deltaTime * 10.0f;

        transform.Translate(moveX, 0, 0);
    }
}
