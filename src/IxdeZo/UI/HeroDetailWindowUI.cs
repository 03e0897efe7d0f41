/*
 * Runs the hero detail window. LoadContent caches every widget by name, and OnInitialize wires the
 * buttons and subscribes to the new-content event and the "Data" message channel. OnWindowOpen
 * resets the view and fills it; after that, EventHandler and HandleNewLogicChange pick the
 * refreshes that each event key needs. Every value shown is read fresh from User.Me.CurHero and
 * the singleton managers, so the window keeps no copy of hero data. Its own state is which
 * attribute page is shown (curSelect) and whether the equipment or fashion panel is active.
 * OnDestroy removes both subscriptions.
 */
using System;
using System.Collections;
using DG.Tweening;
using IxdeZo.Data;
using IxdeZo.Fashion;
using Wellavia;
using FensaVel.Guider;
using FensaVel.UI;
using UnityEngine;

namespace IxdeZo.UI
{
  /// <summary>
  /// LoadContent must run before OnInitialize and OnWindowOpen, because the handlers and refresh
  /// methods use the fields it caches.
  /// </summary>
  public class HeroDetailWindowUI : MMUIBaseWindow
  {
    /// <summary>
    /// Root of the equipment panel. Its activeSelf decides whether RefreshEquipDetail does any work
    /// and which way SwitchEquipFashion toggles.
    /// </summary>
    private GameObject EquipInfoDetail;

    private GameObject eLeft;

    private GameObject eRight;

    private GameObject Helmet;

    private GameObject Weapon;

    private GameObject Glove;

    private GameObject Ring;

    private GameObject Armour;

    private GameObject Necklace;

    private GameObject OHWeapon;

    private GameObject Boots;

    /// <summary>
    /// Jewel panels for the eight equipment slots. RefreshEquipDetail passes each one its slot's
    /// EquipPos explicitly.
    /// </summary>
    private JewelPanelHelper Helmet_Jewels;

    private JewelPanelHelper Weapon_Jewels;

    private JewelPanelHelper Glove_Jewels;

    private JewelPanelHelper Ring_Jewels;

    private JewelPanelHelper Armour_Jewels;

    private JewelPanelHelper Necklace_Jewels;

    private JewelPanelHelper OHWeapon_Jewels;

    private JewelPanelHelper Boots_Jewels;

    private GameObject btn_detailAttri;

    /// <summary>
    /// Root of the fashion panel. It is active exactly when EquipInfoDetail is not, once
    /// SwitchEquipFashion has run.
    /// </summary>
    private GameObject FashionInfoDetail;

    private GameObject fLeft;

    private GameObject fRight;

    private GameObject Fashion_Helmet;

    private GameObject Fashion_Bracer;

    private GameObject Fashion_Belt;

    private GameObject Fashion_Mask;

    private GameObject Fashion_Weapon;

    private GameObject Fashion_Wing;

    private GameObject btn_efSwitch;

    /// <summary>
    /// New-fashion marker, found by the name "isNew" anywhere under the window and toggled only by
    /// RefreshNewLogic.
    /// </summary>
    private GameObject fashionIsNew;

    /// <summary>
    /// Quick-refine button. RefreshWindowUI shows it only when all three of its conditions hold.
    /// </summary>
    private GameObject btn_quickRefine;

    private UILabel label_heroType;

    private UILabel label_strength;

    private UILabel label_intelligence;

    private UILabel label_stamina;

    private UILabel label_fight;

    private UILabel label_agility;

    private UILabel label_spirit;

    private UILabel label_luck;

    private GameObject btn_attriPage;

    private GameObject btn_skillPage;

    private GameObject btn_evolvePage;

    private GameObject btn_artifactPage;

    private GameObject attri_lockObj;

    private GameObject skill_lockObj;

    private GameObject evolve_lockObj;

    private GameObject artifact_lockObj;

