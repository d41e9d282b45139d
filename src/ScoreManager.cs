/*
 * Drives the five-row leaderboard and the player's own flag. Init gathers the rank widgets into
 * parallel name, score and flag lists indexed by rank, and saves the texts' starting colors and
 * fonts as reusable styles. It also loads every flag sprite from the atlas and asks CountriesFlags
 * for the device location to choose the player's flag. UpdateScore fills one row, with color
 * chosen by rank and font by whether the row is the player. Flags are found either by country code
 * or by index into _listSprite.
 */
using System;
using System.Collections.Generic;
using Assets.SimpleAndroidNotifications;
using Instant;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using LitJson;
using Spine.Unity;

public class ScoreManager : BrineZoObject
{
    public static ScoreManager Instance;
    public List<Text> _listName;
    public Text txtName1;
    public Text txtName2;
    public Text txtName3;
    public Text txtName4;
    public Text txtName5;
    public Text txtName12;
    public List<Text> _listScore;
    public Text txtScore1;
    public Text txtScore2;
    public Text txtScore3;
    public Text txtScore4;
    public Text txtScore5;
    [Header("Flag")]
    public UnityEngine.U2D.SpriteAtlas AtlasFlag;
    public List<Image> _listFlag;
    public Image flag1;
    public Image flag2;
    public Image flag3;
    public Image flag4;
    public Image flag5;
    public Image flag12;
    /// <summary>
    /// Flag sprites in the order GetSprites returns them; getFlagId gives out indices and
    /// getBugFlagById reads them back in this same order.
    /// </summary>
    public Sprite[] _listSprite;
    public Sprite defaultSprite;
    Color bugColor;
    Color MainColor;
    Font bugFont;
    Font MainFont;
    Color Top1Color;
    Color Top2Color;
    Color Top3Color;
    protected override void Awake()
    {
        base.Awake();
        CreateSingleton(ref Instance);
    }

