using UnityEngine;

/// <summary>
/// Places an attribute bar's marker along PosInOne in proportion to a 0..1 fraction.
/// </summary>
public class SixValueUI : MonoBehaviour {

    public Vector3 PosInOne;

    // Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void SetValue(float value)
    {
        // A zero stat still shows a short bar at 10% instead of collapsing onto the origin; values
        // above 1 are clamped to full length.
        if (value == 0)
        {
            value = 0.1f;
        }
        if (value >= 1)
        {
            value = 1;
        }
        transform.localPosition = PosInOne * value;
    }
}
