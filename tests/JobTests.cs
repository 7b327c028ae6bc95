/*
 * Plays each job through whole, using only board commands (clicks, touches, waits and back) and
 * the Game helpers. Each test begins with Game.Start, which resets the manager singleton, stored
 * preferences, ads on screen, scene request and time scale before building the board.
 * Game.NextFace and Game.Throw seed Random so a throw shows a chosen face, and Game.Place writes
 * pawn positions straight into the manager's arrays. Assertions read those arrays, the board's
 * grid of UI objects, PlayerPrefs, Ad.onScreen and the Play Games platform's recorded scores,
 * steps and screen. Steps within a test depend on the state left by the steps before them.
 */
using System.Collections.Generic;
using GoogleMobileAds.Api;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// One test for each job of shared/JOBS.md, started as the example starts it.
/// </summary>
public class JobTests {

	/// <summary>
	/// Read afresh on each use because Game.Start and quitting replace LudoGameManager.Instance, so
	/// a stored reference would point at an earlier manager.
	/// </summary>
	static LudoGameManager GM {
		get { return Game.GM; }
	}

	/// <summary>
	/// The material's texture name is the only per-tile difference the layout checks look at
	/// besides position.
	/// </summary>
	static string Texture (GameObject tile) {
		return tile.GetComponent<Renderer> ().material.mainTexture.name;
	}

	[Fact]
	public void J1_StartLaysTheBoardAndAnnouncesTheFirstSeat () {
		Board board = Game.Start ();

		// FindAll keeps creation order, so the indexes below depend on build order: the three
		// positions fit x = 2·(i mod 7) and z = 2 + 2·(i div 7), e.g. index 8 gives (2, 4), and
		// index 24 is the middle of the 7 by 7 grid.
		List<GameObject> tiles = Engine.scene.FindAll (o => o.name == "Tile(Clone)");
		Assert.Equal (49, tiles.Count);
		Assert.Equal (new Vector3 (0f, 0f, 2f), tiles[0].transform.position);
		Assert.Equal (new Vector3 (2f, 0f, 4f), tiles[8].transform.position);
		Assert.Equal (new Vector3 (12f, 0f, 14f), tiles[48].transform.position);
		Assert.Equal ("center_2", Texture (tiles[24]));
		Assert.Equal ("reddesign", Texture (tiles[10]));
		Assert.Equal ("woodbase_small", Texture (tiles[0]));
		// (6, 8) is the position of tile 24, so the die rests above the centre, raised 0.25.
		Assert.Equal (new Vector3 (6f, 0.25f, 8f), Engine.scene.Find (o => o.name == "Dice(Clone)").transform.position);
		Assert.Equal (4, Engine.scene.FindAll (o => o.name.EndsWith ("Wall(Clone)")).Count);

		// Column 1 of player holds the displayed names, and seat index 2 is the robot named
		// Chitti.
		Assert.Equal (new string[] { "Player 1", "Player 2", "Chitti", "Player 4" },
			new string[] { GM.player[0, 1], GM.player[1, 1], GM.player[2, 1], GM.player[3, 1] });
		for (int seat = 0; seat < 4; seat++) {
			// Every seat's box 25 is the same point, tile 24 raised 0.25, so all paths end on the
			// centre.
			Assert.Equal (tiles[24].transform.position + new Vector3 (0f, 0.25f, 0f), GM.playerPath[seat, 25]);
		}
		Assert.Equal (new Vector3 (6f, 0.25f, 4f), GM.playerPath[0, 1]);
		Assert.Equal (new Vector3 (5.5f, 0.25f, 2.5f), GM.newPawn[0, 0].transform.position);
		Assert.Equal (new Vector3 (6.5f, 0.25f, 13.5f), GM.newPawn[2, 1].transform.position);
		// Seat indexes 1 and 3 get no pawns in the default setup, which is why turns skip them.
		Assert.True (GM.newPawn[1, 0] == null && GM.newPawn[3, 0] == null);

		// The expected text keeps the game's own spelling, so it must not be corrected here alone.
		Assert.Equal ("Player 1, Its your turn", board.grid.throwDiceName.text);
		Assert.True (board.grid.throwDiceButton.active);
		Assert.False (board.grid.throwDiceButtonRobot.active || board.grid.pauseMenuPanel.active);
		Assert.Equal ("redplayer", board.grid.throwDiceButton.GetComponent<Image> ().sprite.name);
	}

