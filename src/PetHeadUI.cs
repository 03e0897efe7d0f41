/*
 * Draws one pet head with icon, frame, stars and a badge. SetPet binds a PetInfo and redraws it,
 * Refresh redraws only the icon, frame and stars, and SetActive toggles the chosen marker.
 */
using UnityEngine;
using FensaVel.UI;
using IxdeZo.UI;
using IxdeZo.Data;

public class PetHeadUI : MonoBehaviour
{
    GameObject stars;
    /// <summary>
    /// Read by PetCultivateWindow to learn which pet a clicked head stands for.
    /// </summary>
    public IxdeZo.Data.PetInfo thisPet;
    UISprite petHead;
    GameObject chosen;
    GameObject haveNew;
    void Awake()
    {
        LoadContent();
    }

    private void LoadContent()
    {
        stars = MMUIHelper.FindDeepChild(gameObject, "stars").gameObject;
        petHead = MMUIHelper.FindDeepChild<UISprite>(gameObject, "petHead");

        chosen = MMUIHelper.FindDeepChild(gameObject, "chosen").gameObject;
        haveNew = MMUIHelper.FindDeepChild(gameObject, "haveNew").gameObject;
       
    }

    public void SetPet(IxdeZo.Data.PetInfo pet)
    {
        thisPet = pet;
        RefreshUI();
    }

    public void RefreshUI()
    {
        petHead.spriteName = PetUIUtil.GetPetIconName(thisPet);
        this.GetComponent<UISprite>().spriteName =  PetUIUtil.GetPetFrameName(thisPet);
        this.GetComponent<UIButton>().normalSprite = PetUIUtil.GetPetFrameName(thisPet);
        stars.GetComponent<PetStarHelper>().CreateStar((int)thisPet.CurrentStar);

        // The badge here also includes skill availability, unlike the slot item's badge.
        if (thisPet.IsPetLevelAvailable || thisPet.IsPetStarAvailable || thisPet.IsPetSkillAvailable)
        {
            haveNew.SetActive(true);
        }
        else
        {
            haveNew.SetActive(false);
        }

    }

    /// <summary>
    /// Unlike RefreshUI, this leaves the button's normal sprite and the badge as they were.
    /// </summary>
    public void Refresh(IxdeZo.Data.PetInfo pet)
    {
        
        thisPet = pet;
        petHead.spriteName =  PetUIUtil.GetPetIconName(thisPet);
        this.GetComponent<UISprite>().spriteName =  PetUIUtil.GetPetFrameName(thisPet);
        stars.GetComponent<PetStarHelper>().CreateStar((int)thisPet.CurrentStar);
    }

    /// <summary>
    /// Toggles only the chosen marker; unlike GameObject.SetActive, it leaves the head itself
    /// active.
    /// </summary>
    public void SetActive(bool isChose)
    {
        if (isChose)
        {
            chosen.SetActive(true);

        }
        else
        {
            chosen.SetActive(false);
        }
    }
}
