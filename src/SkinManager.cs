/*
 * Holds the item lists for the five skin rarities and finds a skin's name, sprite or animation
 * object from an ID and a rarity number cast to SKINSTYLE. Unlike the other managers, Awake calls
 * Init itself, so the lists exist as soon as the object wakes. IDs count from 1 for names and
 * animations, but are used unchanged as sprite names.
 */
using Assets.SimpleAndroidNotifications;
using Instant;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;

public class SkinManager : BrineZoObject
{
    public static SkinManager Instance;
    Bug_CommonItemList _listBugCommon;
    Bug_UncommonItemList _listBugUncommon;
    Bug_RareItemList _listBugRare;
    Bug_EpicItemList _listBugEpic;
    Bug_LegendaryItemList _listBugLegendary;
    public GameObject EpicTemplate;
    public GameObject LegendTemplate;
    [Header("AtlasBugs")]
    public UnityEngine.U2D.SpriteAtlas BugsAtlasCommon;
    public UnityEngine.U2D.SpriteAtlas BugsAtlasUncommon;
    public UnityEngine.U2D.SpriteAtlas BugsAtlasRare;
    public UnityEngine.U2D.SpriteAtlas BugsAtlasEpic;
    public UnityEngine.U2D.SpriteAtlas BugsAtlasLegendary;
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
        Init();
    }

    public void Init()
    {
        _listBugCommon = new Bug_CommonItemList();
        _listBugUncommon = new Bug_UncommonItemList();
        _listBugRare = new Bug_RareItemList();
        _listBugEpic = new Bug_EpicItemList();
        _listBugLegendary = new Bug_LegendaryItemList();
    }

    public Bug_CommonItemList GetBug_CommonItemList()
    {
        return _listBugCommon;
    }
    public Bug_UncommonItemList GetBug_UncommonItemList()
    {
        return _listBugUncommon;
    }
    public Bug_RareItemList GetBug_RareItemList()
    {
        return _listBugRare;
    }
    public Bug_EpicItemList GetBug_EpicItemList()
    {
        return _listBugEpic;
    }
    public Bug_LegendaryItemList GetBug_LegendaryItemList()
    {
        return _listBugLegendary;
    }
    /// <summary>
    /// Epic uses child id-1 of EpicTemplate, and every other rarity falls through to
    /// LegendTemplate; for example, id 3 gives child index 2.
    /// </summary>
    public GameObject getSkinAni(int id, int skinType)
    {
        if((SKINSTYLE)skinType == SKINSTYLE.EPIC)
        {
            return EpicTemplate.transform.GetChild(id - 1).gameObject;
        }
        return LegendTemplate.transform.GetChild(id - 1).gameObject;
    }

    public string getSkinName(int id, int skinType)
    {
        string tempName = string.Empty;
        // Converts the 1-based ID to a list index. A rarity outside the five cases returns the
        // empty string.
        id -= 1;
        switch ((SKINSTYLE)skinType)
        {
            case SKINSTYLE.COMMON:
                tempName = _listBugCommon.itemList[id].Name;
                break;
            case SKINSTYLE.UNCOMMON:
                tempName = _listBugUncommon.itemList[id].Name;
                break;
            case SKINSTYLE.RARE:
                tempName = _listBugRare.itemList[id].Name;
                break;
            case SKINSTYLE.EPIC:
                tempName = _listBugEpic.itemList[id].Name;
                break;
            case SKINSTYLE.LEGENDARY:
                tempName = _listBugLegendary.itemList[id].Name;
                break;
        }
        return tempName;
    }
    /// <summary>
    /// The sprite name is the ID as text (7 → "7"). The common-atlas lookup before the switch is
    /// what is returned for an unmatched rarity.
    /// </summary>
    public Sprite getBugSprite(int id, int skinType)
    {
        string tempId = id.ToString();
        Sprite returnSprite = BugsAtlasCommon.GetSprite(tempId);
        switch ((SKINSTYLE)skinType)
        {
            case SKINSTYLE.COMMON:
                returnSprite = BugsAtlasCommon.GetSprite(tempId);
                break;
            case SKINSTYLE.UNCOMMON:
                returnSprite = BugsAtlasUncommon.GetSprite(tempId);
                break;
            case SKINSTYLE.RARE:
                returnSprite = BugsAtlasRare.GetSprite(tempId);
                break;
            case SKINSTYLE.EPIC:
                returnSprite = BugsAtlasEpic.GetSprite(tempId);
                break;
            case SKINSTYLE.LEGENDARY:
                returnSprite = BugsAtlasLegendary.GetSprite(tempId);
                break;
        }
        return returnSprite;
    }
   
}
