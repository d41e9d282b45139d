/*
 * Creates the floating name labels that follow characters, each with a rank icon as its first
 * child. Init must run first, since SetBugName appends to _listText. SetBugName clones txtTemp,
 * picks the label text by character type, and stores the label's list index on the character as
 * BugNameID. UpdateBugName, the appear/disappear toggles and the icon methods then find the label
 * through that ID, so list order must match the IDs handed out. In real online games, bot names
 * come from a semicolon-separated string parsed by GetBotNameInfo.
 */
using System.Collections.Generic;
using System.Globalization;
using Assets.SimpleAndroidNotifications;
using Instant;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;
using Spine.Unity;

public class NameBugManager : BrineZoObject
{
    public static NameBugManager Instance;
    /// <summary>
    /// Name table; SetBugName picks bot names from its itemList by index.
    /// </summary>
    BugNameItemList bugNameDesign;
    public TextMesh txtTemp;

    [Header("AtlasNameIcon")]
    public UnityEngine.U2D.SpriteAtlas NameIconAtlas;
    /// <summary>
    /// Sprite names in the icon atlas, in the order getBugSprite indexes them. ActiveRevenger uses
    /// index 5, and ActiveIcon swaps index 0 for index 6 on unnamed characters.
    /// </summary>
    public List<string> listSpriteName;
    public List<TextMesh> _listText;
    [Header("Show BOT Type")]
    public bool isShowTypeAI = true;
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    /// <summary>
    /// Replaces all three collections with new ones and refills the sprite names.
    /// </summary>
    public void Init()
    {
        _listText = new List<TextMesh>();
        listSpriteName = new List<string>();
        bugNameDesign = new BugNameItemList();
        AddSpriteForListName();
    }
    public BugNameItemList GetbugNameDesign()
    {
        return bugNameDesign;
    }
    /// <summary>
    /// Appends rather than replaces, so it relies on Init having just created an empty list.
    /// </summary>
    public void AddSpriteForListName()
    {
        listSpriteName.Add("icon_ingame_king");
        listSpriteName.Add("icon_ingame_2");
        listSpriteName.Add("icon_ingame_3");
        listSpriteName.Add("icon_ingame_facebook_friend");
        listSpriteName.Add("icon_ingame_last_place");
        listSpriteName.Add("icon_ingame_revenger");
        listSpriteName.Add("icon_ingame_king_2");
    }