    /// <summary>
    /// One model per hero ID 1 to 4. SetModelUI shows at most one of them.
    /// </summary>
    private GameObject model_hero1;

    private GameObject model_hero2;

    private GameObject model_hero3;

    private GameObject model_hero4;

    /// <summary>
    /// First and second attribute pages. SelectAttriPage keeps exactly one of them active.
    /// </summary>
    private GameObject flAttri;

    private GameObject slAttri;

    private GameObject btn_selectAttri;

    private GameObject skill_new;

    private GameObject attri_new;

    private GameObject evolve_new;

    private GameObject artifact_new;

    /// <summary>
    /// Drag area whose DragedModel SetModelUI points at the model currently shown.
    /// </summary>
    private DragModel heroBg;

    private UILabel label_hp;

    private UILabel label_hit;

    private UILabel label_dodge;

    private UILabel label_atkSpd;

    private UILabel label_critical;

    private UILabel label_tenacity;

    private UILabel label_phyAtk;

    private UILabel label_armour;

    private UILabel label_arp;

    private UILabel label_magAtk;

    private UILabel label_magRes;

    private UILabel label_mgp;

    /// <summary>
    /// Holds "fl" or "sl" for the visible attribute page. OnWindowOpen sets it to empty so that the
    /// next toggle lands on "fl".
    /// </summary>
    private string curSelect;

