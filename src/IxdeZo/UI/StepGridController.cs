/*
 * Scrolls a horizontal step track made of two map strips, each holding 20 grids of GridLength
 * (100) units, so one strip spans StepMapWidth (2000). The current strip is tweened left at 0.5 s
 * per grid, while the other strip is kept just to its right. After a walk, once the trailing strip
 * reaches _swapValue, the two strips are exchanged and the new trailing strip is filled with the
 * next 20-grid group. RefreshLocation snaps to AdventureManager's current grid, Move(int) plays
 * one walk, and Move(int[]) chains walks, each tween's completion starting the next; progress and
 * completion go out as MessageManager "Adventure" events.
 */
using DG.Tweening;
using IxdeZo.Data;
using IxdeZo.UI;
using FensaVel.UI;
using System;
using UnityEngine;
using XLua;

namespace IxdeZo.UI
{
    [Hotfix(HotfixFlag.Stateless)]
    [LuaCallCSharp]
    public class StepGridController : MonoBehaviour
    {
        Transform _curStepMap;
        Transform _nextStepMap;

        /// <summary>
        /// X position of the current strip when the current grid is its first column; CheckEdge
        /// also uses it as the swap threshold.
        /// </summary>
        int _swapValue = 0;

        static public int StepMapWidth = 2000;
        static public int GridLength = 100;//每一格步数的长度
        /// <summary>
        /// Index of the 20-grid group shown on _curStepMap; _nextStepMap always shows _curIndex +
        /// 1.
        /// </summary>
        int _curIndex = 0;//很关键的值，表示当前地图的index值
        int[] _gridRoute;
        int _routeIndex = 0;
        ThrowResult _cachedTR = null;
        float _startX = 0;
        /// <summary>
        /// Kept so that RefreshLocation can stop a walk in progress before snapping.
        /// </summary>
        Tween _cachedTween = null;
        void Awake()
        {
            LoadContent();
            _swapValue = (int)UIAdjust.GetAdjustValue(-360f, -480f);
        }

        void LoadContent()
        {
            _curStepMap = MMUIHelper.FindDeepChild(this.gameObject, "stepMap1");
            _nextStepMap = MMUIHelper.FindDeepChild(this.gameObject, "stepMap2");
        }

        //移动到当前格子
        public void RefreshLocation()
        {
            // Killing the tween first stops a running walk from moving the strip again after the
            // snap; with DOTween's default Kill, its OnComplete does not run.
            if (_cachedTween != null)
                _cachedTween.Kill();

            //计算地图位置
            _curIndex = ((int)AdventureManager.Instance.CurGridId - 1) / 20;
            //计算卡牌位置
            int curXIndex = ((int)AdventureManager.Instance.CurGridId - 1) % 20;
            // Grid ids are 1-based. For example, CurGridId 45 gives group 44/20 = 2 and column
            // 44%20 = 4, so the strip sits 400 units left of _swapValue.
            Vector3 pos = new Vector3(_swapValue - curXIndex * GridLength, 0, 0);
            _curStepMap.localPosition = pos;
            _curStepMap.GetComponent<StepMaps>().RefreshGrids(_curIndex);
            //计算衔接地图位置
            _nextStepMap.localPosition = new Vector3(_curStepMap.localPosition.x + StepMapWidth, 0, 0);
            // The trailing strip shows the following group, so the grids continue when the walk
            // scrolls past the end of this strip.
            _nextStepMap.GetComponent<StepMaps>().RefreshGrids(_curIndex + 1);
        }

        //道具等相关的单格子移动
        public void Move(int gridNum)
        {
            // The cached result supplies the GridId and DiceNum that OnMoveUpdate uses, and
            // _startX marks where its grid count begins.
            _cachedTR = AdventureManager.Instance.CachedSingleResult;
            _startX = _curStepMap.localPosition.x;
            // Duration grows with distance at 0.5 s per grid, and the Linear ease keeps the speed
            // constant; for example, 3 grids moves 300 units in 1.5 s.
            _cachedTween = _curStepMap.DOLocalMoveX(_curStepMap.localPosition.x - gridNum * GridLength, 0.5f * gridNum)
                .OnUpdate(OnMoveUpdate)
                .OnComplete(()=> {
                    MessageManager.Instance.CastEvent("Adventure", "SingleWalkDown");
                    CheckEdge();
                }).SetEase(Ease.Linear);
        }

        //扔10次骰子相关的移动
        public void Move(int[] gridNumGroup)
        {
            // Entry i of the route is paired with CachedTenResultList[i], so that list must be in
            // the same order and at least as long as the route.
            this._gridRoute = gridNumGroup;
            this._routeIndex = 0;

            GroupMoving();
        }

        void GroupMoving()
        {
            // Each finished walk increments _routeIndex and calls back here until the route is
            // used up, and then TenThrowWalkDown fires once; an empty route fires it immediately.
            if (_routeIndex < _gridRoute.Length)
            {
                _cachedTR = AdventureManager.Instance.CachedTenResultList[_routeIndex];
                _startX = _curStepMap.localPosition.x;

                _cachedTween = _curStepMap.DOLocalMoveX(_curStepMap.localPosition.x - _gridRoute[_routeIndex] * GridLength, 0.5f * _gridRoute[_routeIndex])
                    .OnUpdate(OnMoveUpdate)
                    .OnComplete(() =>
                    {
                        // CheckTen carries the index before it is incremented, which is the walk
                        // that just finished.
                        MessageManager.Instance.CastEvent("Adventure", "CheckTen", MMUIHelper.Hash("Index", _routeIndex));
                        _routeIndex++;

                        // The swap happens before the next walk starts, so that walk tweens the
                        // correct current strip.
                        CheckEdge();

                        GroupMoving();
                    }).SetEase(Ease.Linear);
            }
            else
            {
                MessageManager.Instance.CastEvent("Adventure", "TenThrowWalkDown");
            }
        }

        //移动时实时刷新效果
        void OnMoveUpdate()
        {
            // Counts whole grids travelled, with the cast truncating any partial grid. With GridId
            // 30 and DiceNum 4, the walk starts at 26; after 250 units num is 2 and tempGrid is
            // 28.
            int num = (int)((_startX - _curStepMap.localPosition.x) / GridLength);
            int tempGrid = _cachedTR.GridId - (int)_cachedTR.DiceNum + num;

            MessageManager.Instance.CastEvent("Adventure", "RefreshTempProgress", MMUIHelper.Hash("TempGrid", tempGrid));
            // Re-anchored on every update because only _curStepMap is tweened.
            _nextStepMap.localPosition = new Vector3(_curStepMap.localPosition.x + StepMapWidth, 0, 0);
        }

        //移动后检查边界值 兑换地图位置
        void CheckEdge()
        {
            // At most one swap happens per call, and only after a walk ends; during a walk, the
            // trailing strip simply follows the current one.
            if (_nextStepMap.localPosition.x <= _swapValue)
            {
                Transform temp = _curStepMap;

                _curStepMap = _nextStepMap;
                _nextStepMap = temp;

                _curIndex++;

                // The strip that just scrolled off moves to the right and is refilled with group
                // _curIndex + 1; StepMaps hides its grids once that index reaches 5.
                _nextStepMap.localPosition = new Vector3(_curStepMap.localPosition.x + StepMapWidth, 0, 0);
                _nextStepMap.GetComponent<StepMaps>().RefreshGrids(_curIndex+1);
            }
        }
    }
}
