/*
 * Runs the hero-creation window. LoadContent looks up the buttons, models and labels by child
 * name, and OnInitialize wires their click handlers. Picking a class button hides every model
 * except the chosen one, makes that model draggable, and records selectType. The start button only
 * validates the typed name and calls CheckWaitingStatus(true). The hero is created later, in
 * DataEventHandler, when a "CreateHero" message arrives on the "WaitingEvent" channel, using the
 * selectType and input text current at that moment.
 */
using System;
using IxdeZo.Data;
using IxdeZo.Utils;
using Wellavia;
using FensaVel.UI;
using UnityEngine;
using System.Collections;


namespace IxdeZo.UI
{
    public class CreateHeroWindowUI : MMUIBaseWindow
    {
        private GameObject btn_Knight;
        private GameObject btn_Warrior;
        private GameObject btn_Archer;
        private GameObject btn_Mage;
        private GameObject btn_cancel;
        private UIInput inputName;
        private GameObject btn_startGame;

        //选角界面的各职业模型
        private GameObject model_knight;
        private GameObject model_warrior;
        private GameObject model_archer;
        private GameObject model_mage;

        private GameObject btn_randomName;
        private UILabel label_heroType;
        private UILabel label_content;

        /// <summary>
        /// Drag-rotation host. SelectHeroType hands it whichever class model is currently shown.
        /// </summary>
        private DragModel modelBg;

        /// <summary>
        /// The class that will be sent when the "CreateHero" message arrives. It is set only by
        /// SelectHeroType.
        /// </summary>
        private HeroType selectType;

        /// <summary>
        /// Uses the fields that LoadContent fills, so the children must already be resolved. All
        /// four class buttons share one handler, which tells them apart by GameObject name.
        /// </summary>
        public override void OnInitialize()
        {
            base.OnInitialize();
            UIEventListener.Get(btn_Knight).onClick = SelectHeroType;
            UIEventListener.Get(btn_Warrior).onClick = SelectHeroType;
            UIEventListener.Get(btn_Archer).onClick = SelectHeroType;
            UIEventListener.Get(btn_Mage).onClick = SelectHeroType;

            UIEventListener.Get(btn_startGame).onClick = CreateHero;
            UIEventListener.Get(btn_cancel).onClick = BackToSelectPage;
            UIEventListener.Get(btn_randomName).onClick = SetRandomName;
        }

        public override void InitEventListener()
        {
            MessageManager.Instance.AddListener(DataEventHandler, "WaitingEvent");
        }

        public override void RemoveEventListener()
        {
            MessageManager.Instance.RemoveListener(DataEventHandler, "WaitingEvent");
        }

        /// <summary>
        /// Reads selectType and the input text at the moment the message arrives, so edits made
        /// after validation in CreateHero would still be sent.
        /// </summary>
        public void DataEventHandler(string key, Hashtable hash)
        {
            if (key == "CreateHero")
            {
                AccountManager.Instance.CreateHero(selectType, inputName.value);
            }
        }

        /// <summary>
        /// Each lookup is by exact child name, and the lookups are dereferenced directly, so a
        /// renamed child in the window prefab breaks loading.
        /// </summary>
        public override void LoadContent()
        {
            GameObject heroTypeContent = MMUIHelper.FindDeepChild(gameObject, "heroType").gameObject;
            btn_Knight = MMUIHelper.FindDeepChild(heroTypeContent, "btn_Knight").gameObject;
            btn_Warrior = MMUIHelper.FindDeepChild(heroTypeContent, "btn_Warrior").gameObject;
            btn_Archer = MMUIHelper.FindDeepChild(heroTypeContent, "btn_Archer").gameObject;
            btn_Mage = MMUIHelper.FindDeepChild(heroTypeContent, "btn_Mage").gameObject;

            inputName = MMUIHelper.FindDeepChild<UIInput>(gameObject, "inputNickName");
            btn_startGame = MMUIHelper.FindDeepChild(gameObject, "btn_createHero").gameObject;
            btn_cancel = MMUIHelper.FindDeepChild(gameObject, "btn_backButton").gameObject;

            model_knight = MMUIHelper.FindDeepChild(gameObject, "Hero_1").gameObject;
            model_warrior = MMUIHelper.FindDeepChild(gameObject, "Hero_2").gameObject;
            model_archer = MMUIHelper.FindDeepChild(gameObject, "Hero_3").gameObject;
            model_mage = MMUIHelper.FindDeepChild(gameObject, "Hero_4").gameObject;
            btn_randomName = MMUIHelper.FindDeepChild(gameObject, "btn_randomName").gameObject;

            label_heroType = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_heroType");
            label_content = MMUIHelper.FindDeepChild<UILabel>(gameObject, "label_content");
            modelBg = MMUIHelper.FindDeepChild<DragModel>(gameObject, "modelBg");
        }

        public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
        {
            base.OnWindowOpen(hash, windowInfoData);

            // Every time the window opens, the warrior is selected by default, which also sets
            // selectType, the shown model and the texts.
            SelectHeroType(btn_Warrior);
            // When the account has no heroes yet, the back button is hidden, so leaving this page
            // without creating a hero isn't offered.
            if (User.Me.HeroBaseList.Count == 0)
            {
                btn_cancel.SetActive(false);
            }
            else
            {
                btn_cancel.SetActive(true);
            }

            IxviVexBrige.OnEnterRegister();
        }