    public override void LoadContent()
    {
      base.LoadContent();
      // Every lookup is by name, so these strings must match the window's prefab hierarchy.
      heroBg = MMUIHelper.FindDeepChild<DragModel>(gameObject, "heroBg");
      btn_efSwitch = MMUIHelper.FindDeepChild(gameObject, "btn_efSwitch").gameObject;
      fashionIsNew = MMUIHelper.FindDeepChild(gameObject, "isNew").gameObject;
      btn_quickRefine = MMUIHelper.FindDeepChild(gameObject, "btn_quickRefine").gameObject;
      EquipInfoDetail = MMUIHelper.FindDeepChild(gameObject, "EquipInfo").gameObject;
      // Both panels contain children named "Left", "Right", "Helmet" and "Weapon". Each search is
      // scoped to its own panel so that equipment and fashion slots resolve to different objects.
      eLeft = MMUIHelper.FindDeepChild(EquipInfoDetail, "Left").gameObject;
      Helmet = MMUIHelper.FindDeepChild(eLeft, "Helmet").gameObject;
      Weapon = MMUIHelper.FindDeepChild(eLeft, "Weapon").gameObject;
      Glove = MMUIHelper.FindDeepChild(eLeft, "Glove").gameObject;
      Ring = MMUIHelper.FindDeepChild(eLeft, "Ring").gameObject;
      eRight = MMUIHelper.FindDeepChild(EquipInfoDetail, "Right").gameObject;
      Armour = MMUIHelper.FindDeepChild(eRight, "Armour").gameObject;
      Necklace = MMUIHelper.FindDeepChild(eRight, "Necklace").gameObject;
      OHWeapon = MMUIHelper.FindDeepChild(eRight, "OHWeapon").gameObject;
      Boots = MMUIHelper.FindDeepChild(eRight, "Boots").gameObject;
      // Each jewel panel is searched under its own slot object, because all of them share the name
      // "jewelPanel".
      Helmet_Jewels = MMUIHelper.FindDeepChild<JewelPanelHelper>(Helmet, "jewelPanel");
      Weapon_Jewels = MMUIHelper.FindDeepChild<JewelPanelHelper>(Weapon, "jewelPanel");
      Glove_Jewels = MMUIHelper.FindDeepChild<JewelPanelHelper>(Glove, "jewelPanel");
      Ring_Jewels = MMUIHelper.FindDeepChild<JewelPanelHelper>(Ring, "jewelPanel");
      Armour_Jewels = MMUIHelper.FindDeepChild<JewelPanelHelper>(Armour, "jewelPanel");
      Necklace_Jewels = MMUIHelper.FindDeepChild<JewelPanelHelper>(Necklace, "jewelPanel");
      OHWeapon_Jewels = MMUIHelper.FindDeepChild<JewelPanelHelper>(OHWeapon, "jewelPanel");
      Boots_Jewels = MMUIHelper.FindDeepChild<JewelPanelHelper>(Boots, "jewelPanel");
      FashionInfoDetail = MMUIHelper.FindDeepChild(gameObject, "FashionInfo").gameObject;
      fLeft = MMUIHelper.FindDeepChild(FashionInfoDetail, "Left").gameObject;
      Fashion_Helmet = MMUIHelper.FindDeepChild(fLeft, "Helmet").gameObject;
      Fashion_Bracer = MMUIHelper.FindDeepChild(fLeft, "Bracer").gameObject;
      Fashion_Belt = MMUIHelper.FindDeepChild(fLeft, "Belt").gameObject;
      fRight = MMUIHelper.FindDeepChild(FashionInfoDetail, "Right").gameObject;
      Fashion_Mask = MMUIHelper.FindDeepChild(fRight, "Mask").gameObject;
      Fashion_Weapon = MMUIHelper.FindDeepChild(fRight, "Weapon").gameObject;
      Fashion_Wing = MMUIHelper.FindDeepChild(fRight, "Wing").gameObject;
      flAttri = MMUIHelper.FindDeepChild(gameObject, "flAttri").gameObject;
      slAttri = MMUIHelper.FindDeepChild(gameObject, "slAttri").gameObject;
      btn_selectAttri = MMUIHelper.FindDeepChild(gameObject, "detailAttri").gameObject;
      // Transform.FindChild looks only at direct children, so "left" and "right" must sit directly
      // under flAttri.
      GameObject leftPanel = flAttri.transform.FindChild("left").gameObject;
      label_heroType = MMUIHelper.FindDeepChild<UILabel>(leftPanel, "label_heroType");
      label_strength = MMUIHelper.FindDeepChild<UILabel>(leftPanel, "label_strength");
      label_intelligence = MMUIHelper.FindDeepChild<UILabel>(leftPanel, "label_intelligence");
      label_stamina = MMUIHelper.FindDeepChild<UILabel>(leftPanel, "label_stamina");
      GameObject rightPanel = flAttri.transform.FindChild("right").gameObject;
      label_fight = MMUIHelper.FindDeepChild<UILabel>(rightPanel, "label_fight");
      label_agility = MMUIHelper.FindDeepChild<UILabel>(rightPanel, "label_agility");
      label_spirit = MMUIHelper.FindDeepChild<UILabel>(rightPanel, "label_spirit");
      label_luck = MMUIHelper.FindDeepChild<UILabel>(rightPanel, "label_luck");
      GameObject bottomButtons = MMUIHelper.FindDeepChild(gameObject, "BottomButton").gameObject;
      btn_attriPage = MMUIHelper.FindDeepChild(bottomButtons, "btn_attri").gameObject;
      btn_skillPage = MMUIHelper.FindDeepChild(bottomButtons, "btn_skill").gameObject;
      btn_evolvePage = MMUIHelper.FindDeepChild(bottomButtons, "btn_evolve").gameObject;
      btn_artifactPage = MMUIHelper.FindDeepChild(bottomButtons, "btn_artifact").gameObject;
      GameObject modelBg = MMUIHelper.FindDeepChild(gameObject, "HeroModelBg").gameObject;
      model_hero1 = MMUIHelper.FindDeepChild(modelBg, "Hero_1").gameObject;
      model_hero2 = MMUIHelper.FindDeepChild(modelBg, "Hero_2").gameObject;
      model_hero3 = MMUIHelper.FindDeepChild(modelBg, "Hero_3").gameObject;
      model_hero4 = MMUIHelper.FindDeepChild(modelBg, "Hero_4").gameObject;
      // Each "haveNew" marker is searched under its own button because they share one name. The
      // "lock" children below likewise use direct-child lookup.
      skill_new = MMUIHelper.FindDeepChild(btn_skillPage, "haveNew").gameObject;
      attri_new = MMUIHelper.FindDeepChild(btn_attriPage, "haveNew").gameObject;
      evolve_new = MMUIHelper.FindDeepChild(btn_evolvePage, "haveNew").gameObject;
      artifact_new = MMUIHelper.FindDeepChild(btn_artifactPage, "haveNew").gameObject;
      attri_lockObj = btn_attriPage.transform.FindChild("lock").gameObject;
      skill_lockObj = btn_skillPage.transform.FindChild("lock").gameObject;
      evolve_lockObj = btn_evolvePage.transform.FindChild("lock").gameObject;
      artifact_lockObj = btn_artifactPage.transform.FindChild("lock").gameObject;
      // Secondary labels live under slAttri, so they stay hidden until SelectAttriPage switches to
      // that page.
      label_hp = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_hp");
      label_hit = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_hit");
      label_dodge = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_dodge");
      label_atkSpd = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_atkSpd");
      label_critical = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_critical");
      label_tenacity = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_tenacity");
      label_phyAtk = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_phyAtk");
      label_armour = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_armour");
      label_arp = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_arp");
      label_magAtk = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_magAtk");
      label_magRes = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_magRes");
      label_mgp = MMUIHelper.FindDeepChild<UILabel>(slAttri, "label_mgp");
    }

