using UnityEngine;

/// <summary>
/// Tab button; TheButtonType ties it to the page it switches to.
/// </summary>
public class PetButtonToggle : MonoBehaviour {
	
	public IxdeZo.UI.PageType TheButtonType;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both UISprite and UIButton.normalSprite are set, because NGUI's button would otherwise
	/// restore its old normal sprite on hover-out.
	/// </summary>
	public void SetActive(bool isActive)
	{
		if (isActive == true) {
			GetComponent<UISprite>().spriteName = "5.7_button_1";
			GetComponent<UIButton>().normalSprite = "5.7_button_1";
		} else {
			GetComponent<UISprite>().spriteName = "5.7_button_2";
			GetComponent<UIButton>().normalSprite = "5.7_button_2";
		}
	}
}