        /// <summary>
        /// Clears every button highlight and hides every model first, so exactly one model stays
        /// visible after a known button is clicked. A button with an unhandled name still gets
        /// highlighted, but selectType keeps its previous value and no model is shown.
        /// </summary>
        private void SelectHeroType(GameObject button)
        {
            //首先，把其他按钮变灰，内容背景变灰
            //然后，将本次点击的对象按钮设置为亮显
            btn_Knight.GetComponent<HeroTypeItemUI>().SetState(false);
            btn_Warrior.GetComponent<HeroTypeItemUI>().SetState(false);
            btn_Archer.GetComponent<HeroTypeItemUI>().SetState(false);
            btn_Mage.GetComponent<HeroTypeItemUI>().SetState(false);

            model_knight.SetActive(false);
            model_warrior.SetActive(false);
            model_archer.SetActive(false);
            model_mage.SetActive(false);

            switch (button.name)
            {
                case "btn_Knight":
                    selectType = HeroType.Knight;
                    model_knight.SetActive(true);
                    // Resets the yaw to -180 each time, undoing any rotation the player applied by
                    // dragging on an earlier visit.
                    model_knight.transform.localEulerAngles = new Vector3(0, -180, 0);
                    modelBg.DragedModel = model_knight;//将可旋转的对象设置为此模型，可让玩家旋转
                    label_content.text =
                        "十字军是光明和正义的化身，他拥有无与伦比的气质和战斗素养，拥有强大的防御力和治疗魔法。十字军体内涌动着神圣的光明之力，而他在战斗中爆发出的能量，更是不容置疑。";
                    break;
                case "btn_Warrior":
                    selectType = HeroType.Warrior;
                    model_warrior.SetActive(true);
                    model_warrior.transform.localEulerAngles = new Vector3(0, -180, 0);
                    modelBg.DragedModel = model_warrior;
                    label_content.text =
                        "战士是战场上最勇猛的斗士，他身披重甲、手握利刃，凭借强健的体魄和无畏的意志冲锋在前。战士以强大的近战力量压制敌人，是队伍中最坚实的依靠。";

                    break;
                case "btn_Archer":
                    selectType = HeroType.Archer;
                    model_archer.SetActive(true);
                    model_archer.transform.localEulerAngles = new Vector3(0, -180, 0);
                    modelBg.DragedModel = model_archer;
                    label_content.text =
                        "人未现，箭已至！灵动的身手使得神射手就如森林里的风一般，无影无踪，难以捉摸。她迅捷的步伐让人难以看清，犹如背后有风在推动。神射手用飓风般的箭矢群杀戮敌人，她几乎已成为自然之力本身。";
                    break;
                case "btn_Mage":
                    selectType = HeroType.Mage;
                    model_mage.SetActive(true);
                    model_mage.transform.localEulerAngles = new Vector3(0, -180, 0);
                    modelBg.DragedModel = model_mage;
                    label_content.text =
                        "有着卓越魔法才能的天才少年，对自己充满自信，他不仅仅令人闻风丧胆，其实也有善良、温柔、可爱的一面。秘术师有着操控冰与火的能力，在战场中穿梭自如，不可小觑。";
                    break;
            }

            //刷新文本
            button.GetComponent<HeroTypeItemUI>().SetState(true);
            // The class label is derived from selectType rather than from the button, so it
            // follows whatever the switch recorded.
            label_heroType.text = HeroUIUtil.GetHeroTypeDes(selectType, 0);
        }

        /// <summary>
        /// The checks run in order, and the first one that fails shows a short message and returns.
        /// They are: the name must serialize to JSON, must not be empty, must not contain a
        /// forbidden word, and must not be wider than 168 when printed.
        /// </summary>
        private void CreateHero(GameObject button)
        {
            // The serialized result isn't kept. Only whether Serialize throws matters: an
            // exception means the name has characters it can't encode.
            try
            {
                var str = JsonHelper.Serialize(inputName.value);
            }
            catch (Exception)
            {
                MessageHelper.ShowShortMessage("名字中包含一些奇怪的字符，换一个吧~");
                return;
            }
            //名字不能为空
            if (inputName.value == string.Empty)
            {
                MessageHelper.ShowShortMessage("名字不能为空");
                return;
            }
            //屏蔽词
            if (RandomNameManager.Instance.IsNameContainForbiddenWord(inputName.value))
            {
                MessageHelper.ShowShortMessage("名字中包含敏感字符");
                return;
            }
            //英雄名称不能过长
            inputName.label.UpdateNGUIText();
            NGUIText.Update();
            // The limit is on rendered width, not character count, so wide glyphs reach it with
            // fewer characters than narrow ones.
            if (NGUIText.CalculatePrintedSize(inputName.value).x > 168)
            {
                MessageHelper.ShowShortMessage("这个名字太长了");
                return;
            }

            // The last step once every check passes. The hero itself is created only from
            // DataEventHandler.
            AccountManager.Instance.CheckWaitingStatus(true);
        }

        private void BackToSelectPage(GameObject button)
        {
            MMUIManager.Instance.OpenWindow("SelectHeroWindow");
        }

        // 随机设置昵称
        private void SetRandomName(GameObject button)
        {
            // Replaces whatever the player typed. The name is still validated in CreateHero like a
            // typed one.
            inputName.value = RandomNameManager.Instance.GenerateARandomName();
        }
    }
}
