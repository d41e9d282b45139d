/*
 * Fills one save-slot summary panel from a SaveGameData: name, level, experience bar, coin counts
 * and play time. SetUpData stores the data and redraws, and Initialize calls it and then redraws
 * again, so every field is rewritten each time. RefreshGUI reads only the stored Data, so
 * SetUpData must run before it.
 */
using System;
using System.Globalization;
using Spine;
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

//===========================================================
public class PanelChooseDataController : BrineZoObject
{
	//===================================== INSTANCE VARIABLES ==
	[Header("Panel data Guis")]
	public Text	NameTxt	;
	public Text	LevelValueTxt	;
	public Image	ExpCoreImg	;
	public Text	CoinTxt	;
	public Text	SunTxt	;
	public Text	DateTimeTxt	;

	//====================================================  
	public SaveGameData Data { get; private set; }

	public void 	Initialize 	(SaveGameData data)
	{
		//data
		SetUpData(data);

		//gui
		RefreshGUI();
	}

	public void 	SetUpData 	(SaveGameData data)
	{
		//var
		Data		= data;

		//gui
		RefreshGUI();
	}

	public void 	RefreshGUI 	()
	{
		//var
		var data = Data;

		//set up gui
		NameTxt.text 		= data.Name;
		// CurrentLevel is zero-based, so level 0 shows as "1".
		LevelValueTxt.text 	= (data.CurrentLevel + 1).ToString();
		// The bar is current exp over the exp string of the current level's item, parsed
		// invariantly; e.g. 50 exp with "200" fills 0.25.
		ExpCoreImg.fillAmount = data.CurrentExp * 1.0f / float.Parse(PanelButton.Instance.levelItemList.itemList[data.CurrentLevel].exp, CultureInfo.InvariantCulture);
		// "n0" groups thousands with no decimals in the current culture; 1234567 shows as
		// "1,234,567" under en-US.
		CoinTxt.text		= data.BitCoin.ToString("n0");
		SunTxt.text			= data.SunCoin.ToString("n0");

		// Whole hours are shown, days included: 90000 seconds displays as 25h: 0m: 0s.
		TimeSpan time = TimeSpan.FromSeconds(data.TimePlay);

		// The cast truncates fractional hours, and minutes and seconds are the remainders within
		// that hour.
		int hour = (int)time.TotalHours;
		int min = time.Minutes;
		int sec = time.Seconds;
		DateTimeTxt.text = string.Format("{0}h: {1}m: {2}s", hour, min, sec);
	}
}