    public void Init()
    {
        _listName = new List<Text>();
        _listScore = new List<Text>();
        _listFlag = new List<Image>();
        _listName.Add(txtName1);
        _listScore.Add(txtScore1);
        _listFlag.Add(flag1);
        _listName.Add(txtName2);
        _listScore.Add(txtScore2);
        _listFlag.Add(flag2);
        _listName.Add(txtName3);
        _listScore.Add(txtScore3);
        _listFlag.Add(flag3);
        _listName.Add(txtName4);
        _listScore.Add(txtScore4);
        _listFlag.Add(flag4);
        _listName.Add(txtName5);
        _listScore.Add(txtScore5);
        _listFlag.Add(flag5);
        // Styles are read from the texts as set up in the scene, before UpdateScore recolors any
        // row. Row 5 supplies the bot style and txtName12 the player style.
        bugColor = txtName5.color;
        MainColor = txtName12.color;
        Top1Color = txtName1.color;
        Top2Color = txtName2.color;
        Top3Color = txtName3.color;
        bugFont = txtName5.font;
        MainFont = txtName12.font;
        _listSprite = new Sprite[AtlasFlag.spriteCount];
        AtlasFlag.GetSprites(_listSprite);
        try
        {
            // The result comes back through a callback. On success, the country code sets flag12
            // and the player's flag ID, and bot flags are randomised in online mode. A network
            // error, or an exception thrown by the call, falls back to the default flag and ID -1.
            CountriesFlags.GetLocation(this, (CountriesFlags.LocationData LocationData, bool isNetworkError) =>
            {
                if (!isNetworkError)
                {
                    string CountryCode = LocationData.countryCode;
                    // "CN" is replaced before lookup, as getFlagByCode and getFlagId also do.
                    if(CountryCode == "CN")
                    {
                        CountryCode = "UnKnow";
                    }
                    flag12.sprite = getFlagByCode(CountryCode);
                    MainCharacterController.Instance.BugFlagId = getFlagId(CountryCode);
                    if (PlayerController.Instance.isOnlineModeActive)
                    {
                        MainCharacterController.Instance.RandomFlagForBot();
                    }
                }
                else
                {
                    flag12.sprite = defaultSprite;
                    MainCharacterController.Instance.BugFlagId = -1;
                }
            });
        }
        catch (Exception e)
        {
            Debug.Log("<===## Error MainCode : " + e);
            flag12.sprite = defaultSprite;
            MainCharacterController.Instance.BugFlagId = -1;

        }
    }
    /// <summary>
    /// -1 and null entries return defaultSprite. An out-of-range ID throws inside the try, is
    /// logged, and also returns defaultSprite.
    /// </summary>
    public Sprite getBugFlagById(int CountryId)
    {
        if(CountryId == -1)
        {
            return defaultSprite;
        }
        try
        {
            Sprite tempSprite = _listSprite[CountryId];
            if(tempSprite == null)
            {
                tempSprite = defaultSprite;
            }
            return tempSprite;
        }
        catch(Exception e)
        {
            Debug.Log("<===### Game Error When Get Flag: " + e);
            return defaultSprite;
        }
    }
    public Sprite getFlagByCode(string CountryCode)
    {
        if (CountryCode == "CN")
        {
            CountryCode = "UnKnow";
        }
        // The atlas is searched by the upper-cased code; no match gives defaultSprite.
        Sprite tempSprite = AtlasFlag.GetSprite(CountryCode.ToUpper());
       
        if(tempSprite == null)
        {
            tempSprite = defaultSprite;
        }
        return tempSprite;
    }
    /// <summary>
    /// Compares the first two letters of each sprite name, ignoring case, with the code and returns
    /// the first match, or -1. The six-letter replacement for "CN" can never equal a two-letter
    /// prefix, so it yields -1.
    /// </summary>
    public int getFlagId(string CountryCode)
    {
        if (CountryCode == "CN")
        {
            CountryCode = "UnKnow";
        }
        for(int i = 0; i < _listSprite.Length; i++)
        {
            if(_listSprite[i] != null && _listSprite[i].name.Substring(0, 2).ToUpper() == CountryCode.ToUpper())
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// top picks the row (0–4). Names are cut like the name labels (over 12 → 10 plus "..."), and
    /// the int cast truncates scores (12.9 shows "12"). Rows 0–2 take the rank colors for anyone;
    /// the other rows use the player or bot color. The font depends only on bugType.
    /// </summary>
    public void UpdateScore(string name, float score, int top, int bugType, int CountryId)
    {
        if (name.Length > 12)
        {
            name = name.Substring(0, 10) + "...";
        }
        _listName[top].text = name;
        _listScore[top].text = ((int)score).ToString();
        _listFlag[top].sprite = getBugFlagById(CountryId);
        if (bugType == 0)
        {
           if(top == 0)
            {
                _listName[top].color = Top1Color;
                _listScore[top].color = Top1Color;
            }
            else if (top == 1)
            {
                _listName[top].color = Top2Color;
                _listScore[top].color = Top2Color;
            }
            else if(top == 2)
            {
                _listName[top].color = Top3Color;
                _listScore[top].color = Top3Color;
            }
            else
            {
                _listName[top].color = MainColor;
                _listScore[top].color = MainColor;
            }
            _listName[top].font = MainFont;
            _listScore[top].font = MainFont;
        }
        else
        {
            if (top == 0)
            {
                _listName[top].color = Top1Color;
                _listScore[top].color = Top1Color;
            }
            else if (top == 1)
            {
                _listName[top].color = Top2Color;
                _listScore[top].color = Top2Color;
            }
            else if (top == 2)
            {
                _listName[top].color = Top3Color;
                _listScore[top].color = Top3Color;
            }
            else
            {
                _listName[top].color = bugColor;
                _listScore[top].color = bugColor;
            }
            _listName[top].font = bugFont;
            _listScore[top].font = bugFont;
        }
    }
    
}
