using System.Globalization;
using System.Reflection;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is process-wide, as in a running game
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as a new run of the example does, and plays it through the example's commands.
/// </summary>
static class Game {

	/// <summary>
	/// Seeds after which the next throw shows the face of that index, with the sounds off so that
	/// only the die draws from Random. Without physics the face on the die's forward side, 2,
	/// never comes up.
	/// </summary>
	static readonly int[] seedForFace = { -1, 6, -1, 1, 4, 0, 12 };

	public static LudoGameManager GM {
		get { return LudoGameManager.Instance; }
	}

	/// <summary>
	/// A new run: nothing stored but the settings (sounds off unless asked), the manager set up
	/// as the menu and player setup leave it, then changed by setUp, and the board built.
	/// </summary>
	public static Board Start (bool sounds = false, System.Action setUp = null) {
		typeof(LudoGameManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Engine.Unload ();
		PlayerPrefs.DeleteAll ();
		Ad.onScreen.Clear ();
		Application.hasQuit = false;
		SceneManager.requested = null;
		Time.timeScale = 1f;
		System.Environment.SetEnvironmentVariable ("PLAY_GAMES_REFUSE_SIGN_IN", null);
		PlayerPrefs.SetInt ("Music", 1);
		PlayerPrefs.SetInt ("Sounds", sounds ? 1 : 0);
		Board.SetUpManager ();
		if (setUp != null) {
			setUp ();
		}
		return Board.Build ();
	}

	/* The next throw, by a button or a robot, shows this face */
	public static void NextFace (int face) {
		Random.InitState (seedForFace[face]);
	}

	/* Throws by the button and waits until the score is shown and the arrows are up */
	public static void Throw (Board board, int face) {
		NextFace (face);
		board.Command ("click throwDice");
		board.Command ("wait 2");
	}

	/* Taps the arrow over the pawn, then lets the given time pass */
	public static void Touch (Board board, int pawn, float seconds) {
		Vector3 point = GM.invArrows[pawn].transform.position;
		board.Command (string.Format (CultureInfo.InvariantCulture, "touch {0} {1}", point.x, point.z));
		board.Command (string.Format (CultureInfo.InvariantCulture, "wait {0}", seconds));
	}

	/* Puts a pawn on a box of its seat's path, through the manager's arrays */
	public static void Place (int seat, int pawn, int box) {
		GM.boxNumber[seat, pawn] = box;
		GM.newPawn[seat, pawn].transform.position = GM.pawnPos[seat, pawn] = GM.playerPath[seat, box];
	}

	public static int[] Boxes (int seat) {
		return new int[] { GM.boxNumber[seat, 0], GM.boxNumber[seat, 1], GM.boxNumber[seat, 2], GM.boxNumber[seat, 3] };
	}

	public static bool[] Arrows () {
		return new bool[] { GM.invArrows[0] != null, GM.invArrows[1] != null, GM.invArrows[2] != null, GM.invArrows[3] != null };
	}
}