    /// <summary>
    /// Builds bugCount labels in a row: index 0 gets the typed player name, the others a numbered
    /// bot placeholder. The icon is placed the same way as in SetBugName.
    /// </summary>
    void AddName(int bugCount)
    {
        for (int i = 0; i < bugCount; i++)
        {
            TextMesh textTemp = Instantiate(txtTemp, txtTemp.transform.position, txtTemp.transform.rotation);
            textTemp.transform.SetLocalPositionZ(0);
            if (i == 0)
            {
                textTemp.text = StartGameManager.Instance.inputName.text;
            }
            else
            {
                textTemp.text = "I'm BOT." + i;
            }
            GameObject iconTemp = textTemp.transform.GetChild(0).gameObject;
            MeshRenderer meshRenderer = textTemp.GetComponent<MeshRenderer>();
            Bounds bounds = meshRenderer.bounds;
            if (textTemp.text.Length == 0)
            {
                iconTemp.transform.SetLocalPositionX(0);

            }
            else
            {
                // Puts the icon past the right edge of the rendered text: world bounds max x
                // divided by 10, plus 0.2. For example, max.x 3 gives local x 0.5.
                iconTemp.transform.SetLocalPositionX(bounds.max.x / 10 + 0.2f);
            }
            _listText.Add(textTemp);
        }
    }
    /// <summary>
    /// Keeps the label 1.5 × the character's scale above it (scale 2 puts it 3 units up). It
    /// returns quietly if Init hasn't run or the character's label isn't created yet.
    /// </summary>
    public void UpdateBugName(Character bugMain)
    {
        if (_listText == null || bugMain.BugNameID >= _listText.Count)
        {// filter will error here
            return;
        }
        TextMesh textTemp = _listText[bugMain.BugNameID];
        float scale = bugMain.GetScale();
        textTemp.transform.SetLocalPositionX(bugMain.transform.localPosition.x);
        textTemp.transform.SetLocalPositionY(bugMain.transform.localPosition.y + 1.5f * scale);
    }
    /// <summary>
    /// Reads the bot string as groups of four invariant-culture floats, one Vector4 per bot;
    /// SetBugName uses z as the name index. The last split element is never read, which fits a
    /// string ending in ';'. For example, "1;2;3;4;5;6;7;8;" splits into 9 parts, reads 8 and gives
    /// two vectors. A leftover incomplete group is dropped.
    /// </summary>
    public List<Vector4> GetBotNameInfo()
    {
        string botNameInfo = PlayerController.Instance.multiplayerGame_ref.ListBotNameInfo;
        List<Vector4> listBotName = new List<Vector4>();
        if (botNameInfo == string.Empty)
        {
            return listBotName;
        }
        Vector4 botInfo = new Vector4();
        char separator = ';';
        string[] arrSplitListBotInfo = botNameInfo.Split(separator);
        int componentIndex = 0;
        for (int i = 0; i < arrSplitListBotInfo.Length - 1; i++)
        {
            switch (componentIndex)
            {
                case 0:
                    botInfo.x = float.Parse(arrSplitListBotInfo[i], CultureInfo.InvariantCulture);
                    break;
                case 1:
                    botInfo.y = float.Parse(arrSplitListBotInfo[i], CultureInfo.InvariantCulture);
                    break;
                case 2:
                    botInfo.z = float.Parse(arrSplitListBotInfo[i], CultureInfo.InvariantCulture);
                    break;
                case 3:
                    botInfo.w = float.Parse(arrSplitListBotInfo[i], CultureInfo.InvariantCulture);
                    break;
                default:
                    break;
            }
            componentIndex++;
            // A finished group of four is appended and the component counter restarts for the next
            // bot.
            if (componentIndex == 4)
            {
                componentIndex = 0;
                listBotName.Add(new Vector4(botInfo.x, botInfo.y, botInfo.z, botInfo.w));
            }
        }
        return listBotName;
    }
    /// <summary>
    /// BugNameID is set to the list count before the label is appended, so it equals the label's
    /// final index. BugType 0 is the local player, 100 uses the character's preset BugName, and any
    /// other type is a bot.
    /// </summary>
    public void SetBugName(Character bugMain)
    {
        TextMesh textTemp = Instantiate(txtTemp, txtTemp.transform.position, txtTemp.transform.rotation);
        textTemp.transform.SetLocalPositionZ(0);
        if (bugMain.BugType == 0)
        {
            // Names over 12 characters become the first 10 plus "...", 13 in all (a 15-character
            // name becomes 13). This rewrites the input field itself too.
            if (StartGameManager.Instance.inputName.text.Length > 12)
            {
                StartGameManager.Instance.inputName.text = StartGameManager.Instance.inputName.text.Substring(0, 10) + "...";
            }
            // Only real online mode (not fake online) adds three leading spaces to the player's
            // label.
            if (PlayerController.Instance.isOnlineModeActive && !PlayerController.Instance._isFakeOnline)
            {
                textTemp.text = "   " + StartGameManager.Instance.inputName.text;
            }
            else
            {
                textTemp.text = StartGameManager.Instance.inputName.text;
            }
            bugMain.BugName = textTemp.text;
            bugMain.BugNameID = _listText.Count;
            ScoreManager.Instance.txtName12.text = bugMain.BugName;
        }
        else if (bugMain.BugType == 100)
        {
            if(bugMain.BugName.Length > 12)
            {
                bugMain.BugName = bugMain.BugName.Substring(0, 10) + "...";
            }
            textTemp.text = bugMain.BugName;
            bugMain.BugNameID = _listText.Count;
        }
        else
        {
            if (PlayerController.Instance.isOnlineModeActive)
            {
                if (!PlayerController.Instance._isFakeOnline)
                {
                    // The bot's entry is found by BugUserID. Its z float is turned to text and
                    // parsed as an int, so z must print as a whole number (17 → "17"). A
                    // fractional value fails to parse.
                    List<Vector4> botInfo = GetBotNameInfo();
                    int nameIndex = 0;
                    Vector4 tempBotInfo = botInfo[bugMain.BugUserID];
                    nameIndex = int.Parse(tempBotInfo.z.ToString());
                    string tempBotName = bugNameDesign.itemList[nameIndex].name;
                    if (tempBotName.Length > 12)
                    {
                        tempBotName = tempBotName.Substring(0, 10) + "...";
                    }
                    textTemp.text = tempBotName;
                }
                else
                {
                    // Integer Random.Range excludes its max, so indices run from 0 to 199 and
                    // itemList needs at least 200 entries.
                    string tempBotName = bugNameDesign.itemList[Random.Range(0, 200)].name.ToString();
                    if (tempBotName.Length > 12)
                    {
                        tempBotName = tempBotName.Substring(0, 10) + "...";
                    }
                    textTemp.text = tempBotName;
                }

            }
            else
            {
                // Offline bots get a placeholder built from their BugID.
                textTemp.text = "I'm BOT " + bugMain.BugID;
            }
            bugMain.BugName = textTemp.text;
            bugMain.BugNameID = _listText.Count;
        }
        GameObject iconTemp = textTemp.transform.GetChild(0).gameObject;
        MeshRenderer meshRenderer = textTemp.GetComponent<MeshRenderer>();
        Bounds bounds = meshRenderer.bounds;
        // With empty text the icon sits at the label's origin instead of after the text.
        if (textTemp.text.Length == 0)
        {
            iconTemp.transform.SetLocalPositionX(0);
        }
        else
        {
            iconTemp.transform.SetLocalPositionX(bounds.max.x / 10 + 0.2f);
        }
        _listText.Add(textTemp);
    }
    /// <summary>
    /// Hides the label and its icon by setting alpha to 0. The object stays active, so
    /// UpdateBugName still moves it.
    /// </summary>
    public void BugNameDisAppear(int id)
    {
        TextMesh textTxt = _listText[id];
        Color textTxtColor = textTxt.color;
        textTxtColor.a = 0;
        textTxt.color = textTxtColor;
        SpriteRenderer spriteRenderer = textTxt.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        Color colorIcon = spriteRenderer.color;
        colorIcon.a = 0;
        spriteRenderer.color = colorIcon;
    }
    /// <summary>
    /// Restores alpha 1 on both text and icon, which also undoes an icon hidden by HideIcon.
    /// </summary>
    public void BugNameAppear(int id)
    {
        TextMesh textTxt = _listText[id];
        Color textTxtColor = textTxt.color;
        textTxtColor.a = 1;
        textTxt.color = textTxtColor;
        SpriteRenderer spriteRenderer = textTxt.transform.GetChild(0).gameObject.GetComponent<SpriteRenderer>();
        Color colorIcon = spriteRenderer.color;
        colorIcon.a = 1;
        spriteRenderer.color = colorIcon;

    }
    public Sprite getBugSprite(int index)
    {
        return NameIconAtlas.GetSprite(listSpriteName[index]);
    }
    /// <summary>
    /// Sets the rank icon and plays a pop animation. It skips when the character already shows this
    /// index, when TopNumber is 5, or while an earlier animation still runs (_isActiIconDone
    /// false). The flag is cleared here and set back, along with TopNumber, only after three
    /// chained 0.2 s tweens (grow, shrink, then TimeTool to scale one), so the lock lasts about 0.6
    /// s.
    /// </summary>
    public void ActiveIcon(Character bugMain, int index)
    {
        if (bugMain.TopNumber == index || bugMain.TopNumber == 5)
        {
            return;
        }
        if (bugMain._isActiIconDone == false)
        {
            return;
        }
        else
        {
            bugMain._isActiIconDone = false;
           
        }
        TextMesh textTxt = _listText[bugMain.BugNameID];
        GameObject iconTop = textTxt.transform.GetChild(0).gameObject;
        Sprite iconSprite = getBugSprite(index);
        if(bugMain.BugName == string.Empty && index == 0)
        {
            iconSprite = getBugSprite(6);
        }
        iconTop.transform.localScale = Vector3.one * 0.3f;
        // TopNumber -1 is what HideIcon leaves behind; starting from zero scale makes the icon
        // grow in from nothing.
        if (bugMain.TopNumber == -1)
        {
            iconTop.transform.localScale = Vector3.zero;
        }
        ShowIcon(bugMain);
        // effect
        LeanTween.scale(iconTop, Vector3.one * 0.45f, 0.2f).setOnComplete(() =>
        {
            LeanTween.scale(iconTop, Vector3.one * 0.3f, 0.2f).setOnComplete(() =>
            {
                LeanTween.scale(PlayerController.Instance.TimeTool, Vector3.one, 0.2f).setOnComplete(() =>
                {
                    bugMain._isActiIconDone = true;
                    bugMain.TopNumber = index;
                });
            });
        });
        iconTop.gameObject.GetComponent<SpriteRenderer>().sprite = iconSprite;
    }
    /// <summary>
    /// Shows icon 5 unless the character is one of the current top three. It grows from zero over
    /// 0.4 s, shrinks back in 0.2 s, then sets _isActiIconDone true; TopNumber is left unchanged.
    /// </summary>
    public void ActiveRevenger(Character bugMain)
    {
        if (PlayerController.Instance.BugTop1.BugID == bugMain.BugID || PlayerController.Instance.BugTop2.BugID == bugMain.BugID || PlayerController.Instance.BugTop3.BugID == bugMain.BugID)
        {
            return;
        }
        TextMesh textTxt = _listText[bugMain.BugNameID];
        GameObject iconTop = textTxt.transform.GetChild(0).gameObject;
        Sprite iconSprite = getBugSprite(5);
        iconTop.gameObject.GetComponent<SpriteRenderer>().sprite = iconSprite;
        iconTop.transform.localScale = Vector3.zero;
        // effect
        ShowIcon(bugMain);
        LeanTween.scale(iconTop, Vector3.one * 0.45f, 0.4f).setOnComplete(() =>
        {
            LeanTween.scale(iconTop, Vector3.one * 0.3f, 0.2f).setOnComplete(() =>
            {
                LeanTween.scale(PlayerController.Instance.TimeTool, Vector3.one, 0.2f).setOnComplete(() =>
                {
                    bugMain._isActiIconDone = true;
                });
            });
        });
    }
    /// <summary>
    /// Sets TopNumber to -1, which ActiveIcon reads to restart the icon from zero scale.
    /// </summary>
    public void HideIcon(Character bugMain)
    {
        TextMesh textTxt = _listText[bugMain.BugNameID];
        GameObject iconTop = textTxt.transform.GetChild(0).gameObject;
        SpriteRenderer spriteRenderer = iconTop.gameObject.GetComponent<SpriteRenderer>();
        Color colorIcon = spriteRenderer.color;
        colorIcon.a = 0f;
        spriteRenderer.color = colorIcon;
        bugMain.TopNumber = -1;
    }
    /// <summary>
    /// Changes only alpha; the sprite and scale stay as they are.
    /// </summary>
    public void ShowIcon(Character bugMain)
    {
        TextMesh textTxt = _listText[bugMain.BugNameID];
        GameObject iconTop = textTxt.transform.GetChild(0).gameObject;
        SpriteRenderer spriteRenderer = iconTop.gameObject.GetComponent<SpriteRenderer>();
        Color colorIcon = spriteRenderer.color;
        colorIcon.a = 1f;
        spriteRenderer.color = colorIcon;
    }
}
