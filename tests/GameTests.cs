// One short test for each thing the game does, then the rules they rest on, all through the example's
// levels and commands. The engine stand-in's state is static, so the tests run one at a time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// Collects console output, including Debug.Log lines such as billing 1; it is never cleared,
	/// so within one test it holds the output of every New.
	/// </summary>
	readonly StringWriter log = new StringWriter();

	// A first launch on a cleared save (gamenew writes it); a paid player then has key 1.
	void New (bool paid = false) {
		// Console and prefs are reset, a fresh AndroidInternal drops pays, dialog and exited, seed
		// 1 fixes Random's draws, and timeScale returns to 1 after a test that paused.
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		AndroidInternal.Instance = new AndroidInternal();
		UnityEngine.Random.seed = 1;
		Time.timeScale = 1;
		Program.Levels();
		Go(0);
		if (paid)
			PlayerPrefs.SetInt("key", 1);
	}

	static void Go (int level) {
		// Launch runs Awake, and the one frame runs Start and a first Update.
		Runtime.Launch(level);
		Run("frames 1");
	}

	// A flight of 30 frames that a monster ends.
	void Fly (bool paid = false, Action save = null) {
		New(paid);
		if (save != null)
			save();
		Go(1);
		// The hit comes before the last frame, so Go's frame and 29 more count 30; the last frame
		// lets the end run.
		Run("frames 29", "spawn mon2", "hit player mon2(Clone)", "frames 1");
	}

	static void Run (params string[] commands) {
		foreach (string c in commands)
			Program.Command(c);
	}

	static int Count (string name) {
		return Runtime.scene.Count(go => go.name == name);
	}

	static bool Drawn (string style, string text) {
		// Style names come from Program.Add, which names each style after the script's GUIStyle
		// field.
		return Runtime.drawn.Any(d => d.style == style && d.text == text);
	}

	static int[] Saved (params string[] keys) {
		// A missing key reads 0.
		return keys.Select(PlayerPrefs.GetInt).ToArray();
	}

	// The last wave's monsters, in its slots' order, as indexes into enemyCreation.mon.
	static string LastWave () {
		GameObject[] mon = GameObject.Find("enemyCreation").GetComponent<enemyCreation>().mon;
		// Clones are appended to the scene, so the last five matches are the newest wave, one
		// digit for each spawn point; for example, 01000 is gold, mon1 and three golds.
		return string.Concat(Runtime.scene.Select(go => Array.FindIndex(mon, m => m.name + "(Clone)" == go.name)).Where(k => k >= 0).TakeLast(5));
	}

	[Fact]
	public void FirstLaunchWritesTheSaveAndALaterLaunchKeepsIt () {
		New();
		Assert.Equal(new[] { 0, 0, 0, 20, 1, 15, 100, 5 }, Saved("cardcount", "key", "cave1", "cave2", "playerNO", "playerLV1", "mymoney", "Bskill"));
		Assert.Equal(0.14f, PlayerPrefs.GetFloat("speed"));
		Assert.Equal("0|1|10|0", PlayerPrefs.GetString("cardinfo_0"));
		Assert.Equal("11|34|0|0", PlayerPrefs.GetString("cardinfo_11"));
		// A relaunch keeps an edited value instead of writing the first-launch save again.
		PlayerPrefs.SetInt("mymoney", 7);
		Go(0);
		Assert.Equal(7, PlayerPrefs.GetInt("mymoney"));
	}

	[Fact]
	public void MainMenuLeadsToItsLevelsAndSlidesThePlayerIn () {
		New(paid: true);
		// Launches again so the menu starts with the key that New set after its first launch.
		Go(0);
		Run("frames 30");
		Assert.InRange(GameObject.Find("playerimage").transform.position.x, -2.5f, -0.8f);
		Assert.True(GameObject.Find("BGimag").GetComponent<Renderer>().material.mainTextureOffset.y > 0);
		// Each of these main-menu clicks leads to the loading level, 4, with the stage it chose.
		foreach (var (click, stage) in new[] { ("click 0.5 0.3", 1), ("click 0.1 0.96", 3), ("click 0.35 0.96", 2) }) {
			Go(0);
			Run(click, "frames 1");
			Assert.Equal(4, Application.loadedLevel);
			Assert.Equal(stage, load01.stageIndex);
		}
		Go(0);
		Run("click 0.85 0.96");
		Assert.True(AndroidInternal.Instance.exited);
	}

	[Fact]
	public void DailyGiftIsTakenOnceADay () {
		New();
		// The click opens the gift dialog and left takes the gift; the gift is the money above the
		// starting 100.
		Run("click 0.9 0.8", "dialog left");
		int gift = PlayerPrefs.GetInt("mymoney") - 100;
		Assert.InRange(gift, 500, 999);
		Assert.Equal(AndroidInternal.Instance.getDate(), PlayerPrefs.GetString("RQ"));
		Assert.Contains("today's gift: " + gift + " G", log.ToString());
		// A second try on the same day opens no dialog.
		Run("click 0.9 0.8");
		Assert.Null(AndroidInternal.Instance.dialog);
		Assert.Contains("already taken", log.ToString());
	}

	[Fact]
	public void LoadingScreenRisesShowsATipAndLoadsTheStage () {
		New();
		// stageIndex is static, so it carries into the loading level.
		load01.stageIndex = 3;
		Go(4);
		// Async progress rises by 0.1 at the end of each frame, and the stage launches in the
		// frame that progress reaches 1.
		Run("frames 3");
		Assert.Equal("loading 30%", GameObject.Find("lab").GetComponent<GUIText>().text);
		string[] tips = GameObject.Find("loading").GetComponent<helpString>().helps;
		Assert.Contains(Runtime.drawn, d => d.style == "stString" && tips.Contains(d.text));
		Run("frames 8");
		Assert.Equal("stage03", Application.loadedLevelName);
	}

	[Fact]
	public void FlightRisesSendsWavesAndBombsAndFollowsATap () {
		New(paid: true);
		Go(1);
		// Go's frame and 19 more make 20 frames, each adding one to distance and score.
		Run("frames 19");
		Assert.Equal(new[] { 20, 20 }, new[] { myGame.mydistan, myGame.myscore });
		// A wave fills the five spawn points, so there are five distinct x values.
		Assert.Equal(5, Runtime.scene.Where(go => go.name.StartsWith("mon") || go.name == "gold(Clone)").Select(go => go.transform.position.x).Distinct().Count());
		Assert.Equal(0, Count("Monster(Clone)"));
		int bombs = Count("bigboom(Clone)");
		Run("key K", "frames 180");
		Assert.True(Count("bigboom(Clone)") >= bombs + 4);
		Assert.Contains(Runtime.scene, go => go.name == "bigboom(Clone)" && go.transform.position.x == 0);
		// Pixel x 480 maps to world x (480 - 240) / 100 = 2.4; one frame at the saved speed of
		// 0.14 moves the player from 0 to 0.336.
		Run("click 1 0.5");
		Assert.Equal(2.4f * 0.14f, GameObject.Find("player").transform.position.x, 4);
	}

	[Fact]
	public void MonsterFiresDownEveryFireRate () {
		New();
		Go(1);
		// 60 frames of 0.02 s each are 1.2 s of game time.
		Run("spawn mon1", "frames 60");
		GameObject[] shots = Runtime.scene.Where(go => go.name == "fireball(Clone)").ToArray();
		Assert.Equal(2, shots.Length);
		Assert.Equal(-10, shots[0].GetComponent<Rigidbody>().velocity.y);
	}

	[Fact]
	public void GoldIsTakenByThePlayerAndRemovedAtTheEdge () {
		New();
		Go(1);
		Run("spawn gold", "hit player gold(Clone)", "frames 1");
		Assert.Equal(1, myGame.mygold);
		Assert.Equal(0, Count("gold(Clone)"));
		// Gold that meets the edge is removed without paying.
		Run("spawn gold", "hit gold(Clone) edge", "frames 1");
		Assert.Equal(1, myGame.mygold);
		Assert.Equal(0, Count("gold(Clone)"));
	}

	[Fact]
	public void HudShowsScoreAndGold () {
		New();
		Go(1);
		// Go's frame, 4 and 1 more make 6 frames, so the score is 6; the gold is worth 1.
		Run("frames 4", "spawn gold", "hit player gold(Clone)", "frames 1");
		Assert.Equal("6", GameObject.Find("scorebar").GetComponent<GUIText>().text);
		Assert.Equal("G:1", GameObject.Find("goldbar").GetComponent<GUIText>().text);
	}

	[Fact]
	public void PauseMenuStopsTimeAndSetsMusicAndSpeed () {
		New();
		Go(1);
		// Go's frame and the click's frame both count, because Update runs before OnGUI presses
		// pause, so distance stays at 2 while timeScale is 0.
		Run("click 0.5 0.03", "frames 3");
		Assert.Equal(new[] { 0f, 2 }, new[] { Time.timeScale, myGame.mydistan });
		Run("click 0.5 0.77", "frames 1");
		Assert.True(AudioListener.pause);
		Run("click 0.5 0.375", "click 0.5 0.5");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0.075f, PlayerPrefs.GetFloat("speed"), 4);
		Run("click 0.5 0.03", "click 0.68 0.375", "click 0.5 0.63", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0.12f, PlayerPrefs.GetFloat("speed"), 4);
	}

	[Fact]
	public void HitEndsTheFlightShowsItsFiguresAndSavesTheRecords () {
		New();
		Go(1);
		// Go's frame and 29 more give 30 for distance and score, and the gold taken before the hit
		// gives 1.
		Run("frames 29", "spawn gold", "hit player gold(Clone)", "spawn mon2", "hit player mon2(Clone)", "frames 1");
		Assert.Equal(new[] { 30, 30, 1, 30, 30, 1, 5 }, Saved("allfly", "allscore", "allgolds", "bestfly", "bestscore", "bestgold", "Bskill"));
		Assert.True(PlayerPrefs.HasKey("Qfly2") && PlayerPrefs.HasKey("Exp2"));
		Assert.True(Drawn("stLabD", "30") && Drawn("stLabS", "30") && Drawn("stLabG", "1") && Drawn("stLabG", "100"));
	}

	// Each box takes its price and gives what its message says, by its table; short of gold, billing.
	[Fact]
	public void TreasureBoxesTakeTheirPriceAndPayByTheirTables () {
		Fly(paid: true);
		myGame.mydistan = 5000;
		// This is enough gold that none of the 180 openings runs short, since their prices total
		// at most 60 × 1110 = 66,600.
		myGame.allgold = 1000000;
		myGame game = GameObject.Find("Main Camera").GetComponent<myGame>();
		for (int i = 0; i < 60; i++)
			foreach (var (click, cost) in new[] { ("click 0.4 0.62", 10), ("click 0.6 0.62", 100), ("click 0.8 0.62", 1000) }) {
				int gold = myGame.allgold, bskill = myGame.Bskill, qfly1 = myGame.Qfly1, qfly2 = myGame.Qfly2;
				Run(click, "frames 2");
				string prize = game.boxinfo1;
				// won is the change in gold plus the price paid; n is 5 when the message has the
				// count marker, and 1 otherwise.
				int won = myGame.allgold - gold + cost, n = prize.Contains("五个") ? 5 : 1;
				Assert.Equal(prize.EndsWith("G") ? "恭喜你获得了" + won + "G" : prize, prize);
				Assert.True(prize.EndsWith("G") ? won > 0 : won == 0, prize);
				Assert.Equal(new[] { prize.Contains("神圣一击") ? n : 0, prize.Contains("冲刺1") ? n : 0, prize.Contains("冲刺2") ? 1 : 0 },
					new[] { myGame.Bskill - bskill, myGame.Qfly1 - qfly1, myGame.Qfly2 - qfly2 });
				Assert.Equal(new[] { myGame.Bskill, myGame.Qfly1, myGame.Qfly2 }, Saved("Bskill", "Qfly1", "Qfly2"));
			}
		// Now the player is short of the price of 10: billing 1 is asked for and fails because
		// pays is false, and the player goes to level 0 with money and key kept.
		myGame.allgold = 5;
		Run("click 0.4 0.62", "frames 1");
		Assert.Contains("billing 1", log.ToString());
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(new[] { 5, 1 }, Saved("mymoney", "key"));
	}

	[Fact]
	public void EndScreenButtonsLeadOn () {
		foreach (var (click, level, stage) in new[] { ("click 0.3 0.78", 4, 2), ("click 0.4 0.9", 4, 1), ("click 0.85 0.9", 0, 0) }) {
			Fly(paid: true);
			// Reset so that a stage of 0 shows that the button set none.
			load01.stageIndex = 0;
			Run(click, "frames 1");
			Assert.Equal(level, Application.loadedLevel);
			Assert.Equal(stage, load01.stageIndex);
		}
	}

	[Fact]
	public void BuyingTheFullGameUnlocksItAndPays () {
		Fly();
		Run("click 0.4 0.9");
		AndroidInternal.Instance.pays = true;
		// Right on the buy dialog bills, and with pays set the billing answers success.
		Run("dialog right", "frames 3");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(new[] { 1, 0, 1100, 1 }, Saved("key", "cave1", "mymoney", "playerLV1"));
	}

	[Fact]
	public void EquippedCardGainsTheFlightsScoreOnceAndIsShown () {
		Fly(paid: true, save: () => PlayerPrefs.SetInt("Exp2", 2));
		Run("frames 2");
		Assert.Equal("0|1|10|60", PlayerPrefs.GetString("cardinfo_0"));
		Assert.True(Drawn("stdran01", "10") && Drawn("stlv", "10"));
	}

	[Fact]
	public void CardLevelsUpPastItsThresholdBelowLevelTen () {
		// Each row is a saved card and how it must read after one flight, which adds 30, as the
		// change from 10000 to 10030 shows; level 10 stays.
		foreach (var (card, after) in new[] { ("1|4|2|10001", "1|4|3|30"), ("1|4|2|10000", "1|4|2|10030"), ("1|4|10|99999", "1|4|10|100029") }) {
			Fly(paid: true, save: () => { PlayerPrefs.SetInt("cave1", 1); PlayerPrefs.SetString("cardinfo_1", card); });
			Assert.Equal(after, PlayerPrefs.GetString("cardinfo_1"));
		}
	}

	[Fact]
	public void GoldShopPacksPayThroughBillingAndBackReturnsToTheShop () {
		New();
		Go(2);
		// The first pack's billing fails while pays is false, so money stays at 100.
		Run("spawn inapp", "frames 1", "click 0.5 0.22", "frames 2");
		Assert.Equal(100, PlayerPrefs.GetInt("mymoney"));
		AndroidInternal.Instance.pays = true;
		int money = 100;
		string[] rows = { "0.22", "0.34", "0.47", "0.6", "0.72", "0.85" };
		int[] packs = { 8000, 16000, 38000, 96000, 268000, 528000 };
		for (int i = 0; i < 6; i++) {
			Run("click 0.5 " + rows[i], "frames 2");
			// The running total goes 100 + 8000 = 8100, then 24100, and so on.
			Assert.Equal(money += packs[i], PlayerPrefs.GetInt("mymoney"));
		}
		// Back removes the inapp screen and leaves one shop clone.
		Run("click 0.1 0.05", "frames 1");
		Assert.Equal(new[] { 1, 0 }, new[] { Count("shop(Clone)"), Count("inapp(Clone)") });
	}

	[Fact]
	public void NewCardIsSavedShownAndSlidesIn () {
		New();
		Go(3);
		// 50 frames are one second of game time.
		Run("spawn newCard", "frames 50");
		GameObject card = GameObject.Find("newCard(Clone)");
		Assert.Equal(1, PlayerPrefs.GetInt("cardcount"));
		Assert.Equal("1|4|1|0", PlayerPrefs.GetString("cardinfo_1"));
		Assert.Equal(new[] { "1", "4", "1" }, new[] { stagedate.cardinfo[1, 0], stagedate.cardinfo[1, 1], stagedate.cardinfo[1, 2] });
		Assert.Same(card.GetComponent<newCard>().cardImage[1], card.GetComponent<Renderer>().material.mainTexture);
		Assert.InRange(card.transform.position.x, -4.5f, 0);
		Assert.InRange(card.transform.eulerAngles.z, 20, 180);
		Run("click 0.5 0.89", "frames 1");
		Assert.Equal(2, Application.loadedLevel);
		// With all twelve cards owned there is no new one: the count and the last card stay.
		PlayerPrefs.SetInt("cardcount", 11);
		PlayerPrefs.SetString("cardinfo_11", "11|34|5|70");
		Go(3);
		Run("spawn newCard", "frames 2");
		Assert.Equal(new[] { "11", "11", "11|34|5|70" }, new[] { stagedate.count + "", PlayerPrefs.GetInt("cardcount") + "", PlayerPrefs.GetString("cardinfo_11") });
	}

	[Fact]
	public void StagedateLoadsTheSaveAndSavesItWhenALevelLoads () {
		New();
		PlayerPrefs.SetInt("cardcount", 2);
		PlayerPrefs.SetString("cardinfo_2", "2|7|3|40");
		PlayerPrefs.SetInt("playerNO", 2);
		PlayerPrefs.SetInt("playerLV2", 7);
		PlayerPrefs.SetInt("Qfly1", 3);
		// A cardcount of 2 means cards 0 to 2 are loaded, so row 3 is empty; a playerNO of 2
		// selects the playerLV2 key.
		Go(3);
		Assert.Equal(new[] { 7, 100, 3, 5 }, new[] { stagedate.playerLV, stagedate.mymoney, stagedate.Qfly1, stagedate.Bskill });
		Assert.Equal(new[] { "0", "1", "2", "3" }, new[] { stagedate.cardinfo[0, 0], stagedate.cardinfo[1, 0], stagedate.cardinfo[2, 0], stagedate.cardinfo[2, 2] });
		Assert.Null(stagedate.cardinfo[3, 0]);
		stagedate.mymoney += 50;
		stagedate.playerLV++;
		stagedate.Bskill++;
		// LoadLevel is due at the next frame's end, so one frame completes the switch that saves.
		Application.LoadLevel(0);
		Run("frames 1");
		Assert.Equal(new[] { 150, 8, 6 }, Saved("mymoney", "playerLV2", "Bskill"));
	}

	[Fact]
	public void WavesTakeTheMonsterKindsOfTheirDistanceTier () {
		New(paid: true);
		Go(1);
		Run("frames 5");
		// Each row sets the distance, runs one frame and reads that frame's wave.
		foreach (var (distance, kinds) in new[] { (100, "01000"), (3100, "22220"), (16200, "08888"), (17000, "18888") }) {
			myGame.mydistan = distance;
			Run("frames 1");
			Assert.Equal(kinds, LastWave());
		}
	}

	[Fact]
	public void UnpaidFlightShowsTheGuideAndStartsWavesLate () {
		New();
		Go(1);
		Run("frames 100");
		// An unpaid flight has no wave after Go's frame and 100 more, and a full wave of five 60
		// frames later.
		Assert.Equal(new[] { 1, 1, 0 }, new[] { Count("guide1(Clone)"), Count("guide3(Clone)"), LastWave().Length });
		Run("frames 60");
		Assert.Equal(new[] { 0, 1, 5 }, new[] { Count("guide1(Clone)"), Count("guide2(Clone)"), LastWave().Length });
		Run("frames 150");
		Assert.Equal(0, Count("guide2(Clone)"));
		Assert.Equal(1, PlayerPrefs.GetInt("new"));
		Assert.Equal(32, GameObject.Find("player").GetComponent<playerContro>().fire);
	}

	// An unpaid player has no bag or shop, gets level 5 (not in the build) or the buy dialog, and
	// billing that isn't made to pay leaves the game locked.
	[Fact]
	public void UnpaidPlayerIsSentToBuyAndUnpaidBillingLeavesTheGameLocked () {
		New();
		Go(0);
		Run("click 0.1 0.96", "click 0.35 0.96", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Fly();
		Run("click 0.4 0.62", "click 0.3 0.78", "frames 1");
		Assert.Equal(1, Application.loadedLevel);
		// log holds the output of both New calls, so this count covers the menu and flight
		// attempts together.
		Assert.Equal(2, log.ToString().Split("Level '5' couldn't be loaded").Length - 1);
		Run("click 0.4 0.9", "dialog left", "frames 1");
		Assert.Equal(4, Application.loadedLevel);
		Fly();
		Run("click 0.4 0.9", "dialog right", "frames 1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("key"));
	}
}
