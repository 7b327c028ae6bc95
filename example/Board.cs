// The start. It does Unity's part for the LudoGame scene and no more: it leaves the manager as the
// menu and the player setup would, builds the scene's objects with the values the scene sets,
// loads them (every Awake, then every Start), then reads commands from standard input, one a line,
// and prints what the screen shows after each:
//   click METHOD   a button press, calling that public method of Grid as the scene's buttons do
//                  (throwDice only while one of its throw buttons is on show)
//   touch X Z      a one-frame tap at that board point
//   back           the back key (Escape) for one frame
//   wait SECONDS   that much time, frame by frame (simulated, not slept)
// The tests drive the same code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GoogleMobileAds.Api;

public class Board {

	public Grid grid;
	public SoundManager sound;
	/// <summary>
	/// The panels and buttons, which the screen shows while they are active.
	/// </summary>
	public readonly List<GameObject> panels = new List<GameObject>();
	public readonly List<Text> texts = new List<Text>();

	/* A number given seeds Unity's Random, so that the same commands play the same game */
	public static void Main (string[] args) {
		if (args.Length > 0) {
			UnityEngine.Random.InitState (int.Parse (args[0]));
		}
		SetUpManager ();
		Board board = Build ();
		Console.WriteLine (board.Describe ());
		string line;
		while (!Application.hasQuit && (line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			board = board.Command (line);
			Console.WriteLine (board.Describe ());
		}
	}

	/* Leaves the manager as the menu and the player setup would */
	public static void SetUpManager () {
		LudoGameManager GM = LudoGameManager.Instance;
		GM.activateGameService ();
		GM.silentSignIn ();
		GM.getSettings ();
		GM.setDefaultPlayers ();
	}

	/// <summary>
	/// Builds the LudoGame scene's objects and loads them. The panels, buttons, texts and clips are
	/// named after the Grid field that holds them.
	/// </summary>
	public static Board Build () {
		Board board = new Board ();
		List<GameObject> objects = new List<GameObject> ();

		GameObject camera = new GameObject ("Main Camera");
		camera.AddComponent<Camera> ();
		camera.transform.position = new Vector3 (6f, 20f, 8f);
		objects.Add (camera);

		GameObject audio = new GameObject ("SoundManager");
		board.sound = audio.AddComponent<SoundManager> ();
		board.sound.efxSource = audio.AddComponent<AudioSource> ();
		board.sound.musicSource = audio.AddComponent<AudioSource> ();
		board.sound.musicSource.clip = new AudioClip { name = "bcgMusic" };
		objects.Add (audio);

		GameObject boardObject = new GameObject ("Board");
		Grid grid = board.grid = boardObject.AddComponent<Grid> ();
		objects.Add (boardObject);
		grid.tilesPerRow = 7;
		grid.distanceBetweenTiles = 2f;
		grid.dicePlayCam = camera.GetComponent<Camera> ();
		grid.tilePrefab = Prefab ("Tile", false);
		grid.sideWallPrefab = Prefab ("SideWall", false);
		grid.upperWallPrefab = Prefab ("UpperWall", false);
		grid.lowerWallPrefab = Prefab ("LowerWall", false);
		grid.redPawnPrefab = Prefab ("RedPawn", true);
		grid.greenPawnPrefab = Prefab ("GreenPawn", true);
		grid.blackPawnPrefab = Prefab ("BlackPawn", true);
		grid.bluePawnPrefab = Prefab ("BluePawn", true);
		grid.orignalDice = Prefab ("Dice", true);
		grid.orignalDice.AddComponent<Dice> ();
		for (int pawn = 0; pawn < 4; pawn++) {
			grid.greenArrowPrefab[pawn] = Prefab ("GreenArrow", false);
			// Invisible: a collider and no renderer. Update tells them apart by name.
			grid.invArrowPrefab[pawn] = new GameObject (pawn == 0 ? "InvArrow" : "InvArrow" + (pawn + 1));
			grid.invArrowPrefab[pawn].AddComponent<BoxCollider> ();
		}

		foreach (FieldInfo field in typeof(Grid).GetFields ()) {
			if (field.FieldType == typeof(AudioClip)) {
				field.SetValue (grid, new AudioClip { name = field.Name });
			} else if (field.FieldType == typeof(Text)) {
				GameObject label = new GameObject (field.Name);
				board.texts.Add (label.AddComponent<Text> ());
				field.SetValue (grid, board.texts[board.texts.Count - 1]);
				objects.Add (label);
			} else if (field.FieldType == typeof(Button) || (field.FieldType == typeof(GameObject) && field.GetValue (grid) == null)) {
				// The prefabs are set above, so the GameObjects left are the panels and buttons
				GameObject panel = new GameObject (field.Name);
				panel.AddComponent<Image> ();
				field.SetValue (grid, field.FieldType == typeof(Button) ? (object)panel.AddComponent<Button> () : panel);
				board.panels.Add (panel);
				objects.Add (panel);
			}
		}

		Engine.Load (objects.ToArray ());
		return board;
	}

	/* A prefab that is drawn; the pawns and the die carry a rigidbody too */
	static GameObject Prefab (string name, bool body) {
		GameObject prefab = new GameObject (name);
		prefab.AddComponent<Renderer> ();
		if (body) {
			prefab.AddComponent<Rigidbody> ();
		}
		return prefab;
	}

	/// <summary>
	/// Runs one command. When the LudoGame scene was asked for, it gives the board built anew.
	/// </summary>
	public Board Command (string line) {
		string[] words = line.Split (new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : string.Empty;
		MethodInfo button = words.Length == 2 ?
			typeof(Grid).GetMethod (words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) : null;
		if (verb == "click" && button != null && grid != null) {
			// A hidden button takes no click
			if (button.Name == "throwDice" && !grid.throwDiceButton.active && !grid.throwDiceButtonInv.active && !grid.throwDiceButtonRobot.active) {
				Console.WriteLine ("the throw button is not on show");
			} else {
				button.Invoke (grid, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		} else if (verb == "touch" && words.Length == 3) {
			Input.touchCount = 1;
			Input.mousePosition = new Vector3 (Number (words[1]), Number (words[2]), 0f);
			Engine.Frame ();
		} else if (verb == "back" && words.Length == 1) {
			Input.keyDown = KeyCode.Escape;
			Engine.Frame ();
		} else if (verb == "wait" && words.Length == 2) {
			for (int frame = (int)Math.Round (Number (words[1]) / Time.deltaTime); frame > 0; frame--) {
				Engine.Frame ();
			}
		} else {
			Console.Error.WriteLine ("not a command here: " + line);
		}

		if (SceneManager.requested == "LudoGame") {
			SceneManager.requested = null;
			return Build ();
		}
		return this;
	}

	static float Number (string word) {
		return float.Parse (word, CultureInfo.InvariantCulture);
	}

	/* What the screen shows */
	public string Describe () {
		LudoGameManager GM = LudoGameManager.Instance;
		StringBuilder screen = new StringBuilder ();
		if (grid != null) {
			screen.Append ("on show:");
			foreach (GameObject panel in panels) {
				if (panel.active) {
					screen.Append (" " + panel.name);
				}
			}
			foreach (Text text in texts) {
				if (text.text != string.Empty) {
					screen.Append ("\n" + text.name + ": " + text.text);
				}
			}
			for (int seat = 0; seat < 4; seat++) {
				if (GM.newPawn[seat, 0] != null) {
					screen.Append ("\nseat " + (seat + 1) + " " + GM.player[seat, 1] + " (" + GM.player[seat, 0] + "):");
					for (int pawn = 0; pawn < 4; pawn++) {
						screen.Append (" box " + GM.boxNumber[seat, pawn] + " at " + Point (GM.newPawn[seat, pawn].transform.position) + ";");
					}
				}
			}
			screen.Append ("\narrows to touch:");
			for (int pawn = 0; pawn < 4; pawn++) {
				if (GM.invArrows[pawn] != null) {
					screen.Append (" " + Point (GM.invArrows[pawn].transform.position) + ";");
				}
			}
		}
		if (sound != null) {
			screen.Append ("\nmusic: " + (sound.musicSource.isPlaying ? "playing" : "stopped"));
			if (sound.efxSource.isPlaying) {
				// The effect is over before the next command
				screen.Append ("\neffect heard: " + sound.efxSource.clip.name);
				sound.efxSource.Stop ();
			}
		}
		foreach (Ad ad in Ad.onScreen) {
			BannerView banner = ad as BannerView;
			screen.Append ("\nad on show: " + ad.GetType ().Name + " " + banner.size.width + "x" + banner.size.height + " at " + banner.position);
		}
		if (InterstitialAd.lastShown != null) {
			screen.Append ("\ninterstitial shown and closed");
			InterstitialAd.lastShown = null;
		}
		if (PlayGamesPlatform.Instance.screen != null) {
			// The player closes the service's screen again
			screen.Append ("\nservice screen: " + PlayGamesPlatform.Instance.screen);
			PlayGamesPlatform.Instance.screen = null;
		}
		if (SceneManager.requested != null) {
			screen.Append ("\nscene asked for: " + SceneManager.requested);
		}
		if (Application.hasQuit) {
			screen.Append ("\nthe game quit");
		}
		return screen.ToString ();
	}

	static string Point (Vector3 point) {
		return string.Format (CultureInfo.InvariantCulture, "{0:0.##} {1:0.##}", point.x, point.z);
	}
}