	[Fact]
	public void J2_ThrowScoresTheFaceUpAndGoesOn () {
		Board board = Game.Start ();
		// Kept so the click can be shown to destroy the resting die, which Unity's overloaded ==
		// then reports as null.
		GameObject restingDie = Engine.scene.Find (o => o.name == "Dice(Clone)");

		Game.NextFace (3);
		board.Command ("click throwDice");
		Assert.False (board.grid.throwDiceButton.active);
		Assert.True (restingDie == null);
		// 1.2 seconds lets the thrown die settle and the score be written; the next wait of 1 lets
		// the turn pass.
		board.Command ("wait 1.2");
		Assert.Equal ("3", board.grid.diceResult.text);
		Assert.Equal (3, Dice.Instance.diceCount);

		// No pawn is out for 3 to move, so the turn passes over the empty seat 2 to the robot
		board.Command ("wait 1");
		Assert.Equal ("Chitti's turn", board.grid.throwDiceNameRobot.text);
	}

	[Fact]
	public void J3_TouchedArrowMovesItsPawn () {
		Board board = Game.Start ();
		Game.Throw (board, 4);
		// Arrow names count from 1 while the array counts from 0.
		Assert.Equal ("InvArrow2(Clone)", GM.invArrows[1].name);
		Assert.Equal (new bool[] { true, true, false, false }, Game.Arrows ());

		// From start: to the entry square for 2, then pawn 0 may be released and pawn 1 walk 2
		Game.Touch (board, 1, 1f);
		Assert.Equal (new int[] { 0, 1, 0, 0 }, Game.Boxes (0));
		Assert.Equal (GM.playerPath[0, 1], GM.newPawn[0, 1].transform.position);
		// The release takes pawn 1 to box 1 and leaves 2 of the 4, which the next touch walks from
		// box 1 to box 3.
		Assert.Equal (2, GM.diceScore);
		Assert.Equal (new bool[] { true, true, false, false }, Game.Arrows ());

		// On the track: the whole score, and every arrow goes
		Game.Touch (board, 1, 2f);
		Assert.Equal (new int[] { 0, 3, 0, 0 }, Game.Boxes (0));
		Assert.Equal (GM.playerPath[0, 3], GM.newPawn[0, 1].transform.position);
		Assert.Equal (new bool[] { false, false, false, false }, Game.Arrows ());
	}

	[Fact]
	public void J4_RobotThrowsReleasesChoosesAndWalks () {
		Board board = Game.Start ();
		Game.Throw (board, 3);

		// Seeded before the wait, so the robot's own throw shows 4.
		Game.NextFace (4);
		board.Command ("wait 3.5");
		// The robot's 4 leaves two pawns on box 1 and earns the free move announced next.
		Assert.Equal (new int[] { 1, 1, 0, 0 }, Game.Boxes (2));
		Assert.Equal ("Chitti's free move", board.grid.throwDiceNameRobot.text);

		// Both released pawns could walk 3: ties go to the later pawn
		Game.NextFace (3);
		// Five seconds covers the robot's second throw, its choice and the walk, after which the
		// turn returns to seat 0.
		board.Command ("wait 5");
		Assert.Equal (new int[] { 1, 4, 0, 0 }, Game.Boxes (2));
		Assert.Equal (GM.playerPath[2, 4], GM.newPawn[2, 1].transform.position);
		Assert.Equal ("Player 1, Its your turn", board.grid.throwDiceName.text);
		Assert.True (board.grid.throwDiceButton.active);
	}