    public void HandleNewLogicChange(string key)
    {
      // Any of these five keys triggers the same full badge refresh; all other keys are ignored.
      if (key == "NewSkillLogicDataChange" || key == "NewAttriLogicDataChange" || key == "NewArtifactDataChange" || key == "NewUpgrade" || key == "NewFashionDataChange")
      {
        RefreshNewLogic();
      }
    }

    private void RefreshNewLogic()
    {
      // Clearing every marker first means a flag that has gone false also hides its badge; only
      // flags that are true turn their badge back on.
      skill_new.SetActive(false);
      attri_new.SetActive(false);
      evolve_new.SetActive(false);
      artifact_new.SetActive(false);
      fashionIsNew.SetActive(false);
      if (Singleton<NewLogicManager>.Instance.HaveNewSkill)
      {
        skill_new.SetActive(true);
      }
      if (Singleton<NewLogicManager>.Instance.HaveNewAttriPoint)
      {
        attri_new.SetActive(true);
      }
      if (Singleton<NewLogicManager>.Instance.IsUpgradeAvailable)
      {
        evolve_new.SetActive(true);
      }
      if (Singleton<NewLogicManager>.Instance.HaveNewActivate)
      {
        artifact_new.SetActive(true);
      }
      if (Singleton<NewLogicManager>.Instance.HaveNewFashion)
      {
        fashionIsNew.SetActive(true);
      }
    }

    public override void OnInitialize()
    {
      base.OnInitialize();
      // Paired with the unsubscribe in OnDestroy. Without it, the manager's event would keep a
      // reference to this destroyed window.
      Singleton<NewLogicManager>.Instance.NewLogicEvent += HandleNewLogicChange;
      // Messages on the "Data" channel arrive in EventHandler, and OnDestroy removes the listener
      // for the same channel name.
      Register("Data");
      UIEventListener.Get(btn_skillPage).onClick = OpenSkillPage;
      UIEventListener.Get(btn_attriPage).onClick = OpenAddAttriPage;
      UIEventListener.Get(btn_evolvePage).onClick = OpenEvolvePage;
      UIEventListener.Get(btn_artifactPage).onClick = OpenArtifactPage;
      UIEventListener.Get(btn_selectAttri).onClick = SelectAttriPage;
      UIEventListener.Get(btn_efSwitch).onClick = SwitchEquipFashion;
      // Quick refine only calls the hero here. The window updates when a "QuickRefine" key reaches
      // EventHandler.
      UIEventListener.Get(btn_quickRefine).onClick = delegate
      {
        User.Me.CurHero.QuickRefine();
      };
    }

