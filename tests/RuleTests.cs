/*
 * Checks the single rules the jobs rest on: which moves get arrows, safe squares, how the robot
 * chooses, a robot win, refused sign-in, and reading the die. Each test builds a fresh board with
 * Game.Start, writes the position it needs through Game.Place and the capture flag in column 3 of
 * player, and seeds Random so the next throw shows a chosen face.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests {

	static LudoGameManager GM {
		get { return Game.GM; }
	}

	/* Seat 1 becomes a robot and seat 3 a human, so the robot throws first */
	static void RobotFirst () {
		GM.player[0, 0] = "R";
		GM.player[2, 0] = "H";
	}

	[Fact]
	public void ArrowsOnlyForAllowedMoves () {
		// Before a capture: onto one's own pawn off the safe squares, or onto the inner path
		Board board = Game.Start ();
		// With 4: box 2 reaches 6, where pawn 1 stands; 6 reaches 10; 13 would reach 17 on the
		// inner path, still closed; 8 reaches 12.
		int[] boxes = { 2, 6, 13, 8 };
		for (int pawn = 0; pawn < 4; pawn++) {
			Game.Place (0, pawn, boxes[pawn]);
		}
		Game.Throw (board, 4);
		Assert.Equal (new bool[] { false, true, false, true }, Game.Arrows ());

		// After a capture the inner path opens, but not past box 25
		board = Game.Start ();
		// With 4: 22 would reach 26, past box 25; 13 reaches 17 on the inner path, now open; 3 and
		// 4 reach 7 and 8.
		boxes = new int[] { 22, 13, 3, 4 };
		for (int pawn = 0; pawn < 4; pawn++) {
			Game.Place (0, pawn, boxes[pawn]);
		}
		GM.player[0, 3] = "Y";
		Game.Throw (board, 4);
		Assert.Equal (new bool[] { false, true, true, true }, Game.Arrows ());
	}

	[Fact]
	public void SafeSquareHoldsAnOpponentWithoutCapture () {
		Board board = Game.Start ();
		Game.Place (0, 0, 2);
		Game.Place (2, 0, 13);		// seat 3's box 13 is seat 1's safe box 5
		// The 3 takes pawn 0 from box 2 onto safe box 5, where seat index 2's pawn stands.
		Game.Throw (board, 3);
		Game.Touch (board, 0, 3.5f);

		Assert.Equal (5, GM.boxNumber[0, 0]);
		Assert.Equal (13, GM.boxNumber[2, 0]);
		// The capture flag stays "N" because a safe square allows no capture.
		Assert.Equal ("N", GM.player[0, 3]);
		Assert.Equal (GM.playerPath[0, 5] + new Vector3 (0.5f, 0f, -0.5f), GM.newPawn[0, 0].transform.position);
		Assert.Equal (GM.playerPath[0, 5] + new Vector3 (-0.5f, 0f, 0.5f), GM.newPawn[2, 0].transform.position);
	}

	[Fact]
	public void RobotChoosesHomeThenCaptureBeforeSafeOrPlainMoves () {
		// With 22 the home move to 25 is offered and chosen over the capture; with 20 it becomes a
		// plain move to 23, so the capture from 5 to 8 wins.
		foreach (int firstBox in new int[] { 22, 20 }) {
			Board board = Game.Start (false, RobotFirst);
			int[] boxes = { firstBox, 5, 10, 1 };	// with 3: home or plain, capture, safe, plain
			for (int pawn = 0; pawn < 4; pawn++) {
				Game.Place (0, pawn, boxes[pawn]);
			}
			// The inner path must be open for the pawn on box 22 to reach 25.
			GM.player[0, 3] = "Y";
			Game.Place (2, 0, 16);	// seat 3's box 16 is seat 1's box 8
			Game.NextFace (3);
			// Five seconds covers the robot's throw, its choice and the walk.
			board.Command ("wait 5");

			if (firstBox == 22) {
				Assert.Equal (new int[] { 25, 5, 10, 1 }, Game.Boxes (0));
				Assert.Equal (16, GM.boxNumber[2, 0]);
			} else {
				Assert.Equal (new int[] { 20, 8, 10, 1 }, Game.Boxes (0));
				Assert.Equal (0, GM.boxNumber[2, 0]);
			}
		}
	}

	[Fact]
	public void RobotWinIsAnnouncedWithoutRaisingTheLeaderboard () {
		Board board = Game.Start (false, () => {
			RobotFirst ();
			PlayGamesPlatform.Instance.Authenticate (success => {}, true);
			// A stored score of 5 shows that the robot's win does not raise it.
			PlayGamesPlatform.Instance.ReportScore (5, "YOUR_LEADERBOARD_ID", success => {});
		});
		for (int pawn = 0; pawn < 3; pawn++) {
			Game.Place (0, pawn, 25);
		}
		Game.Place (0, 3, 24);
		GM.player[0, 3] = "Y";
		// The robot's 1 moves pawn 3 from box 24 to 25, the fourth pawn home.
		Game.NextFace (1);
		board.Command ("wait 5");

		Assert.Equal ("Player 1 won the game!!!", board.grid.gameResult.text);
		Assert.True (board.grid.gameOverPanel.active);
		Assert.Equal (5, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
		Assert.Empty (PlayGamesPlatform.Instance.achievementSteps);
	}

	[Fact]
	public void RefusedSignInOpensTheRetryPanels () {
		Board board = Game.Start ();
		// Set after Start, which clears it, so every sign-in in this test is refused.
		System.Environment.SetEnvironmentVariable ("PLAY_GAMES_REFUSE_SIGN_IN", "1");
		board.Command ("click SignInAchievements");
		board.Command ("click SignInLeaderBoard");
		Assert.True (board.grid.notConnectedACPanelRetry.active);
		Assert.True (board.grid.notConnectedLBPanelRetry.active);
		// No achievements or leaderboard screen was shown.
		Assert.Null (PlayGamesPlatform.Instance.screen);

		board.Command ("click closeNotConnectedACPanel");
		Assert.False (board.grid.notConnectedACPanelRetry.active);
		board.Command ("click connectLB");
		Assert.False (board.grid.notConnectedLBPanelRetry.active);
		Assert.False (Social.localUser.authenticated);
		Assert.Equal (0, PlayerPrefs.GetInt ("googleLogin"));
	}

	[Fact]
	public void DieReadsTheFaceThatPointsUp () {
		Board board = Game.Start ();
		// Each rotation puts face index+1 up; face 5 adds a 30 degree yaw and face 6 a 20 degree
		// roll, so dice not lying square to the axes are read too.
		Vector3[] rotations = {
			new Vector3 (0f, 0f, 0f), new Vector3 (-90f, 0f, 0f), new Vector3 (0f, 0f, 90f),
			new Vector3 (0f, 0f, -90f), new Vector3 (90f, 30f, 0f), new Vector3 (180f, 0f, 20f)
		};
		for (int face = 1; face <= 6; face++) {
			Vector3 r = rotations[face - 1];
			GameObject die = Object.Instantiate (board.grid.orignalDice, new Vector3 (0f, 1f, 0f), Quaternion.Euler (r.x, r.y, r.z));
			Assert.Equal (face, die.GetComponent<Dice> ().GetDiceCount ());
		}
	}
}
