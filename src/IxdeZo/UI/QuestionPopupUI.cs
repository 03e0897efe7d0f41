/*
 * Quiz popup for an adventure event. It opens with a question and a cached event taken from the
 * hashtable, accepts one answer and marks it right or wrong. After a 1.5-second countdown it
 * broadcasts "QuestionOver" on the "Adventure" channel, and its own listener reacts by closing the
 * window and showing the reward worked out when the answer was given. _isAnswered makes every
 * answer, auto-win and close click after the first answer do nothing, until the next open resets
 * it. The auto-win button deducts its price from the hero's Diamond balance and then answers with
 * the right answer.
 */
using FensaVel.UI;
using System.Collections;
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

namespace IxdeZo.UI
{
  using IxdeZo.Data;
  using FensaVel.Helper;

  [XLua.Hotfix(XLua.HotfixFlag.Stateless)]
  [XLua.LuaCallCSharp(XLua.GenFlag.No)]
  public class QuestionPopupUI : MMUIBaseWindow
  {
    UILabel _question;
    GameObject _btn_answer_a;
    GameObject _btn_answer_b;
    GameObject _btn_answer_c;
    GameObject _btn_answer_right;
    UILabel _answer_a;
    UILabel _answer_b;
    UILabel _answer_c;
    GameObject _ans_right;
    GameObject _ans_wrong;
    GameObject _btn_close;
    UILabel _autoWinPrice;

    AdvQuestionInfo _questionInfo;
    CommonRewardData _cachedReward;
    TimeCounter _timeCounter;
    CachedAdvEvent _cachedEvent;
    bool _isAnswered;

    public override void LoadContent()
    {
      base.LoadContent();

      _question = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_question");
      _btn_answer_a = MMUIHelper.FindDeepChild(gameObject, "ans_a").gameObject;
      _btn_answer_b = MMUIHelper.FindDeepChild(gameObject, "ans_b").gameObject;
      _btn_answer_c = MMUIHelper.FindDeepChild(gameObject, "ans_c").gameObject;
      _btn_answer_right = MMUIHelper.FindDeepChild(gameObject, "btn_autoWin").gameObject;
      _answer_a = MMUIHelper.FindDeepChild<UILabel>(_btn_answer_a, "label_answer_a");
      _answer_b = MMUIHelper.FindDeepChild<UILabel>(_btn_answer_b, "label_answer_b");
      _answer_c = MMUIHelper.FindDeepChild<UILabel>(_btn_answer_c, "label_answer_c");
      _ans_right = MMUIHelper.FindDeepChild(gameObject, "ans_right").gameObject;
      _ans_wrong = MMUIHelper.FindDeepChild(gameObject, "ans_wrong").gameObject;

      _btn_close = MMUIHelper.FindDeepChild(gameObject, "btn_close").gameObject;

      // The price label sits inside the auto-win button.
      _autoWinPrice = MMUIHelper.FindDeepChild<UILabel>(_btn_answer_right, "valueLabel");
    }

    public override void OnInitialize()
    {
      base.OnInitialize();

      // The lambdas ignore the clicked object and pass a letter. These letters have to match the
      // RightAnswer values and the cases in SetAnswerPos.
      UIEventListener.Get(_btn_answer_a).onClick = a => ChooseAnswer("A");
      UIEventListener.Get(_btn_answer_b).onClick = a => ChooseAnswer("B");
      UIEventListener.Get(_btn_answer_c).onClick = a => ChooseAnswer("C");
      UIEventListener.Get(_btn_answer_right).onClick = AutoWinAnswer;

      UIEventListener.Get(_btn_close).onClick = Close;

      // The price text is set once here and is not refreshed on later opens.
      _autoWinPrice.text = UniData.Instance.AdvAutuWinPrice.ToString();
    }

    public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
    {
      base.OnWindowOpen(hash, windowInfoData);

      // A missing or wrongly typed entry gives null here, and RefreshQuestion then fails when it
      // reads it.
      _questionInfo = hash["QuestionInfo"] as AdvQuestionInfo;

      _cachedEvent = hash["CachedEvent"] as CachedAdvEvent;

      // Hides the markers left over from a previous question.
      _ans_right.SetActive(false);
      _ans_wrong.SetActive(false);

      RefreshQuestion();
    }