    public override void OnWindowOpen(Hashtable hash, MMUIWindowInfo windowInfoData)
    {
      base.OnWindowOpen(hash, windowInfoData);
      // With curSelect empty, SelectAttriPage takes its else branch, so every opening starts on
      // the first attribute page with the arrow unrotated.
      curSelect = string.Empty;
      SelectAttriPage(btn_selectAttri);
      // The equipment/fashion panel choice is not reset here, so it carries over between openings,
      // and RefreshWindowUI refreshes whichever panel is active.
      RefreshWindowUI();
      RefreshNewLogic();
      SetModelUI();
      RefreshBtnUnlockState();
    }

    public void Register(string type)
    {
      Singleton<MessageManager>.Instance.AddListener(EventHandler, type);
    }

    public void Obsolete()
    {
    }

    public void EventHandler(string key, Hashtable hash)
    {
      // Messages are dropped while the window is hidden. This loses nothing, because OnWindowOpen
      // redoes every refresh on the next opening.
      if (!base.gameObject.activeSelf)
      {
        return;
      }
      // "ChangeFashion" appears both here and below, so it refreshes the labels and slots and also
      // rebuilds the hero model.
      if (key == "ChangeEquip" || key == "Refine" || key == "GetEquip" || key == "OneKeyRefine" || key == "QuickRefine" || key == "ChangeFashion" || key == "GetFashion")
      {
        RefreshWindowUI();
      }
      if (key == "ModuleUnlock")
      {
        RefreshBtnUnlockState();
      }
      if (key == "ChangeFashion")
      {
        SetModelUI();
      }
      // Jewel changes need only RefreshWindowUI, since the jewel panels are redrawn inside
      // RefreshEquipDetail.
      if (key == "EquipJewel" || key == "UnEquipJewel" || key == "UnloadAllJewel" || key == "UnloadOneEquipJewel" || key == "UnloadOneKindJewel")
      {
        RefreshWindowUI();
      }
    }

    public override void OnDestroy()
    {
      base.OnDestroy();
      Singleton<NewLogicManager>.Instance.NewLogicEvent -= HandleNewLogicChange;
      Singleton<MessageManager>.Instance.RemoveListener(EventHandler, "Data");
    }

