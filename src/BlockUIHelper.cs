/*
 * Each time this object is enabled, the UIPanel on it is set to depth 5000 and sorting order 2000.
 */
using UnityEngine;
public class BlockUIHelper : MonoBehaviour {

	void Start () {
	
	}
	

	void Update () {
	
	}

    void OnEnable()
    {
        GetComponent<UIPanel>().depth = 5000;
        GetComponent<UIPanel>().sortingOrder = 2000;
    }
}
