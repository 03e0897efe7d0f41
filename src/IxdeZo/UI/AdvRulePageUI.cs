/*
 * A rule page shown by activating its object. Both the close and confirm buttons only deactivate
 * it, and every activation replays the slide-in tween on its bg child.
 */
using UnityEngine;
using FensaVel.UI;

namespace IxdeZo.UI
{
    public class AdvRulePageUI : MonoBehaviour
    {
        private GameObject _btn_close;
        private GameObject _btn_confirm;

        private void Awake()
        {
            _btn_close = this.gameObject.FindDeepChild("btn_close").gameObject;
            _btn_confirm = this.gameObject.FindDeepChild("btn_confirm").gameObject;

            UIEventListener.Get(_btn_close).onClick = Close;
            UIEventListener.Get(_btn_confirm).onClick = Close;
        }

        private void Close(GameObject btn)
        {
            this.gameObject.SetActive(false);
        }

        private void OnEnable()
        {
            // Rewinding before PlayForward makes the tween restart from its beginning on each show
            // instead of resuming.
            this.transform.Find("bg").GetComponent<TweenPosition>().ResetToBeginning();
            this.transform.Find("bg").GetComponent<TweenPosition>().PlayForward();
        }
    }
}