    public override void InitEventListener()
    {
      // Paired with the removal in OnDestroy, so the handler stops receiving events once the
      // window is destroyed.
      MessageManager.Instance.AddListener(DataEventHandler, "Adventure");
    }

    public override void OnDestroy()
    {
      MessageManager.Instance.RemoveListener(DataEventHandler, "Adventure");
      base.OnDestroy();
    }

    void DataEventHandler(string key, Hashtable hash)
    {
      switch (key)
      {
        case "QuestionOver":
          _ans_right.SetActive(false);
          _ans_wrong.SetActive(false);
          // The window closes when its own QuestionOver broadcast arrives, not directly inside
          // QuestionOver.
          MMUIManager.Instance.CloseWindow("QuestionPopup");

          // _cachedReward was stored by ChooseAnswer before the countdown started.
          RewardHelper.ShowCommonRewardPopup(_cachedReward);

          break;
      }
    }

    void RefreshQuestion()
    {
      _isAnswered = false;

      _question.text = _questionInfo.Question;
      _answer_a.text = _questionInfo.Answer_A;
      _answer_b.text = _questionInfo.Answer_B;
      _answer_c.text = _questionInfo.Answer_C;
    }

    void ChooseAnswer(string answer)
    {
      if (_isAnswered)
        return;
      // Set first, so any further click during the marker display returns at the check above.
      _isAnswered = true;

      // The reward is worked out for the chosen letter whether it is right or wrong, and is held
      // until QuestionOver.
      _cachedReward = AdventureManager.Instance.CheckQuestionReward(answer, _questionInfo);

      if (_questionInfo.RightAnswer == answer)
      {
        _ans_right.SetActive(true);
        _ans_wrong.SetActive(false);

        SetAnswerPos(answer, _ans_right.transform);
      }
      else
      {
        _ans_right.SetActive(false);
        _ans_wrong.SetActive(true);

        SetAnswerPos(answer, _ans_wrong.transform);
      }

      RefreshCounter();

      // The event is finished at once, while the window stays open until the countdown runs out.
      AdventureManager.Instance.FinishEvent(_cachedEvent);
    }

    void AutoWinAnswer(GameObject btn)
    {
      if (_isAnswered)
        return;

      if ((int)User.Me.CurHero.Diamond < (int)UniData.Instance.AdvAutuWinPrice)
      {
        MessageHelper.ShowShortMessage("元宝不足!");
        return;
      }

      // The price is deducted locally before answering, and nothing here gives it back.
      User.Me.CurHero.Diamond -= (ObscuredInt)UniData.Instance.AdvAutuWinPrice;

      // Passing RightAnswer makes the answer always count as right.
      ChooseAnswer(_questionInfo.RightAnswer);
    }

    /// <summary>
    /// Any string other than "A", "B" or "C" leaves the marker where it was.
    /// </summary>
    void SetAnswerPos(string answer, Transform trans)
    {
      switch (answer)
      {
        case "A":
          trans.localPosition = _btn_answer_a.transform.localPosition;
          break;
        case "B":
          trans.localPosition = _btn_answer_b.transform.localPosition;
          break;
        case "C":
          trans.localPosition = _btn_answer_c.transform.localPosition;
          break;
      }
    }

    void RefreshCounter()
    {
      // A new down counter is created for each answer and calls QuestionOver when it reaches 0
      // from 1.5.
      _timeCounter = TimeCounter.NewCounter(CounterTypeEnum.Down);
      _timeCounter.ClearEventList();
      _timeCounter.AddCounterEvent(0, QuestionOver, true);
      _timeCounter.SetValue(1.5f);
      _timeCounter.Start();
    }

    void QuestionOver()
    {
      MessageManager.Instance.CastEvent("Adventure", "QuestionOver");

      // NextEvent is only cast while cached events remain.
      if (AdventureManager.Instance.CachedEventList.Count > 0)
      {
        MessageManager.Instance.CastEvent("Adventure", "NextEvent");
      }
    }

    void Close(GameObject btn)
    {
      // Closing is refused after an answer, so the countdown and reward steps finish.
      if (_isAnswered)
        return;

      MMUIManager.Instance.CloseWindow("QuestionPopup");
      // Closing without answering never calls FinishEvent, so the cached events are asked to
      // refresh.
      MessageManager.Instance.CastEvent("Adventure", "RefreshCachedEvents");
    }
  }
}