    private void RefreshWindowUI()
    {
      // The quick-refine button needs three things: the hero has a normal refine available, the
      // Refine module is unlocked, and the first-open guider with GuiderId 4 is finished.
      if (User.Me.CurHero.HaveAnyNormalRefine() && Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Refine) && Singleton<GuiderManager>.Instance.FOGuiderList.Find((FirstOpenGuider g) => g.GuiderId == 4).IsFinished)
      {
        btn_quickRefine.SetActive(true);
      }
      else
      {
        btn_quickRefine.SetActive(false);
      }
      // Only the panel that is currently active is redrawn; the other one is caught up by
      // SwitchEquipFashion when it is shown.
      RefreshEquipDetail();
      RefreshFashionDetail();
      // The hero type text depends on the hero type and on UpgradeManager's current level,
      // truncated to an int.
      label_heroType.text = HeroUIUtil.GetHeroTypeDes(User.Me.CurHero.HeroType, (int)Singleton<UpgradeManager>.Instance.currentLevel);
      // The "0" format rounds to a whole number, so a Strength of 12.6 shows as "13".
      label_strength.text = User.Me.CurHero.FinalFLAttribute.Strength.ToString("0");
      label_intelligence.text = User.Me.CurHero.FinalFLAttribute.Intelligence.ToString("0");
      label_stamina.text = User.Me.CurHero.FinalFLAttribute.Stamina.ToString("0");
      label_agility.text = User.Me.CurHero.FinalFLAttribute.Agility.ToString("0");
      label_spirit.text = User.Me.CurHero.FinalFLAttribute.Spirit.ToString("0");
      label_luck.text = User.Me.CurHero.FinalFLAttribute.Luck.ToString("0");
      // TotalPower is printed with no format string, unlike the other stat labels.
      label_fight.text = User.Me.CurHero.TotalPower.ToString();
      label_hp.text = User.Me.CurHero.FinalAttribute.HP.ToString("0");
      label_hit.text = User.Me.CurHero.FinalAttribute.Hit.ToString("0");
      label_dodge.text = User.Me.CurHero.FinalAttribute.Dodge.ToString("0");
      // Attack speed is shown as attacks per second from the interval. An interval of 0.8 gives
      // 1.25 and shows "1.25"; 0.3 gives 3.333 and shows "3.33".
      label_atkSpd.text = (1f / User.Me.CurHero.AttackInterval).ToString("0.00");
      label_critical.text = User.Me.CurHero.FinalAttribute.Critical.ToString("0");
      label_tenacity.text = User.Me.CurHero.FinalAttribute.Tenacity.ToString("0");
      label_phyAtk.text = User.Me.CurHero.FinalAttribute.PhyAttack.ToString("0");
      label_armour.text = User.Me.CurHero.FinalAttribute.Armour.ToString("0");
      label_arp.text = User.Me.CurHero.FinalAttribute.Arp.ToString("0");
      label_magAtk.text = User.Me.CurHero.FinalAttribute.MagAttack.ToString("0");
      label_magRes.text = User.Me.CurHero.FinalAttribute.MagicRes.ToString("0");
      label_mgp.text = User.Me.CurHero.FinalAttribute.Mgp.ToString("0");
    }

    private void RefreshEquipDetail()
    {
      // Skipped while the panel is hidden; SwitchEquipFashion calls this right after the panel
      // becomes active.
      if (EquipInfoDetail.activeSelf)
      {
        // SetEquipInfo takes no slot argument, so each slot's WearedEquipItemUI must already know
        // its own slot. The jewel panels below are instead given the slot explicitly.
        Helmet.GetComponent<WearedEquipItemUI>().SetEquipInfo();
        Weapon.GetComponent<WearedEquipItemUI>().SetEquipInfo();
        Glove.GetComponent<WearedEquipItemUI>().SetEquipInfo();
        Ring.GetComponent<WearedEquipItemUI>().SetEquipInfo();
        Armour.GetComponent<WearedEquipItemUI>().SetEquipInfo();
        Necklace.GetComponent<WearedEquipItemUI>().SetEquipInfo();
        OHWeapon.GetComponent<WearedEquipItemUI>().SetEquipInfo();
        Boots.GetComponent<WearedEquipItemUI>().SetEquipInfo();
        Helmet_Jewels.SetJewels(EquipPos.Helmet);
        Weapon_Jewels.SetJewels(EquipPos.Weapon);
        Glove_Jewels.SetJewels(EquipPos.Glove);
        Ring_Jewels.SetJewels(EquipPos.Ring);
        Armour_Jewels.SetJewels(EquipPos.Armour);
        Necklace_Jewels.SetJewels(EquipPos.Necklace);
        OHWeapon_Jewels.SetJewels(EquipPos.OHWeapon);
        Boots_Jewels.SetJewels(EquipPos.Boots);
      }
    }

    private void RefreshFashionDetail()
    {
      // Same guard as RefreshEquipDetail: a hidden fashion panel is refreshed when
      // SwitchEquipFashion shows it.
      if (FashionInfoDetail.activeSelf)
      {
        Fashion_Helmet.GetComponent<WearedFashionItemUI>().SetFashionInfo();
        Fashion_Bracer.GetComponent<WearedFashionItemUI>().SetFashionInfo();
        Fashion_Belt.GetComponent<WearedFashionItemUI>().SetFashionInfo();
        Fashion_Mask.GetComponent<WearedFashionItemUI>().SetFashionInfo();
        Fashion_Weapon.GetComponent<WearedFashionItemUI>().SetFashionInfo();
        Fashion_Wing.GetComponent<WearedFashionItemUI>().SetFashionInfo();
      }
    }

