/*
 * Places and scales a UI element for the current screen shape. It fits a straight line through the
 * values set for 16:9 and for 4:3 and reads that line at the actual aspect ratio. Adjust looks up
 * the UICamera object and scales the element; it then either moves it or, when a TweenPosition is
 * present, retargets the tween so it ends at the adjusted place. The camera, editor flag and last
 * computed ratio are static and shared by all instances, and the static float overload reads
 * GameCamera as last set by an instance.
 */
using System.Linq;
using FensaVel;
using UnityEngine;

namespace FensaVel.UI
{
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class UIAdjust : MonoBehaviour
    {
        public Vector3 PositionIn16_9;
        public Vector3 PositionIn4_3;
        /// <summary>
        /// ScaleIn4_3 starts at zero unless set, and the line fit then uses zero as the 4:3 scale.
        /// </summary>
        public Vector3 ScaleIn16_9 = new Vector3(1,1,1);
        public Vector3 ScaleIn4_3;
        public TweenDir TweenDir = TweenDir.Vertical;
        public Vector3 TweenFrom;
        [SerializeField]
        private bool SelfAuto = false;
        public static GameCamera GameCamera;
        /// <summary>
        /// When true, the ratio comes from GameCamera's pixel dimensions instead of Screen, so
        /// GameCamera has to be assigned first.
        /// </summary>
        public static bool IsEditorMode = false;
        public static float Ratio;

        void Start()
        {
        }

        void Update()
        {
        }

        /// <summary>
        /// With SelfAuto on, the element readjusts every time it is enabled, without waiting for a
        /// UIAdjustController.
        /// </summary>
        private void OnEnable()
        {
            if(SelfAuto)
                Adjust();
        }

        public void Adjust()
        {
            GameObject UICamera = GameObject.Find("UICamera");
            GameCamera = GameObject.Find("UICamera").GetComponent<GameCamera>();
            transform.localScale = GetAdjustValue(ScaleIn16_9, ScaleIn4_3);
            TweenPosition tween = GetComponent<TweenPosition>();
            if (tween != null)
            {
                Vector3 newPos = GetAdjustValue(PositionIn16_9, PositionIn4_3);
                ReprocessTweenComp(newPos, tween);
            }
            else
            {
                transform.localPosition = GetAdjustValue(PositionIn16_9, PositionIn4_3);
            }
            
        }

        public void AdjustTween()
        {
            GameObject UICamera = GameObject.Find("UICamera");
            GameCamera = GameObject.Find("UICamera").GetComponent<GameCamera>();
            TweenPosition tween = GetComponent<TweenPosition>();
            if (tween != null)
            {
                Vector3 newPos = GetAdjustValue(PositionIn16_9, PositionIn4_3);
                ReprocessTweenComp(newPos, tween);
            }
        }
        public void AdjustPrefab()
        {
            GameObject UICamera = GameObject.Find("UICamera");
            GameCamera = GameObject.Find("UICamera").GetComponent<GameCamera>();
            transform.localScale = GetAdjustValue(ScaleIn16_9, ScaleIn4_3);
            transform.localPosition = GetAdjustValue(PositionIn16_9, PositionIn4_3);
        }

        /// <summary>
        /// Example with x of 100 at 16:9 and 0 at 4:3: k = 100 / (1.7778 - 1.3333) = 225 and b = 0
        /// - 225 * 1.3333 = -300, so a 16:10 screen (ratio 1.6) gives 60. Ratios outside the two
        /// points extrapolate. For portrait screens (ratio below 1) the anchor ratios become 9:16
        /// and 3:4 while the same two values are used.
        /// </summary>
        private Vector3 GetAdjustValue(Vector3 valueIn16to9, Vector3 valueIn4to3)
        {
            float big = 16f / 9;
            float small = 4f / 3;
            if (IsEditorMode)
            {
                Vector2 pixelDimensions = GameCamera.GetScreenPixelDimensions();
                Ratio = pixelDimensions.x / pixelDimensions.y;
                if (Ratio < 1.0)
                {
                    big = 9 / 16.0f;
                    small = 3 / 4.0f;
                }
            }
            else
            {
                Ratio = Screen.width / (float)Screen.height;
                if (Ratio < 1.0)
                {
                    big = 9 / 16.0f;
                    small = 3 / 4.0f;
                }
            }

            Vector3 k = (valueIn16to9 - valueIn4to3) / (big - small);
            Vector3 b = valueIn4to3 - k * small;

            return k * Ratio + b;
        }

        /// <summary>
        /// The tween ends at the adjusted position, and its start keeps the same shift along the
        /// tween axis. With a 16:9 y of 0, an adjusted y of -20 and a TweenFrom.y of -500, the
        /// tween starts at y -520. The start's z is always 0, and a direction other than the two
        /// handled leaves the start unchanged.
        /// </summary>
        private void ReprocessTweenComp(Vector3 newPos, TweenPosition tween)
        {
            tween.to = newPos;

            float offset = 0;
            switch (TweenDir)
            {
                case TweenDir.horizontal:
                    offset = (newPos.x - PositionIn16_9.x);
                    tween.@from = new Vector3(TweenFrom.x + offset, newPos.y, 0);
                    break;
                case TweenDir.Vertical:
                    offset = (newPos.y - PositionIn16_9.y);
                    tween.@from = new Vector3(newPos.x, TweenFrom.y + offset, 0);
                    break;
            }
        }
        /// <summary>
        /// Uses the same line fit as the Vector3 version, for a single number, and also overwrites
        /// the shared Ratio.
        /// </summary>
        public static float GetAdjustValue(float valueIn16to9, float valueIn4to3)
        {
            float big = 16f / 9;
            float small = 4f / 3;
            if (IsEditorMode)
            {
                Vector2 pixelDimensions = GameCamera.GetScreenPixelDimensions();
                Ratio = pixelDimensions.x / pixelDimensions.y;
                if (Ratio < 1.0)
                {
                    big = 9 / 16.0f;
                    small = 3 / 4.0f;
                }
            }
            else
            {
                Ratio = Screen.width / (float)Screen.height;
                if (Ratio < 1.0)
                {
                    big = 9 / 16.0f;
                    small = 3 / 4.0f;
                }
            }

            float k = (valueIn16to9 - valueIn4to3) / (big - small);
            float b = valueIn4to3 - k * small;
            return k * Ratio + b;
        }
    }
    
}
