/*
 * Lays out 1 to 5 star sprites centred on this object. Awake prepares a fixed row of x offsets for
 * each count. CreateStar clears the children, then instantiates the star prefab once per star at
 * those offsets with rising depths, so Awake must run before CreateStar.
 */
using FensaVel.UI;
using UnityEngine;

public class PetStarHelper : MonoBehaviour
{
    [SerializeField]
    private GameObject star;
    public int depth;

    /// <summary>
    /// Local x offsets for each star count; position3, for example, is -25, 0, 25.
    /// </summary>
    private Vector3[] position1;
    private Vector3[] position2;
    private Vector3[] position3;
    private Vector3[] position4;
    private Vector3[] position5;
	
	void Awake()
	{
	    position1 = new[] {new Vector3(0, 0, 0)};
        position2 = new[] { new Vector3(-15, 0, 0), new Vector3(15, 0, 0) };
        position3 = new[] { new Vector3(-25, 0, 0), Vector3.zero, new Vector3(25, 0, 0) };
        position4 = new[] { new Vector3(-30, 0, 0), new Vector3(-10, 0, 0), new Vector3(10, 0, 0), new Vector3(30, 0, 0) };
        position5 = new[]
                        {
                            new Vector3(-35, 0, 0), new Vector3(-20, 0, 0), Vector3.zero, new Vector3(20, 0, 0),
                            new Vector3(35, 0, 0)
                        };
	}

    public void CreateStar(int num)
    {
        // Counts above 5 are clamped to 5. Zero or negative counts fall to the default case, but
        // the loop then runs zero times, leaving the object empty after its children are cleared.
        if (num > 5)
        {
            num = 5;
        }
        Vector3[] positionList;
        switch (num)
        {
            case 1:
                positionList = position1;
                break;
            case 2:
                positionList = position2;
                break;
            case 3:
                positionList = position3;
                break;
            case 4:
                positionList = position4;
                break;
            case 5:
                positionList = position5;
                break;
            default:
                positionList = position5;
                break;
        }
        // Clearing first keeps repeated calls from piling up stars.
        MMUIHelper.DestroyAllChildren(transform);
        for (int i = 0; i < num; i++)
        {
            GameObject item = (GameObject)Instantiate(star);
            item.transform.parent = this.transform;
            item.transform.localScale = Vector3.one;
            item.transform.localPosition = positionList[i];
            // Each star draws one depth above the last: depth 10 with 3 stars gives 10, 11 and 12.
            item.GetComponent<UIWidget>().depth = depth + i;
        }
    }
}