    private void SetModelUI()
    {
      // Every model is hidden and set back to a y rotation of -180, so each call starts from the
      // same facing whatever rotation a model was left with.
      model_hero1.SetActive(false);
      model_hero2.SetActive(false);
      model_hero3.SetActive(false);
      model_hero4.SetActive(false);
      model_hero1.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
      model_hero2.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
      model_hero3.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
      model_hero4.transform.localEulerAngles = new Vector3(0f, -180f, 0f);
      // Only IDs 1 to 4 are handled. Any other ID leaves all four models hidden and keeps
      // heroBg.DragedModel at its previous value.
      switch (User.Me.CurHero.ID)
      {
        case 1:
          model_hero1.SetActive(true);
          // Fashion is applied through the FashionCpt on the model just activated, which is why a
          // "ChangeFashion" message reruns this method.
          Singleton<FashionManager>.Instance.RefreshRoleFashion(model_hero1.GetComponent<FashionCpt>());
          heroBg.DragedModel = model_hero1;
          break;
        case 2:
          model_hero2.SetActive(true);
          Singleton<FashionManager>.Instance.RefreshRoleFashion(model_hero2.GetComponent<FashionCpt>());
          heroBg.DragedModel = model_hero2;
          break;
        case 3:
          model_hero3.SetActive(true);
          Singleton<FashionManager>.Instance.RefreshRoleFashion(model_hero3.GetComponent<FashionCpt>());
          heroBg.DragedModel = model_hero3;
          break;
        case 4:
          model_hero4.SetActive(true);
          Singleton<FashionManager>.Instance.RefreshRoleFashion(model_hero4.GetComponent<FashionCpt>());
          heroBg.DragedModel = model_hero4;
          break;
      }
    }

