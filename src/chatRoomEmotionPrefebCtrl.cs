/*
 * Builds one tappable emotion cell. Init keeps the EmotionBaseInfo and places an instance of that
 * emotion's prefab as a child, scaled by 1.5 and lowered by 28.5. A tap broadcasts the emotion's
 * text through MessageManager as a ChooseEmotion event.
 */
using UnityEngine;
using IxdeZo.UI;
using IxdeZo.Data;

public class chatRoomEmotionPrefebCtrl : MonoBehaviour
{
    public EmotionBaseInfo baseInfo;

    void Awake()
    {
        UIEventListener.Get(this.gameObject).onClick = ChooseEmotion;
    }
	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {

	}
    public void Init(EmotionBaseInfo key)
    {
        baseInfo = key;
        GameObject emotionIcon = (GameObject)GameObject.Instantiate(ChatRoomDataManager.Instance.GetEmotion(key.PrefebName));
        emotionIcon.transform.parent = this.transform;
        emotionIcon.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        emotionIcon.transform.localPosition = new Vector3(0, -28.5f, 0);
    }
    public void ChooseEmotion(GameObject btn)
    {
        MessageManager.Instance.CastEvent("Data", 1, this.baseInfo.EmoText, "ChooseEmotion");
    }
}
