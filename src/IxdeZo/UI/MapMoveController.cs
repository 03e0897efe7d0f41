/*
 * Scrolls an adventure background to the left using two textured tiles placed side by side, and
 * swaps them to make an endless strip. A move tweens the current tile left by GridSpd per grid
 * step. OnMapMove keeps the other tile MapWidth to its right on every tween update, and CheckEdge
 * swaps their roles once the trailing tile has reached the swap position. The route overload
 * chains tweens, starting each leg only after the previous one completes.
 */
namespace IxdeZo.UI
{
  using UnityEngine;
  using DG.Tweening;
  using FensaVel.UI;

  [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
  [XLua.LuaCallCSharp(XLua.GenFlag.No)]
  public class MapMoveController : MonoBehaviour
  {
    Transform _curMap;
    Transform _nextMap;
    int[] _gridRoute;
    int _routeIndex;

    Tween _cachedTween;

    public static int MapWidth = 1400;
    public static int GridSpd = -35;
    int _swapValue;


    void Awake()
    {
      LoadContent();

      // The left edge where tiles rest and swap; GetAdjustValue picks it from the two values
      // given, based on screen adjustment.
      _swapValue = (int)FensaVel.UI.UIAdjust.GetAdjustValue(-360, -480);
    }

    public void SetMapBg(string mapName)
    {
      // Skips the reload when the tile already shows this texture. Both tiles get the same texture
      // so the seam matches.
      if (_curMap.GetComponent<UITexture>().mainTexture.name == mapName) return;

      _curMap.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("NewResource/UITexture/Adventure/" + mapName);
      _nextMap.GetComponent<UITexture>().mainTexture = Resources.Load<Texture>("NewResource/UITexture/Adventure/" + mapName);
    }

    void LoadContent()
    {
      _curMap = gameObject.FindDeepChild("map1");
      _nextMap = gameObject.FindDeepChild("map2");
    }

    public void RefreshLocation() 
    {
      if (_cachedTween != null)
      {
        // Stops a running move so it cannot keep shifting the tiles after they are reset; a killed
        // route leg also never starts the next leg.
        _cachedTween.Kill();
      }
      _curMap.transform.localPosition = new Vector3(_swapValue, 91, 0);
      _nextMap.localPosition = new Vector3(_swapValue + MapWidth, 91, 0);
    }

    public void Move(int gridNum)
    {
      // Example: gridNum 3 shifts the tile by 3 * -35 = -105 units over 0.5 * 3 = 1.5 seconds, and
      // the linear ease keeps the speed constant.
      _cachedTween = _curMap.DOLocalMoveX(_curMap.localPosition.x + gridNum * GridSpd, 0.5f * gridNum).OnUpdate(OnMapMove).OnComplete(()=> 
      {
        CheckEdge();
      }).SetEase(Ease.Linear);
    }

    public void Move(int[] gridNumGroup)
    {
      _gridRoute = gridNumGroup;

      _routeIndex = 0;

      GroupMoving();
    }

    void GroupMoving() 
    {
      // The chain ends once every leg has run; an empty route does nothing.
      if (_routeIndex >= _gridRoute.Length) return;

      _cachedTween = _curMap.DOLocalMoveX(_curMap.localPosition.x + _gridRoute[_routeIndex] * GridSpd, 0.5f * _gridRoute[_routeIndex]).OnUpdate(OnMapMove).OnComplete(() =>
      {
        _routeIndex++;
        CheckEdge();
        GroupMoving();
      }).SetEase(Ease.Linear);
    }

    void OnMapMove()
    {
      _nextMap.localPosition = new Vector3(_curMap.localPosition.x + MapWidth, _curMap.localPosition.y, 0);

    }

    void CheckEdge()
    {
      Vector3 nPos = _nextMap.localPosition;

      // Example with a swap value of -360: the current tile starts at -360 and the next at 1040.
      // After 1400 units of travel the next tile reaches -360 and becomes current, and the old
      // tile moves to 1040. The check only runs at the end of a leg, so it swaps at most once per
      // leg.
      if (nPos.x <= _swapValue)
      {
        Transform temp = _curMap;
        _curMap = _nextMap;
        _nextMap = temp;

        _nextMap.localPosition = new Vector3(_curMap.localPosition.x + MapWidth, _curMap.localPosition.y, 0);
      }

    }

  }

}