    private void RefreshBtnUnlockState()
    {
      // Each lock label is built from that module's UnlockStage in AllModuleUnlockData, so the
      // four modules must have entries there.
      attri_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Attribute].UnlockStage.ToString() + "关";
      skill_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Skill].UnlockStage.ToString() + "关";
      evolve_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Upgrade].UnlockStage.ToString() + "关";
      artifact_lockObj.transform.FindChild("label").GetComponent<UILabel>().text = "通过第" + Singleton<GuiderManager>.Instance.AllModuleUnlockData[ModuleEnum.Artifact].UnlockStage.ToString() + "关";
      // All locks are shown first and then hidden only for modules in UnlockedModuleList. A module
      // missing from that list keeps its lock visible.
      attri_lockObj.SetActive(true);
      skill_lockObj.SetActive(true);
      evolve_lockObj.SetActive(true);
      artifact_lockObj.SetActive(true);
      // The evolve button's caption depends on TargetType: one text for UpgradeType.Upgrade, the
      // other text for any other value.
      if (Singleton<UpgradeManager>.Instance.TargetType == UpgradeType.Upgrade)
      {
        MMUIHelper.FindDeepChild<UILabel>(btn_evolvePage, "Label").text = "转职";
      }
      else
      {
        MMUIHelper.FindDeepChild<UILabel>(btn_evolvePage, "Label").text = "转生";
      }
      if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Attribute))
      {
        attri_lockObj.SetActive(false);
      }
      if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Skill))
      {
        skill_lockObj.SetActive(false);
      }
      if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Upgrade))
      {
        evolve_lockObj.SetActive(false);
      }
      if (Singleton<GuiderManager>.Instance.UnlockedModuleList.Contains(ModuleEnum.Artifact))
      {
        artifact_lockObj.SetActive(false);
      }
    }

    private void OpenAddAttriPage(GameObject button)
    {
      Singleton<MMUIManager>.Instance.OpenWindow("AddAttriWindow");
    }

    private void OpenSkillPage(GameObject button)
    {
      Singleton<MMUIManager>.Instance.OpenWindow("SkillWindow");
    }

    private void OpenEvolvePage(GameObject button)
    {
      Singleton<MMUIManager>.Instance.OpenWindow("UpgradeWindow");
    }

    private void OpenArtifactPage(GameObject button)
    {
      // The window opens on the last entry of ArtifactList; with 3 artifacts it passes index 2. An
      // empty list shows the localized "noArtifact" message instead.
      if (User.Me.CurHero.ArtifactList.Count > 0)
      {
        Singleton<MMUIManager>.Instance.OpenWindow("ArtifactWindow", MMUIHelper.Hash("ArtifactInfo", User.Me.CurHero.ArtifactList[User.Me.CurHero.ArtifactList.Count - 1]));
      }
      else
      {
        MessageHelper.ShowShortMessage(Localization.Get("noArtifact"));
      }
    }

    private void SwitchEquipFashion(GameObject button)
    {
      // The branch follows which panel is active now, so every click flips between equipment and
      // fashion.
      if (EquipInfoDetail.activeSelf)
      {
        // The sprite is set on both UISprite and UIButton.normalSprite. NGUI's UIButton puts
        // normalSprite back when it returns to its normal state, so setting only the sprite would
        // not stick.
        btn_efSwitch.GetComponent<UISprite>().spriteName = "juese_1_2";
        btn_efSwitch.GetComponent<UIButton>().normalSprite = "juese_1_2";
        EquipInfoDetail.SetActive(false);
        FashionInfoDetail.SetActive(true);
        // ResetToBeginning before PlayForward replays the slide-in from its start on every switch,
        // instead of leaving the tween at its finished position.
        fLeft.GetComponent<TweenPosition>().ResetToBeginning();
        fLeft.GetComponent<TweenPosition>().PlayForward();
        fRight.GetComponent<TweenPosition>().ResetToBeginning();
        fRight.GetComponent<TweenPosition>().PlayForward();
        // The refresh runs after SetActive(true), because RefreshFashionDetail does nothing while
        // its panel is inactive.
        RefreshFashionDetail();
      }
      else
      {
        btn_efSwitch.GetComponent<UISprite>().spriteName = "juese_1_1";
        btn_efSwitch.GetComponent<UIButton>().normalSprite = "juese_1_1";
        EquipInfoDetail.SetActive(true);
        FashionInfoDetail.SetActive(false);
        eLeft.GetComponent<TweenPosition>().ResetToBeginning();
        eLeft.GetComponent<TweenPosition>().PlayForward();
        eRight.GetComponent<TweenPosition>().ResetToBeginning();
        eRight.GetComponent<TweenPosition>().PlayForward();
        // Same reasoning as the fashion branch: the equipment panel must be active before
        // RefreshEquipDetail will update it.
        RefreshEquipDetail();
      }
    }

    private void SelectAttriPage(GameObject button)
    {
      // Toggles between the two pages. Any value other than "fl", including the empty string set
      // on open, leads to the first page.
      if (curSelect == "fl")
      {
        curSelect = "sl";
        slAttri.SetActive(value: true);
        flAttri.SetActive(value: false);
        // The arrow button is turned 180 degrees on the second page and reset to identity on the
        // first, so its direction shows which page is open.
        btn_selectAttri.transform.localRotation = Quaternion.Euler(0f, 0f, 180f);
      }
      else
      {
        curSelect = "fl";
        slAttri.SetActive(value: false);
        flAttri.SetActive(value: true);
        btn_selectAttri.transform.localRotation = Quaternion.identity;
      }
    }
  }
}