	[Fact]
	public void J5_ReleasingBanksAFreeTurnAndSpreadsTheEntrySquare () {
		Board board = Game.Start ();
		Game.Throw (board, 4);
		// A 4 banks one free turn before any move is made.
		Assert.Equal (1, GM.freeDiceTurn);
		Game.Touch (board, 0, 1f);
		// Pawn 0 is released with the 4, then pawn 1 is released with the remaining 2, so both end
		// on box 1.
		Game.Touch (board, 1, 2f);

		Assert.Equal (new int[] { 1, 1, 0, 0 }, Game.Boxes (0));
		// Two pawns on one box stand half a unit either side of the path point on a diagonal, +x
		// −z for one and −x +z for the other, so neither hides the other.
		Assert.Equal (GM.playerPath[0, 1] + new Vector3 (0.5f, 0f, -0.5f), GM.newPawn[0, 0].transform.position);
		Assert.Equal (GM.playerPath[0, 1] + new Vector3 (-0.5f, 0f, 0.5f), GM.newPawn[0, 1].transform.position);
		Assert.Equal ("Player 1, It's your free move", board.grid.throwDiceName.text);
		Assert.True (board.grid.throwDiceButton.active);
		// The banked free turn is spent once the free move is announced.
		Assert.Equal (0, GM.freeDiceTurn);

		// Six pawns on a safe square are still spread apart while the next seat releases a pawn
		board = Game.Start (false, () => GM.player[2, 0] = "H");
		for (int pawn = 0; pawn < 3; pawn++) {
			// Three pawns of seat 0 go on box 5 and pawn 3 on box 2, so a 3 brings all four
			// together.
			Game.Place (0, pawn, 5);
		}
		Game.Place (0, 3, 2);
		Game.Place (2, 0, 13);		// seat 3's box 13 is seat 1's safe box 5
		Game.Place (2, 1, 13);
		Game.Throw (board, 3);
		// Pawn 3 walks from box 2 to box 5, making six pawns on that square.
		Game.Touch (board, 3, 2.1f);
		// Seat index 2, now human, throws 4 and releases its pawn 2 while the six still share box
		// 5.
		Game.Throw (board, 4);
		Game.Touch (board, 2, 6f);
		Assert.Equal (1, GM.boxNumber[2, 2]);
		List<Vector3> spots = new List<Vector3> ();
		foreach (GameObject pawn in new GameObject[] { GM.newPawn[0, 0], GM.newPawn[0, 1], GM.newPawn[0, 2], GM.newPawn[0, 3], GM.newPawn[2, 0], GM.newPawn[2, 1] }) {
			// Each position must differ from all earlier ones, so any two overlapping pawns fail
			// the test.
			Assert.DoesNotContain (pawn.transform.position, spots);
			spots.Add (pawn.transform.position);
		}
	}

	[Fact]
	public void J6_CaptureSendsThePawnHomeAndOpensTheInnerPath () {
		Board board = Game.Start ();
		// Signing in first lets the capture achievement be recorded at the end.
		board.Command ("click SignIn");
		// Kept to show the capture shows and destroys the interstitial loaded at start, then loads
		// a new one.
		InterstitialAd loaded = GM.interstitial;
		Game.Place (0, 0, 1);
		Game.Place (2, 0, 12);		// seat 3's box 12 is seat 1's box 4
		Game.Throw (board, 3);
		Assert.True (GM.invArrows[0] != null);

		// The 3 takes pawn 0 from box 1 to box 4, where seat index 2's pawn stands off a safe
		// square.
		Game.Touch (board, 0, 4f);
		Assert.Equal (4, GM.boxNumber[0, 0]);
		Assert.Equal (new int[] { 0, 0, 0, 0 }, Game.Boxes (2));
		// The captured pawn's box number returns to 0 and it stands offset from that seat's box 0
		// path point.
		Assert.Equal (GM.playerPath[2, 0] + new Vector3 (-0.5f, 0f, 0.5f), GM.newPawn[2, 0].transform.position);
		// Column 3 becomes "Y" after a capture; RuleTests shows this is what opens the inner path.
		Assert.Equal ("Y", GM.player[0, 3]);
		Assert.Equal ("Player 1, It's your free move", board.grid.throwDiceName.text);
		Assert.True (loaded.shown && loaded.destroyed);
		Assert.True (GM.interstitial.IsLoaded ());
		Assert.Equal (1, PlayGamesPlatform.Instance.achievementSteps["ACHIEVEMENT_ID_CUT_OTHER_PLAYER_PAWN"]);
	}

