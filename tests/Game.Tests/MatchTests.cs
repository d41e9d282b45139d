/*
 * Plays offline matches to check their rules: eating and growing, kills and revives, jumps and
 * hazards, bot behaviour, number parsing under another locale, end-of-match rewards, pause and the
 * debug readouts. StartMatch seeds UnityEngine.Random with 7, so the world is laid out the same on
 * every run, and waits out the 5 s of loading. Put moves a bug onto a target and runs 0.1 s, so
 * the contact is handled before the asserts. Sounds are checked by the name of the last one-shot
 * on the first audio source.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

/// <summary>Offline match rules, pause in a match, and level, time played, debug and sounds.</summary>
public class MatchTests : GameTest
{
	static MainCharacterController Main => MainCharacterController.Instance;
	static StartGameManager Game => StartGameManager.Instance;
	static PlayerCharacter Bot(int i) => PlayerManager.Instance._listPlayer[i];
	/// <summary>
	/// Null when that source has played no one-shot yet.
	/// </summary>
	static string Sfx => MusicGameController.Instance.AudioSources[0].lastOneShot?.name;
	static string Dying => Game.txtRevenger.text;

	static void StartMatch()
	{
		UnityEngine.Random.InitState(7);
		StartGame();
		Do("tap StartGameManager.ButtonOffLine");
		Do("wait 5");
	}

	static void Put(Component bug, Vector3 at)
	{
		bug.transform.position = new Vector3(at.x, at.y, bug.transform.position.z);
		Do("wait 0.1");
	}

	[Fact]
	public void WorldIsBuiltBehindTheLoadingScreenAndFoodGrowsTheBug()
	{
		StartGame();
		Do("tap StartGameManager.ButtonOffLine");
		Do("wait 1");
		// After 1 s the loading panel still covers the world and the player controller is not set
		// up. 4 s more place the 20 spikes, put the camera on the player and fill the clock and
		// the score list.
		Assert.True(Game.PanelLoading.activeSelf);
		Assert.False(PlayerController.Instance.Inited);
		Do("wait 4");
		Assert.Equal(20, BoomManager.Instance._listBoom.Count);
		Assert.Equal(Main.transform.position.x, CameraControl.Instance.transform.position.x, 1);
		Assert.Equal("01", Show("PanelTimeScore.txtHour.text"));
		Assert.NotEqual("", ScoreManager.Instance.txtName1.text);
		Assert.NotEqual("sfx_level_up", Sfx);

		// After Uplevel(5) the first food brings bugScore to 16 with the level-up sound and
		// respawns the food elsewhere; the second adds one more, to 17, with the plain food sound.
		Main.Uplevel(5f);
		float scale = Main.GetScale();
		FoodModel food = FoodManager.Instance._listFood[0];
		Vector3 at = food.foodObj.transform.position;
		Put(Main, at);
		Assert.Equal(16f, Main.bugScore);
		Assert.True(Main.GetScale() > scale);
		Assert.Equal("sfx_level_up", Sfx);
		Assert.NotEqual(at, food.foodObj.transform.position);
		Put(Main, FoodManager.Instance._listFood[1].foodObj.transform.position);
		Assert.Equal(17f, Main.bugScore);
		Assert.Equal("sfx_food", Sfx);
	}

	[Fact]
	public void ChompingAndBeingChompedShowKillLinesWowTextAndTheReviveCountdown()
	{
		StartMatch();
		Main.Uplevel(100f);
		PlayerCharacter prey = Bot(0);
		// With 100 added, the player eats bot 0 on contact: the kill line, the chomp text, its
		// sound and the dropped food all appear, and 3.5 s later the bot is back and the line
		// cleared.
		Put(Main, prey.transform.position);
		Assert.True(prey.YouDie);
		Assert.Equal(Main.BugName + " killed " + prey.BugName, Show("TextKillManager.txtKill1.text"));
		Assert.Contains("You chomped", PanelWowText.Instance.txtWow.text);
		Assert.Equal("sfx_killing_popup", Sfx);
		Assert.NotEmpty(FoodManager.Instance._listFoodAni);
		Do("wait 3.5");
		Assert.False(prey.YouDie);
		Assert.Equal("", Show("TextKillManager.txtKill1.text"));

		PlayerCharacter big = Bot(1);
		// Bot 1 given 1000 reverses this. The player dies and ranks 21st, and the revive countdown
		// reads 3s, then 2s with its counting sound. After 4 s in all the player is back with
		// bugScore 10.
		big.Uplevel(1000f);
		Put(Main, big.transform.position);
		Assert.True(Main.YouDie);
		Assert.True(Game.BlockDie.activeSelf);
		Assert.Contains("CHOMPED BY </color><color=#FFFFFFFF>" + big.BugName, Dying);
		Assert.Equal("3s", Game.txtTimeDie.text);
		Assert.Equal("21", Show("PanelTimeScore.txtRank.text"));
		Assert.Equal(big.BugName + " killed " + Main.BugName, Show("TextKillManager.txtKill1.text"));
		Do("wait 1");
		Assert.Equal("2s", Game.txtTimeDie.text);
		Assert.Equal("sfx_revive_counting", Sfx);
		Do("wait 3");
		Assert.False(Main.YouDie);
		Assert.False(Game.BlockDie.activeSelf);
		Assert.Equal(10f, Main.bugScore);
	}

	[Fact]
	public void JumpsCostExpAboveFortyAndStompWhileSpikesAndTheFenceKill()
	{
		StartMatch();
		float exp = Main.BugExp;
		// At the starting exp a jump costs nothing; after Uplevel(90) it takes 20 percent, so exp
		// times 0.8 remains.
		Do("key Space");
		Assert.True(Main._isJumping);
		Assert.True(Main.BugExp >= exp);
		Do("wait 1");
		Main.Uplevel(90f);
		exp = Main.BugExp;
		Do("key Space");
		Assert.Equal(exp * 0.8f, Main.BugExp, 1);
		Do("wait 0.4");
		PlayerCharacter prey = Bot(0);
		// Landing on bot 0 during the jump stomps it, and the jump has ended 0.7 s after it began.
		Put(Main, prey.transform.position);
		Do("wait 0.2");
		Assert.False(Main._isJumping);
		Assert.True(prey.YouDie);
		Assert.Contains("You stomped", PanelWowText.Instance.txtWow.text);

		// Touching spike 0 kills the player with the spike's own dying line; after the revive, x =
		// 155 with the stick held right for 1 s runs the player into the fence.
		Put(Main, BoomManager.Instance._listBoom[0].boomObj.transform.position);
		Assert.True(Main.YouDie);
		Assert.Equal("YOU GOT POPPED BY A SPIKE", Dying);
		Do("wait 4");
		Put(Main, new Vector3(155f, 0f, 0f));
		Do("axis 1 0");
		Do("wait 1");
		Assert.True(Main.YouDie);
		Assert.Equal("YOU GOT KILLED BY HITTING FENCE", Dying);
	}

	[Fact]
	public void BotsEatFoodFleeLargerBugsAndHuntSmallerOnes()
	{
		StartMatch();
		Assert.Equal("0", PlayerManager.Instance.GetBugAIItemList().itemList[5].SearchArea); // the strongest and weakest sets leave the table as it was
		PlayerCharacter bot = Bot(0);
		float score = bot.bugScore;
		Vector3 at = FoodManager.Instance._listFood[0].foodObj.transform.position;
		// Placed 8 units from food 0, the bot eats it within 2 s, which moves the food and adds at
		// least 1.3 to the bot's score.
		Put(bot, at + new Vector3(8f, 0f, 0f));
		Do("wait 2");
		Assert.NotEqual(at, FoodManager.Instance._listFood[0].foodObj.transform.position);
		Assert.True(bot.bugScore >= score + 1.3f);

		Main.Uplevel(1000f);
		// A bot 30 units from a much larger player moves out past 35 within a second; with the
		// sizes swapped it chases and kills the player, who records it as BugRevenger.
		Put(bot, Main.transform.position + new Vector3(30f, 0f, 0f));
		Do("wait 1");
		Assert.True(Vector2.Distance(bot.transform.position, Main.transform.position) > 35f);

		Main.Uplevel(-1000f);
		bot.Uplevel(1000f);
		bot.bugAIModel.numberFoodBug = 0f;
		Put(bot, Main.transform.position + new Vector3(30f, 0f, 0f));
		Do("wait 4");
		Assert.True(Main.YouDie);
		Assert.Equal(bot, Main.BugRevenger);
	}

	[Fact]
	public void DesignValuesReadTheSameUnderACommaDecimalLocale()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// de-DE writes decimals with a comma, so parsing or formatting by the current culture
		// would misread 1.5, 0.75 and 1.25; finally puts the old culture back for later tests.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			StartMatch();
			Assert.Equal(1.5f, PlayerController.Instance.bugDefaultModel.JumpSpeedMultiply);
			Assert.Equal(0.75f, FirebaseRemoteController.Instance.Get_TimeSynpot_Server());
			Assert.DoesNotContain(",", new DtoGameRoom().ListInfoBoom());
			// splitInfoBoom reads x;y; pairs, so one pair gives a single Vector2.
			Assert.Equal(new Vector2(1.25f, -3.4f), BoomManager.Instance.splitInfoBoom("1.25;-3.40;")[0]);
		}
		finally
		{
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void MatchEndPaysByRankShowsTopFlagsAndLevelsThePlayerUp()
	{
		StartGame();
		// With exp 95, the +81 for first place makes 176; 76 left on level 1 means 100 went into
		// the level-up, and the label shows 2 because it is the level plus one.
		Game._saveGame.CurrentExp = 95;
		Do("tap StartGameManager.ButtonOffLine");
		Do("wait 5");
		// The VN flag given to the player appears on the top row of the score list once the 500
		// boost puts the player first.
		Main.BugFlagId = ScoreManager.Instance.getFlagId("VN");
		Main.Uplevel(500f);
		Do("wait 0.1");
		Assert.Equal("VN", ScoreManager.Instance.flag1.sprite.name);
		int coins = Game._saveGame.BitCoin;
		// Q ends the match at once: first place pays 30 coins on the end screen and 10 more by the
		// time play returns home 6 s later.
		Do("key Q");
		PanelInGame end = PanelInGame.Instance;
		Assert.Equal(Main.BugName, end.txtTop1.text);
		Assert.Equal("VN", end.flagTop1.sprite.name);
		Assert.Equal("1", end.txtRank.text);
		Assert.Equal("+81", end.txtExp.text);
		Assert.Equal(coins + 30, Game._saveGame.BitCoin);
		Assert.Equal(1, Game._saveGame.CurrentLevel);
		Assert.Equal(76, Game._saveGame.CurrentExp);
		Assert.Equal("2", Show("PanelButton.txtLevel.text"));
		Do("wait 6");
		Assert.False(Game._isInGame);
		Assert.Equal(coins + 40, Game._saveGame.BitCoin);

		// Building the game again loads the save from disk, which keeps the level and one counted
		// play.
		StartGame();
		Assert.Equal(1, Game._saveGame.CurrentLevel);
		Assert.Equal(1, Game._saveGame.CountPlay);
		Assert.Equal("2", Show("PanelButton.txtLevel.text"));
	}

	[Fact]
	public void PauseStopsTheMatchAndGoingHomeLeavesItUncounted()
	{
		StartMatch();
		// While paused, the clock text and bot 0 stay put for 3 s; after closing the panel, 2 s of
		// play change the clock, and Escape then opens and closes the panel.
		Do("tap PanelPause.MoveIn");
		object time = Show("PanelTimeScore.txtMinutes.text");
		Vector3 at = Bot(0).transform.position;
		Do("wait 3");
		Assert.Equal(time, Show("PanelTimeScore.txtMinutes.text"));
		Assert.Equal(at, Bot(0).transform.position);
		Do("tap PanelPause.MoveOut");
		Do("wait 2");
		Assert.NotEqual(time, Show("PanelTimeScore.txtMinutes.text"));
		Do("key Escape");
		Assert.True(PanelPause.Instance._isActive);
		Do("key Escape");
		Assert.False(PanelPause.Instance._isActive);

		Put(Main, BoomManager.Instance._listBoom[0].boomObj.transform.position);
		// While the player is dead on a spike the pause panel will not open; after the revive,
		// going home from pause ends the match uncounted and stops the match music.
		Do("tap PanelPause.MoveIn");
		Assert.False(PanelPause.Instance._isActive);
		Do("wait 4");
		Do("tap PanelPause.MoveIn");
		Do("tap PanelPause.MoveToHome");
		Do("wait 2");
		Assert.False(Game._isInGame);
		Assert.Equal(0, Game.countPlayGame);
		Assert.False(MusicGameController.Instance.MusicGamePlay.isPlaying);
		// A new match after that starts unpaused, with the minutes text at 27.
		Do("tap StartGameManager.ButtonOffLine");
		Do("wait 5");
		Assert.False(PlayerController.Instance._isStopGame);
		Assert.Equal("27", Show("PanelTimeScore.txtMinutes.text"));
	}

	[Fact]
	public void DebugShowsFpsAndTimePlayedAtHomeAndSoundsPlayByName()
	{
		StartGame();
		// With blockDebug set to disabled, the home screen shows the debug readouts: the frame
		// rate, 30 here, and 10 s of time played.
		GameDefineConstant.Instance.blockDebug = GameDefineConstant.enumFeatureType.FEATURE_TYPE_DISABLE;
		Do("wait 10");
		Assert.Equal("30", Show("StartGameManager.txtDebug.text"));
		Assert.Equal("0h: 0m: 10s", Show("StartGameManager.txtTimePlay.text"));
		Do("tap UIDebugPerformance.ActiveUI");
		Assert.Equal("FPS : 30", Show("UIDebugPerformance.txtFPS.text"));
		Do("tap UIDebugPerformance.DisActiveUI");
		Assert.False(UIDebugPerformance.Instance.gameObject.activeSelf);
		// Time played does not grow during the 5 s after the offline match is started.
		Do("tap StartGameManager.ButtonOffLine");
		float played = Game._saveGame.TimePlay;
		Do("wait 5");
		Assert.Equal(played, Game._saveGame.TimePlay);

		// A sound is picked by the name of its clip on MusicClipDefines; an unknown name throws
		// ArgumentOutOfRangeException.
		Do("tap MusicGameController.PlaySoundOneShort sfx_jump");
		Assert.Same(MusicClipDefines.Instance.sfx_jump, MusicGameController.Instance.AudioSources[0].lastOneShot);
		Assert.Throws<ArgumentOutOfRangeException>(() => MusicGameController.Instance.PlaySoundOneShort("sfx_nothing"));
	}
}
