using UnityEngine;

/// <summary>
/// Pressing D plays the TweenPosition forward and pressing A plays it in reverse.
/// </summary>
public class TestTweenPos : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (Input.GetKeyDown(KeyCode.D))
	    {
	        this.GetComponent<TweenPosition>().PlayForward();
	    }

	    if (Input.GetKeyDown(KeyCode.A))
	    {
	        this.GetComponent<TweenPosition>().PlayReverse();
	    }
    }
}