	[Fact]
	public void J7_FourthPawnHomeWinsTheGame () {
		// Runs after manager setup and before the board is built: signs in and stores 41, so the
		// win's report is seen as 42.
		Board board = Game.Start (false, () => {
			PlayGamesPlatform.Instance.Authenticate (success => {}, true);
			PlayGamesPlatform.Instance.ReportScore (41, "YOUR_LEADERBOARD_ID", success => {});
		});
		InterstitialAd loaded = GM.interstitial;
		// Three pawns are already on box 25 and pawn 3 is on box 24 with the inner path open, so a
		// 1 can move only pawn 3, as the arrow check confirms.
		for (int pawn = 0; pawn < 3; pawn++) {
			Game.Place (0, pawn, 25);
		}
		Game.Place (0, 3, 24);
		GM.player[0, 3] = "Y";
		Game.Throw (board, 1);
		Assert.Equal (new bool[] { false, false, false, true }, Game.Arrows ());

		Game.Touch (board, 3, 2f);
		Assert.Equal ("Player 1, You Won!!!", board.grid.gameResult.text);
		Assert.True (board.grid.gameOverPanel.active);
		// A time scale of 0 stops the game once it is over.
		Assert.Equal (0f, Time.timeScale);
		Assert.Equal (42, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		Assert.Equal (1, PlayGamesPlatform.Instance.achievementSteps["ACHIEVEMENT_ID_1_PLAYER_GAME_PLAYED"]);
		Assert.Equal (1, PlayGamesPlatform.Instance.achievementSteps["ACHIEVEMENT_ID_1_PLAYER_GAME_CLEAN_WIN"]);
		Assert.True (loaded.shown);
	}

	[Fact]
	public void J8_BackKeyClosesTheTopmostPanelElseAsksToQuit () {
		Board board = Game.Start ();
		// The clicks open six panels; order lists the five that back should close, in the sequence
		// they close.
		foreach (string button in new string[] { "displaySoundMenu", "displayTitlePanel", "displayHowToPlay", "pauseGame", "notConnectedLB", "notConnectedAC" }) {
			board.Command ("click " + button);
		}
		Grid grid = board.grid;
		GameObject[] order = { grid.titlePanel, grid.howToPlayPanel, grid.pauseMenuPanel, grid.notConnectedLBPanel, grid.notConnectedACPanel };

		for (int back = 0; back < order.Length; back++) {
			board.Command ("back");
			for (int panel = 0; panel < order.Length; panel++) {
				// After back number n, only panels later than n in order are still open.
				Assert.Equal (panel > back, order[panel].active);
			}
			Assert.False (grid.settingsPanel.active);
			// Time stays stopped after backs 0 and 1 while the pause panel is still open, and runs
			// again once back 2 closes it.
			Assert.Equal (back < 2 ? 0f : 1f, Time.timeScale);
		}
		Assert.False (grid.quitConfirmationPanel.active);

		// With no panel left to close, back opens the quit confirmation and stops time.
		board.Command ("back");
		Assert.True (grid.quitConfirmationPanel.active);
		Assert.Equal (0f, Time.timeScale);
	}

	[Fact]
	public void J9_PauseResumeAndQuit () {
		Board board = Game.Start ();
		board.Command ("click pauseGame");
		Assert.True (board.grid.pauseMenuPanel.active);
		Assert.Equal (0f, Time.timeScale);
		board.Command ("click resumeGame");
		Assert.False (board.grid.pauseMenuPanel.active);
		Assert.Equal (1f, Time.timeScale);

		board.Command ("click quitConfirmation");
		board.Command ("click quitNo");
		Assert.False (board.grid.quitConfirmationPanel.active);
		// Kept to show that quitting leaves a different manager as Instance.
		LudoGameManager before = GM;
		board.Command ("click quitConfirmation");
		board.Command ("click quitYes");
		Assert.True (Application.hasQuit);
		Assert.NotSame (before, GM);
	}

	[Fact]
	public void J9_StartOverBuildsAFreshBoard () {
		Board board = Game.Start ();
		Game.Throw (board, 4);
		// Releasing pawn 0 gives progress that "No" must keep and "Yes" must wipe.
		Game.Touch (board, 0, 1f);
		board.Command ("click startOver");
		board.Command ("click startOverNo");
		Assert.False (board.grid.ResetConfirmationPanel.active);
		Assert.Equal (new int[] { 1, 0, 0, 0 }, Game.Boxes (0));

		board.Command ("click startOver");
		// The command returns the new Board; the old board's grid becomes null, so later checks
		// read fresh.grid.
		Board fresh = board.Command ("click startOverYes");
		Assert.True (board.grid == null);
		Assert.Equal (new int[] { 0, 0, 0, 0 }, Game.Boxes (0));
		Assert.Equal (new Vector3 (5.5f, 0.25f, 2.5f), GM.newPawn[0, 0].transform.position);
		Assert.Equal ("Player 1, Its your turn", fresh.grid.throwDiceName.text);
		Assert.Empty (Ad.onScreen);
	}

	[Fact]
	public void J9_MenuAndChangePlayersAskForTheirScenes () {
		Board board = Game.Start ();
		board.Command ("click gotoMenuConfirmation");
		board.Command ("click goToMenuNo");
		Assert.False (board.grid.goToMenuConfirmationPanel.active);
		// Pausing first shows that going to the menu restores a time scale of 1.
		board.Command ("click pauseGame");
		board.Command ("click gotoMenuConfirmation");
		board.Command ("click goToMenuYes");
		Assert.Equal ("Menu", SceneManager.requested);
		Assert.True (board.grid == null);
		Assert.Equal (1f, Time.timeScale);

		board = Game.Start ();
		board.Command ("click changePlayerConfirmation");
		board.Command ("click goToPlayerSetupNo");
		Assert.False (board.grid.changePlayerConfirmationPanel.active);
		board.Command ("click changePlayerConfirmation");
		board.Command ("click goToPlayerSetupYes");
		Assert.Equal ("PlayerSetup", SceneManager.requested);
	}

	[Fact]
	public void J10_SettingsShowAndStoreMusicAndSounds () {
		// Sounds on, so both settings start as "ON".
		Board board = Game.Start (true);
		Grid grid = board.grid;
		board.Command ("click displaySoundMenu");
		Assert.True (grid.settingsPanel.active);
		Assert.Equal (new string[] { "ON", "ON", "Disconnected" }, new string[] { grid.audioText.text, grid.soundText.text, grid.connect.text });
		Assert.Equal ("greenplayer", grid.audioButton.GetComponent<Image> ().sprite.name);
		Assert.Equal ("redplayer", grid.connectButton.GetComponent<Image> ().sprite.name);
		Assert.True (board.sound.musicSource.isPlaying);

		board.Command ("click toggleAudio");
		Assert.Equal ("OFF", grid.audioText.text);
		Assert.False (board.sound.musicSource.isPlaying);
		Assert.Equal (0, PlayerPrefs.GetInt ("Music"));
		board.Command ("click toggleAudio");
		Assert.Equal ("ON", grid.audioText.text);
		Assert.True (board.sound.musicSource.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("Music"));

		board.Command ("click toggleSounds");
		Assert.Equal ("OFF", grid.soundText.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("Sounds"));
		// The clip is cleared so each later click shows whether a button sound was set: none while
		// sounds are off, buttonSound once they are back on.
		board.sound.efxSource.clip = null;
		board.Command ("click displayHowToPlay");
		Assert.True (grid.howToPlayPanel.active);
		Assert.Null (board.sound.efxSource.clip);
		GM.gameSounds = 1;
		// getSettings reads the stored "Sounds" value again, overriding the 1 written just before.
		GM.getSettings ();
		Assert.Equal (0, GM.gameSounds);
		board.Command ("click toggleSounds");
		board.Command ("click closeHowToPlay");
		Assert.False (grid.howToPlayPanel.active);
		Assert.Same (grid.buttonSound, board.sound.efxSource.clip);

		board.Command ("click displayTitlePanel");
		Assert.True (grid.titlePanel.active);
		board.Command ("click closeTitlePanel");
		Assert.False (grid.titlePanel.active || grid.settingsPanel.active);
		board.Command ("click displaySoundMenu");
		board.Command ("click closeSoundMenu");
		Assert.False (grid.settingsPanel.active);
	}

	[Fact]
	public void J11_ConnectButtonSignsInAndOut () {
		Board board = Game.Start ();
		board.Command ("click SignIn");
		Assert.Equal ("Connected", board.grid.connect.text);
		Assert.Equal ("greenplayer", board.grid.connectButton.GetComponent<Image> ().sprite.name);
		Assert.Equal (1, PlayerPrefs.GetInt ("googleLogin"));
		Assert.True (Social.localUser.authenticated);

		// The platform forgets the player, as a new launch does; the stored flag signs in again
		PlayGamesPlatform.Instance.SignOut ();
		GM.silentSignIn ();
		Assert.True (Social.localUser.authenticated);

		board.Command ("click SignIn");
		Assert.Equal ("Disconnected", board.grid.connect.text);
		Assert.Equal ("redplayer", board.grid.connectButton.GetComponent<Image> ().sprite.name);
		Assert.Equal (0, PlayerPrefs.GetInt ("googleLogin"));
		// With the flag now 0, silentSignIn leaves the player signed out.
		GM.silentSignIn ();
		Assert.False (Social.localUser.authenticated);

		// Game.Start clears this variable, so the refusal lasts only for the rest of this test.
		System.Environment.SetEnvironmentVariable ("PLAY_GAMES_REFUSE_SIGN_IN", "1");
		board.Command ("click SignIn");
		Assert.Equal ("Disconnected", board.grid.connect.text);
		Assert.Equal (0, PlayerPrefs.GetInt ("googleLogin"));
	}

	[Fact]
	public void J12_AchievementsAndLeaderboard () {
		Board board = Game.Start ();
		// Not signed in yet, so asking for achievements opens the not-connected panel instead of
		// the screen.
		board.Command ("click showAchievements");
		Assert.True (board.grid.notConnectedACPanel.active);
		board.Command ("click connectAC");
		Assert.False (board.grid.notConnectedACPanel.active);
		Assert.True (Social.localUser.authenticated);
		board.Command ("click SignInAchievements");
		Assert.Equal ("achievements: none yet", PlayGamesPlatform.Instance.screen);

		// Already connected through connectAC, so this click signs out and the leaderboard asks to
		// connect.
		board.Command ("click SignIn");
		board.Command ("click showLeaderboard");
		Assert.True (board.grid.notConnectedLBPanel.active);
		board.Command ("click closeNotConnectedLBPanel");
		Assert.False (board.grid.notConnectedLBPanel.active);
		board.Command ("click SignInLeaderBoard");
		Assert.Equal ("leaderboard YOUR_LEADERBOARD_ID: no score yet", PlayGamesPlatform.Instance.screen);

		GM.updateLeaderBoard ();
		GM.getLeaderboardScore ();
		GM.updateLeaderBoard ();
		// After the two updates with the read between them, the board holds 2.
		Assert.Equal (2, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		// One event increment and one report leave a count of 1, progress of 100 and one step.
		GM.incermentEvent ();
		GM.reportAchievement ();
		Assert.Equal (1, PlayGamesPlatform.Instance.Events.counts["YOUR_EVENT_ACHIEVEMENT_ID"]);
		Assert.Equal (100.0, PlayGamesPlatform.Instance.achievementProgress["YOUR_EVENT_ACHIEVEMENT_ID"]);
		Assert.Equal (1, PlayGamesPlatform.Instance.achievementSteps["YOUR_EVENT_ACHIEVEMENT_ID"]);
	}

	[Fact]
	public void J13_AdsLoadShowAndGoAsAsked () {
		Board board = Game.Start ();
		Assert.True (GM.interstitial.IsLoaded ());
		Game.Throw (board, 4);
		// A throw puts exactly one ad on screen, the small bottom banner, and sets displayAd to 1.
		Assert.Same (GM.bottomSmallBanner, Assert.Single (Ad.onScreen));
		Assert.Equal (1, GM.displayAd);

		// The free turn keeps the banner; the turn passing closes it
		Game.Touch (board, 0, 1f);
		Game.Touch (board, 1, 2f);
		Game.Throw (board, 3);
		Game.Touch (board, 0, 2f);
		Assert.Equal ("Chitti's turn", board.grid.throwDiceNameRobot.text);
		Assert.Empty (Ad.onScreen);
		Assert.Equal (0, GM.displayAd);

		// Each call adds one view, so three are on screen.
		GM.displayBottomBanner ();
		GM.RequestNativeExpressAdView ();
		GM.displayBottomSmallBanner ();
		Assert.Equal (3, Ad.onScreen.Count);
		// The close handler removes only the bottom banner.
		GM.HandleOnBottomAdClosed ();
		Assert.DoesNotContain (GM.bottomBannerView, Ad.onScreen);
		// closeAd removes every view still shown and leaves the interstitial unloaded.
		GM.closeAd ();
		Assert.Empty (Ad.onScreen);
		Assert.False (GM.interstitial.IsLoaded ());
		// Called so that it runs, with nothing checked afterwards.
		GM.AddTestAndroidDevice ();
	}
}
