/*
 * Builds a square tile board and runs a race game on it with up to four seats, each human ("H"),
 * robot ("R") or empty. Start lays out tiles, textures, walls, the dice, each seat's path and its
 * pawns, then gives the first turn to the first occupied seat. Each turn goes from initiateMove to
 * throwDice, getDiceCount and movePawnWait. Robots then pick a pawn through whichPawnToMove and
 * move it with moveTouchedPawn; humans get arrows from releasePawns and createArrows and touch
 * one, which Update sends to userTouchMove. Every move ends in setTurns, which grants a pending
 * free throw or moves to the next seat and calls initiateMove again. Most game state sits in
 * LudoGameManager (GM), which these coroutines read and write between yields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames.BasicApi;
using GooglePlayGames;

public class Grid : MonoBehaviour {

	/// <summary>
	/// Awake sets this to the Grid that woke, and each later Awake overwrites it.
	/// </summary>
	public static Grid Instance;

	public GameObject tilePrefab;
	public GameObject sideWallPrefab;
	public GameObject upperWallPrefab;
	public GameObject lowerWallPrefab;

	public GameObject redPawnPrefab;
	public GameObject greenPawnPrefab;
	public GameObject blackPawnPrefab;
	public GameObject bluePawnPrefab;

	/// <summary>
	/// One prefab per pawn index 0 to 3. createArrows and releasePawns instantiate element i above
	/// pawn i and keep the clone in GM.greenArrows[i], so the array order must match the pawn
	/// order.
	/// </summary>
	public GameObject[] greenArrowPrefab = new GameObject[4];
	/// <summary>
	/// Touch targets for pawns 0 to 3. Update spots a hit by the name Unity gives a clone (prefab
	/// name plus "(Clone)"), so these prefabs must be named InvArrow, InvArrow2, InvArrow3 and
	/// InvArrow4 in this order.
	/// </summary>
	public GameObject[] invArrowPrefab = new GameObject[4];

	/// <summary>
	/// Template for every dice: both the one placed on the centre tile at start and each thrown one
	/// are cloned from it.
	/// </summary>
	public GameObject orignalDice;
	/// <summary>
	/// Last face value read back from Dice in getDiceCount, then copied into GM.diceScore.
	/// </summary>
	public int diceCount;
	public Camera dicePlayCam;
	public bool isDiceThrowable;
	public Transform diceCarrom;

	/// <summary>
	/// The one live dice object. throwDice destroys it, enableTheDice makes a new one for each
	/// throw, and getDiceCount polls its Rigidbody until it rests.
	/// </summary>
	private GameObject diceClone;
	
	/// <summary>
	/// Spacing and row width are read only by CreateTiles. A new row, one spacing further along z,
	/// starts every tilesPerRow tiles.
	/// </summary>
	public float distanceBetweenTiles = 1f;
	public int tilesPerRow = 4;
	
	/// <summary>
	/// Scratch target used by rearrangePawns for a pawn's offset spot on a shared square. It is set
	/// back to zero after each pawn.
	/// </summary>
	private Vector3 tempPos = new Vector3(0, 0, 0);

	public enum MoveType{
		Time,
		Speed
	}

	/// <summary>
	/// How many home pawns the last releasePawns call released (robot) or marked with arrows
	/// (human). Both movePawnWait and userTouchMove write it.
	/// </summary>
	private int pawnsReleased;

	private float initXpose;
	/// <summary>
	/// Launch point of the dice. addForce uses it for both the spin and the push.
	/// </summary>
	private Vector3 initPos;
	private Vector3 newPos;
	private Vector3 objectPos;
	/// <summary>
	/// Set back to zero each time enableTheDice spawns a new dice.
	/// </summary>
	internal float diceThrowInit;

	/* Arrows creation */
	public GameObject throwDiceButtonInv;
	public GameObject throwDiceButton;
	public GameObject throwDiceButtonRobot;
	public Text diceResult;
	public Text gameResult;
	public Text freeMoveMsg;
	public Text throwDiceName;
	public Text throwDiceNameRobot;

	public GameObject pauseMenuPanel;
	public GameObject quitConfirmationPanel;
	public GameObject ResetConfirmationPanel;
	public GameObject goToMenuConfirmationPanel;
	public GameObject changePlayerConfirmationPanel;
	public GameObject notConnectedLBPanel;
	public GameObject notConnectedACPanel;
	public GameObject notConnectedLBPanelRetry;
	public GameObject notConnectedACPanelRetry;

	public GameObject gameOverPanel;
	public Button playButton;

	public AudioClip buttonSound;
	public AudioClip confirmationSound;
	public AudioClip initiateMoveSound;
	public AudioClip gameOverSound;
	public AudioClip createArrowSound;
	public AudioClip movePawnSound;

	public GameObject audioButton;
	public Text audioText;
	public GameObject soundButton;
	public Text soundText;
	public GameObject connectButton;
	public Text connect;

	public GameObject settingsPanel;
	public GameObject howToPlayPanel;
	public GameObject titlePanel;

	private LudoGameManager GM;

	/// <summary>
	/// Static, so every Grid shares it. CreateTiles allocates it again with GM.numberOfTiles
	/// entries. Texture, dice and path code index into it by fixed tile numbers up to 48.
	/// </summary>
	static GameObject[] tilesAll;

	/// <summary>
	/// Runs before Start, so the panels are hidden and the handler subscribed before CreateTiles
	/// starts the first turn. LudoGameManager.Instance must already exist here, or the subscription
	/// line throws a NullReferenceException.
	/// </summary>
	void Awake() {
		GM = LudoGameManager.Instance;
		GM.OnStateChange += HandleOnStateChange;

		Instance = this;
		
		pauseMenuPanel.SetActive (false);
		quitConfirmationPanel.SetActive (false);
		ResetConfirmationPanel.SetActive (false);
		changePlayerConfirmationPanel.SetActive (false);
		goToMenuConfirmationPanel.SetActive (false);
		gameOverPanel.SetActive (false);
		settingsPanel.SetActive (false);
		howToPlayPanel.SetActive (false);
		titlePanel.SetActive (false);
		throwDiceButtonRobot.SetActive (false);
		throwDiceButton.SetActive (false);
		throwDiceButtonInv.SetActive (false);
		notConnectedLBPanel.SetActive (false);
		notConnectedACPanel.SetActive (false);
		notConnectedLBPanelRetry.SetActive (false);
		notConnectedACPanelRetry.SetActive (false);
	}

	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;	// Disabling the device to go into idle mode
		
		//Check if the user is connected, get the leaderboard scores
		if (PlayGamesPlatform.Instance.localUser.authenticated) { 
			GM.getLeaderboardScore();
		} 
		// The first interstitial is requested up front. gameOver, movePawn and moveTouchedPawn
		// show it only when IsLoaded is true, and each requests the next one straight after
		// showing it.
		GM.RequestInterstitial ();

		// CreateTiles builds the whole board and ends by starting the first turn, so Start needs
		// no further step to begin play.
		CreateTiles ();
	}

	void Update () {

		// One Escape press closes only one popup, tested in this fixed order. With none open, the
		// game pauses and the quit confirmation shows, which quitNo later resumes.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			/* Priority for status of the popup */
			if (titlePanel.active) {
				// Closing the title panel hides the settings panel in the same press.
				titlePanel.SetActive (false);
				settingsPanel.SetActive (false);
			} else if (settingsPanel.active) {
				settingsPanel.SetActive (false);
			} else if (howToPlayPanel.active) {
				howToPlayPanel.SetActive (false);
			} else if (pauseMenuPanel.active) {
				pauseMenuPanel.SetActive (false);
				// Closing the pause menu with Escape also resumes, just as resumeGame does.
				GM.SetGameState (GameState.Resume);
			} else if (notConnectedLBPanel.active) {
				notConnectedLBPanel.SetActive (false);
			} else if (notConnectedACPanel.active) {
				notConnectedACPanel.SetActive (false);
			} else {
				GM.SetGameState (GameState.Pause);  // pause the game
				SoundManager.instance.RandomizeSfx (buttonSound);
				quitConfirmationPanel.SetActive (true);
			}
		}

		/* raycasting to touch specific pawns and calling the coroutine on the touched pawn */
		Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
		// The ray starts at Input.mousePosition, but the test is gated on Input.touchCount, so a
		// hit counts only while a finger is down. Each clone name maps to a pawn index from 0 to
		// 3.
		RaycastHit hit;
		if (Input.touchCount > 0 && Physics.Raycast (ray, out hit)) {
				// This check runs every frame the touch lasts. userTouchMove destroys the arrows,
				// and once Destroy takes effect at the end of the frame, later frames no longer
				// hit them.
				if (hit.transform.name == "InvArrow(Clone)") {
					StartCoroutine (userTouchMove (0));
				} else if (hit.transform.name == "InvArrow2(Clone)") {
					StartCoroutine (userTouchMove (1));
				} else if (hit.transform.name == "InvArrow3(Clone)") {
					StartCoroutine (userTouchMove (2));
				} else if (hit.transform.name == "InvArrow4(Clone)") {
					StartCoroutine (userTouchMove (3));
				}
		}
	}

	/**************
	GPGS API CALLBACK AND RELATED FUNCTIONS
	**************/
	public void SignInCallback (bool success) {
		// Stores the result in GM.googleLogin as 1 or 0 and saves it under "googleLogin" in
		// PlayerPrefs. The green and red player sprites double as connected and disconnected
		// markers on the connect button.
		Sprite GreenSprite = Resources.Load<Sprite>("greenplayer");
		Sprite RedSprite = Resources.Load<Sprite>("redplayer");
		
		if (success) {
			GM.googleLogin = 1;
			PlayerPrefs.SetInt ("googleLogin", GM.googleLogin);
			connect.text = "Connected";
			connectButton.GetComponent<Image>().sprite = GreenSprite;
			GM.getLeaderboardScore();
		} else {
			GM.googleLogin = 0;
			PlayerPrefs.SetInt ("googleLogin", GM.googleLogin);
			connect.text = "Disconnected";
			connectButton.GetComponent<Image>().sprite = RedSprite;
		}
	}

	/// <summary>
	/// Works as a toggle. When not signed in it starts sign-in, and SignInCallback updates the
	/// button later. When signed in it marks the user disconnected, saves 0, and calls SignOut.
	/// </summary>
	public void SignIn() {
		// when user clicks on the connect button, display the consent to the user relating to the result to be achieved
		SoundManager.instance.RandomizeSfx (buttonSound);
		if (!PlayGamesPlatform.Instance.localUser.authenticated) {
			// Sign In the user to get access to the users google profile, achievements and leaderboards
			PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);
		} else {
			// Sign out if the user is already connected
			Sprite RedSprite = Resources.Load<Sprite>("redplayer");
			GM.googleLogin = 0;
			PlayerPrefs.SetInt ("googleLogin", GM.googleLogin);
			connect.text = "Disconnected";
			connectButton.GetComponent<Image>().sprite = RedSprite;
			PlayGamesPlatform.Instance.SignOut();
		}
	}

	/// <summary>
	/// On success the achievements list opens at once. On failure the retry version of the notice
	/// opens, not the first one.
	/// </summary>
	public void SignInCallbackAchievements (bool success) {

		if (success) {
			GM.googleLogin = 1;
			showAchievements();
			GM.getLeaderboardScore();
		} else {
			notConnectedACPanelRetry.SetActive(true);
		}
	}

	/// <summary>
	/// Closes whichever achievements notice is open. If the user is not signed in, it signs in
	/// first, so that SignInCallbackAchievements can open the list.
	/// </summary>
	public void SignInAchievements() {
		// when user clicks on the achievements button, display the consent to the user relating to the result to be achieved
		SoundManager.instance.RandomizeSfx (buttonSound);

		if (notConnectedACPanel.active) {
			notConnectedACPanel.SetActive (false);
		} else if (notConnectedACPanelRetry.active) {
			notConnectedACPanelRetry.SetActive (false);
		}

		if (!PlayGamesPlatform.Instance.localUser.authenticated) {
			// Sign In the user to get access to the users google profile, achievements and leaderboards
			PlayGamesPlatform.Instance.Authenticate(SignInCallbackAchievements, false);
		} else {
			showAchievements();
			GM.getLeaderboardScore();
		}
	}

	/// <summary>
	/// Mirror of SignInCallbackAchievements for the leaderboard: on success the board opens, on
	/// failure the leaderboard retry notice shows.
	/// </summary>
	public void SignInCallbackLeaderBoard (bool success) {

		if (success) {
			GM.googleLogin = 1;
			showLeaderboard();
			GM.getLeaderboardScore();
		} else {
			notConnectedLBPanelRetry.SetActive(true);
		}
	}

	/// <summary>
	/// Same flow as SignInAchievements, but uses the leaderboard notices and callback.
	/// </summary>
	public void SignInLeaderBoard() {
		// when user clicks on the leaderboards button, display the consent to the user relating to the result to be achieved
		SoundManager.instance.RandomizeSfx (buttonSound);

		if (notConnectedLBPanel.active) {
			notConnectedLBPanel.SetActive (false);
		} else if (notConnectedLBPanelRetry.active) {
			notConnectedLBPanelRetry.SetActive (false);
		}

		if (!PlayGamesPlatform.Instance.localUser.authenticated) {
			// Sign In the user to get access to the users google profile, achievements and leaderboards
			PlayGamesPlatform.Instance.Authenticate(SignInCallbackLeaderBoard, false);
		} else {
			showLeaderboard();
			GM.getLeaderboardScore();
		}
	}

	public void showAchievements() {
		/* check if the player is signed in, then call the ShowAchievements method of the game manager. Else, display the not connect panel window based on user flow */
		if (notConnectedACPanel.active) {
			notConnectedACPanel.SetActive (false);
		} else if (notConnectedACPanelRetry.active) {
			notConnectedACPanelRetry.SetActive (false);
		}
		// The leaderboard notices are cleared too, so going from one notice straight to the
		// achievements list leaves no notice of either kind open.
		if (notConnectedLBPanel.active) {
			notConnectedLBPanel.SetActive (false);
		} else if (notConnectedLBPanelRetry.active) {
			notConnectedLBPanelRetry.SetActive (false);
		}

		if (PlayGamesPlatform.Instance.localUser.authenticated) {
			GM.ShowAchievements();
		} else {
			notConnectedAC();
		}
	}

	/// <summary>
	/// Mirror of showAchievements: it clears both kinds of notice, then opens the leaderboard or
	/// the not-connected leaderboard notice depending on sign-in state right now.
	/// </summary>
	public void showLeaderboard() {
		if (notConnectedACPanel.active) {
			notConnectedACPanel.SetActive (false);
		} else if (notConnectedACPanelRetry.active) {
			notConnectedACPanelRetry.SetActive (false);
		}
		if (notConnectedLBPanel.active) {
			notConnectedLBPanel.SetActive (false);
		} else if (notConnectedLBPanelRetry.active) {
			notConnectedLBPanelRetry.SetActive (false);
		}

		if (PlayGamesPlatform.Instance.localUser.authenticated) {
			GM.ShowLeaderboards();
		} else {
			notConnectedLB();
		}
	}

	public void notConnectedLB() {
		notConnectedLBPanel.SetActive (true);
	}

	public void notConnectedAC() {
		notConnectedACPanel.SetActive (true);
	}

	/// <summary>
	/// Closes the notice first and leaves the sign-in itself to GM.SignIn, not to this class's
	/// SignIn.
	/// </summary>
	public void connectLB() {
		closeNotConnectedLBPanel();
		GM.SignIn();
	}

	public void connectAC() {
		closeNotConnectedACPanel();
		GM.SignIn();
	}

	public void closeNotConnectedACPanel() {
		/* close the panel based on the status of the panel */
		if (notConnectedACPanel.active) {
			notConnectedACPanel.SetActive (false);
		} else if (notConnectedACPanelRetry.active) {
			notConnectedACPanelRetry.SetActive (false);
		}
	}

	public void closeNotConnectedLBPanel() {
		/* close the panel based on the status of the panel */
		if (notConnectedLBPanel.active) {
			notConnectedLBPanel.SetActive (false);
		} else if (notConnectedLBPanelRetry.active) {
			notConnectedLBPanelRetry.SetActive (false);
		}
	}
	/* This function is used to close the title panel */
	public void closeTitlePanel() {
		SoundManager.instance.RandomizeSfx(buttonSound); //play button sound
		titlePanel.SetActive (false);
		settingsPanel.SetActive (false);
	}
	
	/* This function is used to display the title panel */
	public void displayTitlePanel() {
		SoundManager.instance.RandomizeSfx(buttonSound); //play button sound
		titlePanel.SetActive (true);
	}
	
	/* This function is used to display settings panel as well as set the status for game music, sounds and connection to the leader board */
	public void displaySoundMenu() {
		Sprite GreenSprite = Resources.Load<Sprite>("greenplayer");
		Sprite RedSprite = Resources.Load<Sprite>("redplayer");
		SoundManager.instance.RandomizeSfx(buttonSound);
		
		// Values of GM.gameMusic or GM.gameSounds other than 0 and 1 leave that label and sprite
		// as they were.
		if (GM.gameMusic == 0) {
			audioText.text = "OFF";	
			audioButton.GetComponent<Image>().sprite = RedSprite;
		} else if (GM.gameMusic == 1) {
			audioText.text = "ON";
			audioButton.GetComponent<Image>().sprite = GreenSprite;
		}
		
		if (GM.gameSounds == 1) {
			soundText.text = "ON";
			soundButton.GetComponent<Image>().sprite = GreenSprite;
		} else if (GM.gameSounds == 0) {
			soundText.text = "OFF";
			soundButton.GetComponent<Image>().sprite = RedSprite;
		}
		
		// Connection state comes from the Play Games user at this moment, not from the saved
		// googleLogin value.
		if (!PlayGamesPlatform.Instance.localUser.authenticated) {
			connect.text = "Disconnected";
			connectButton.GetComponent<Image>().sprite = RedSprite;
		} else if (PlayGamesPlatform.Instance.localUser.authenticated) {
			connect.text = "Connected";
			connectButton.GetComponent<Image>().sprite = GreenSprite;
		}
		
		settingsPanel.SetActive (true);
	}

	/* This function is used to close the settings panel */
	public void closeSoundMenu() {
		settingsPanel.SetActive (false);
	}
	
	/* This function is used to set the status for the game music */
	public void toggleAudio() {
		// This method flips nothing itself. The label and the saved "Music" key follow
		// GM.gameMusic as SoundManager.ToggleAudio left it.
		SoundManager.instance.ToggleAudio();
		SoundManager.instance.RandomizeSfx (buttonSound);
		Sprite GreenSprite = Resources.Load<Sprite>("greenplayer");
		Sprite RedSprite = Resources.Load<Sprite>("redplayer");
		
		if (GM.gameMusic == 0) {
			audioText.text = "OFF";	
			audioButton.GetComponent<Image>().sprite = RedSprite;
			PlayerPrefs.SetInt ("Music", 0);
		} else if (GM.gameMusic == 1) {
			audioText.text = "ON";
			audioButton.GetComponent<Image>().sprite = GreenSprite;
			PlayerPrefs.SetInt ("Music", 1);
		}
	}
	
	/* This function is used to set the status for the game sounds */
	public void toggleSounds() {
		Sprite GreenSprite = Resources.Load<Sprite>("greenplayer");
		Sprite RedSprite = Resources.Load<Sprite>("redplayer");
		
		// Unlike toggleAudio, the flip of GM.gameSounds happens here and the new value is saved
		// under "Sounds". The click sound plays after the flip.
		if (GM.gameSounds == 1) {
			GM.gameSounds = 0;
			soundText.text = "OFF";	
			soundButton.GetComponent<Image>().sprite = RedSprite;
			PlayerPrefs.SetInt ("Sounds", 0);
		} else if (GM.gameSounds == 0) {
			GM.gameSounds = 1;
			soundText.text = "ON";	
			soundButton.GetComponent<Image>().sprite = GreenSprite;
			PlayerPrefs.SetInt ("Sounds", 1);
		}
		
		SoundManager.instance.RandomizeSfx (buttonSound);
	}

	/* Creating the board and all the essential components of the board game*/
	void CreateTiles () {
		// resetGlobalVariables must run first, because it sets GM.numberOfTiles to 49, which sizes
		// tilesAll just below.
		resetGlobalVariables ();
		int numberOfTiles = GM.numberOfTiles;
		tilesAll = new GameObject[numberOfTiles];
		
		float x = 0;
		float z = 0f;
		// Tile 0 already triggers a row break, so every row starts at x = 0 and the first row sits
		// one spacing along z. With spacing 1 and 7 per row: tile 0 is at (0, 1), tile 6 at (6, 1)
		// and tile 7 at (0, 2).
		for (int tilesCreated = 0; tilesCreated < numberOfTiles; tilesCreated++) {
			x += distanceBetweenTiles;
			
			if (tilesCreated % tilesPerRow == 0) {
				z += distanceBetweenTiles; 
				x = 0f;
			}
			
			//instantiate a tile in a specific x and z positions
			GameObject tmp = Instantiate(
				tilePrefab, 
				new Vector3(transform.position.x + x, transform.position.y, transform.position.z + z), 
				transform.rotation);
			tilesAll[tilesCreated] = tmp;
		}

		// These steps depend on their order. Textures and the dice need tilesAll. setPlayerPath
		// must fill GM.playerPath before arrangePawns reads the start squares. adjustPawnPos fills
		// the offsets rearrangePawns uses. setDiceTurn sets GM.nextPlayer, which initiateMove
		// reads.
		addTexture();
		generateDice();
		createOuterWalls();
		checkPlayerNames();
		GM.resetPawnInBox();
		setPlayerPath();
		GM.resetHitFlag();
		adjustPawnPos();
		arrangePawns();
		setDiceTurn();
		initiateMove();
	} 

	/// <summary>
	/// Subscribed to GM.OnStateChange in Awake. It takes no action when the state changes.
	/// </summary>
	public void HandleOnStateChange() {
	}
	
	/* Resetting the global variables to start a new game*/
	void resetGlobalVariables() {
		// Sets turn, dice and free-turn counters back to zero for a new game. Pawn boxes and hit
		// flags are reset by other calls in CreateTiles.
		GM.numberOfTiles = 49;
		
		GM.nextPlayer = 0;
		GM.lastPlayer = 0;
		GM.diceScore = 0;
		GM.diceScoreTemp = 0;
		GM.arrowed = 0;
		GM.gotPawn = 0;
		
		GM.rotationsPerMinute = 10f;
		// GM.step is the distance covered per pass of every MoveTowards loop in this class, and it
		// scales with the frame time at this moment. For example, deltaTime 0.02 gives 0.00002, so
		// one unit of travel takes about 50,000 passes. It must stay above zero, or those loops
		// never finish.
		GM.step = 0.001f * Time.deltaTime;
		GM.rotateSpeed = 10f;
		GM.freeTurn = 0;
		GM.freeDiceTurn = 0;
	}
	
	/// <summary>
	/// Writing through Renderer.material gives each tile its own material instance, so a texture
	/// set here changes only that tile. Tiles 10, 26, 38 and 22 get the coloured designs;
	/// setPlayerPath uses them as box 1 for seats 0 to 3. Centre tile 24 is box 25 for every seat.
	/// </summary>
	void addTexture () {
		Texture2D WayBetweenTrackRight = Resources.Load ("bcg_rightborder") as Texture2D;
		Texture2D WayBetweenTrackLeft = Resources.Load ("bcg_leftborder") as Texture2D;
		Texture2D WayBetweenTrackTop = Resources.Load ("bcg_topborder") as Texture2D;
		Texture2D WayBetweenTrackBottom = Resources.Load ("bcg_bottomborder") as Texture2D;

		Texture2D WoodenBaseSmall = Resources.Load ("woodbase_small") as Texture2D;
		Texture2D BlueArrow = Resources.Load ("bluearrow") as Texture2D;
		Texture2D BrownArrow = Resources.Load ("brownarrow") as Texture2D;
		Texture2D RedArrow = Resources.Load ("redarrow") as Texture2D;
		Texture2D GreenArrow = Resources.Load ("greenarrow") as Texture2D;

		// The Forward and Reverse arrows ----Start
		Texture2D RedLeftTurn = Resources.Load ("redleftturn") as Texture2D;
		Texture2D RedRightTurn = Resources.Load ("redrightturn") as Texture2D;
		Texture2D GreenLeftTurn = Resources.Load ("greenleftturn") as Texture2D;
		Texture2D GreenRightTurn = Resources.Load ("greenrightturn") as Texture2D;
		Texture2D BlueLeftTurn = Resources.Load ("blueleftturn") as Texture2D;
		Texture2D BlueRightTurn = Resources.Load ("bluerightturn") as Texture2D;
		Texture2D BrownLeftTurn = Resources.Load ("brownleftturn") as Texture2D;
		Texture2D BrownRightTurn = Resources.Load ("brownrightturn") as Texture2D;

		// Each seat's pair of turn tiles sits on its box 16, the last outer square before it turns
		// inward, and on its box 24, the last square before the centre. Red uses tiles 9 and 17
		// (seat 0), brown 19 and 25 (seat 1), green 39 and 31 (seat 2), and blue 29 and 23 (seat
		// 3).
		tilesAll[9].GetComponent<Renderer>().material.mainTexture = RedLeftTurn;
		tilesAll[17].GetComponent<Renderer>().material.mainTexture = RedRightTurn;
		tilesAll[39].GetComponent<Renderer>().material.mainTexture = GreenLeftTurn;
		tilesAll[31].GetComponent<Renderer>().material.mainTexture = GreenRightTurn;
		tilesAll[23].GetComponent<Renderer>().material.mainTexture = BlueRightTurn;
		tilesAll[29].GetComponent<Renderer>().material.mainTexture = BlueLeftTurn;
		tilesAll[19].GetComponent<Renderer>().material.mainTexture = BrownLeftTurn;
		tilesAll[25].GetComponent<Renderer>().material.mainTexture = BrownRightTurn;

		/* The beginning symbol for the arrows */
		Texture2D greenDesign = Resources.Load ("greendesign") as Texture2D;
		tilesAll[38].GetComponent<Renderer>().material.mainTexture = greenDesign;

		Texture2D redDesign = Resources.Load ("reddesign") as Texture2D;
		tilesAll[10].GetComponent<Renderer>().material.mainTexture = redDesign;

		Texture2D brownDesign = Resources.Load ("browndesign") as Texture2D;
		tilesAll[26].GetComponent<Renderer>().material.mainTexture = brownDesign;

		/* Setting green arrows except the last green arrow */
		tilesAll[38].GetComponent<Renderer>().material.mainTexture = greenDesign;

		Texture2D blueDesign = Resources.Load ("bluedesign") as Texture2D;
		tilesAll[22].GetComponent<Renderer>().material.mainTexture = blueDesign;

		/* Setting token design  */
		Texture2D tokenSide = Resources.Load ("center_2") as Texture2D;
		// Centre tile 24 is where the dice first sits and where throws are aimed, and it is every
		// seat's box 25.
		tilesAll[24].GetComponent<Renderer>().material.mainTexture = tokenSide;

		// The Forward and Reverse arrows ----End
		Texture2D WoodTrack = Resources.Load ("woodbase_small") as Texture2D;

		/* Setting the rest of the path in the board */

		// Below the board
		tilesAll[0].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackBottom;
		tilesAll[1].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackBottom;
		tilesAll[2].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackBottom;
		tilesAll[4].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackBottom;
		tilesAll[5].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackBottom;
		tilesAll[6].GetComponent<Renderer>().material.mainTexture = WoodenBaseSmall;

		// Left Side of the board
		tilesAll[3].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackBottom;
		tilesAll[13].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackRight;
		tilesAll[20].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackRight;
		tilesAll[27].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackRight;
		tilesAll[34].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackRight;
		tilesAll[41].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackRight;
		tilesAll[48].GetComponent<Renderer>().material.mainTexture = WoodenBaseSmall;

		// Top of the board
		tilesAll[47].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackTop;
		tilesAll[46].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackTop;
		tilesAll[45].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackTop;
		tilesAll[44].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackTop;
		tilesAll[43].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackTop;
		tilesAll[42].GetComponent<Renderer>().material.mainTexture = WoodenBaseSmall;

		// Right Side of the board
		tilesAll[35].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackLeft;
		tilesAll[28].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackLeft;
		tilesAll[21].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackLeft;
		tilesAll[14].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackLeft;
		tilesAll[7].GetComponent<Renderer>().material.mainTexture = WayBetweenTrackLeft;
		// Tile 0 was given the bottom strip above; this later assignment is the one that stays.
		tilesAll[0].GetComponent<Renderer>().material.mainTexture = WoodenBaseSmall;
	}
	
	/// <summary>
	/// Places the first dice 0.25 above centre tile 24 before any throw. throwDice destroys it when
	/// the first throw starts.
	/// </summary>
	void generateDice () {
		diceClone = Instantiate (
			orignalDice, 
			new Vector3(tilesAll[24].transform.position.x, 
						tilesAll[24].transform.position.y + 0.25f, 
						tilesAll[24].transform.position.z),
			transform.rotation);
	}
	
	/// <summary>
	/// Wall positions are fixed offsets from the grid's own transform, not derived from tile
	/// spacing or row width, so changing distanceBetweenTiles or tilesPerRow does not move them.
	/// </summary>
	void createOuterWalls () {
		GameObject WestWall = Instantiate (
			sideWallPrefab, 
			new Vector3(transform.position.x - 1, transform.position.y + 1f, transform.position.z + 7.5f),
			transform.rotation);

		GameObject EastWall = Instantiate (
			sideWallPrefab, 
			new Vector3(transform.position.x + 13f, transform.position.y + 1f, transform.position.z + 7.5f),
			transform.rotation);

		GameObject NorthWall = Instantiate (
			upperWallPrefab, 
			new Vector3(transform.position.x + 6f, transform.position.y + 1f, transform.position.z + 15f),
			transform.rotation);

		GameObject SouthWall = Instantiate (
			lowerWallPrefab, 
			new Vector3(transform.position.x + 6f, transform.position.y + 1f, transform.position.z + 1f),
			transform.rotation);
	}
	
	/// <summary>
	/// resetPawnLocations first puts every pawn position on its seat's box 0 square, and
	/// correctPawnPosition then spreads each seat's four pawns apart before they are created.
	/// </summary>
	void arrangePawns () {
		resetPawnLocations();
		/* 0 - Red
		 * 1 - Green
		 * 2 - Black (For 3 players)
		 * 3 - Blue (For 4 players)
		 */
		int player;

		// Only seats marked "H" or "R" in column 0 get pawns. Empty seats keep whatever GM.newPawn
		// already holds, and most loops in this class skip null entries.
		if(GM.player[0, 0] == "H" || GM.player[0, 0] == "R" ) { // For Red Players
			player = 0;
			for(int pawn = 0; pawn < 4; pawn++) {
				correctPawnPosition(player, pawn);
				GM.newPawn[player, pawn] = Instantiate(redPawnPrefab, GM.pawnPos[player, pawn], transform.rotation);
			}
		}

		if(GM.player[1, 0] == "H" || GM.player[1, 0] == "R" ) { // For Green Players
			player = 1;
			for(int pawn = 0; pawn < 4; pawn++) {
				correctPawnPosition(player, pawn);
				GM.newPawn[player, pawn] = Instantiate(greenPawnPrefab, GM.pawnPos[player, pawn], transform.rotation);
			}
		}

		if(GM.player[2, 0] == "H" || GM.player[2, 0] == "R" ) { // For Black Players
			player = 2;
			for(int pawn = 0; pawn < 4; pawn++) {
				correctPawnPosition(player, pawn);
				GM.newPawn[player, pawn] = Instantiate(blackPawnPrefab, GM.pawnPos[player, pawn], transform.rotation);
			}
		}

		if(GM.player[3, 0] == "H" || GM.player[3, 0] == "R" ) { // For Blue Players
			player = 3;
			for(int pawn = 0; pawn < 4; pawn++) {
				correctPawnPosition(player, pawn);
				GM.newPawn[player, pawn] = Instantiate(bluePawnPrefab, GM.pawnPos[player, pawn], transform.rotation);
			}
		}
	}

	/// <summary>
	/// Swaps the placeholder text or an empty name in column 1 for a seat label. For example, seat
	/// 2 becomes "Player 3".
	/// </summary>
	void checkPlayerNames()
	{
		for(int player = 0; player < 4; player++)
		{
			if(GM.player[player, 1] == "Enter Your Name" || GM.player[player, 1] == string.Empty)
			{
				GM.player[player, 1] = "Player " + (player + 1);
			}
		}
	}

	/* function to correct the position of the pawn to be added on top of the tile */
	void correctPawnPosition(int player, int pawn) {
		// Adds to pawnPos instead of setting it, so it relies on resetPawnLocations having just
		// put pawnPos back on the start square. With d = GM.distanceBnPawns, pawns 0 to 3 go to
		// (-d, +d), (+d, -d), (-d, -d) and (+d, +d) in x and z, one per corner.
		if(pawn == 0) {
			Vector3 tempAdd = new Vector3(-1 * GM.distanceBnPawns, 0, 1 * GM.distanceBnPawns);
			GM.pawnPos[player, 0] += tempAdd;
		} else if(pawn == 1) {
			Vector3 tempAdd = new Vector3(1 * GM.distanceBnPawns, 0, -1 * GM.distanceBnPawns);
			GM.pawnPos[player, 1] += tempAdd;
		} else if(pawn == 2) {
			Vector3 tempAdd = new Vector3(-1 * GM.distanceBnPawns, 0, -1 * GM.distanceBnPawns);
			GM.pawnPos[player, 2] += tempAdd;
		} else if(pawn == 3) {
			Vector3 tempAdd = new Vector3(1 * GM.distanceBnPawns, 0, 1 * GM.distanceBnPawns);
			GM.pawnPos[player, 3] += tempAdd;
		}
	} 

	/// <summary>
	/// Resets all 16 slots, whether the seat is occupied or not, to box 0 and to their seat's start
	/// square. All four branches do the same thing.
	/// </summary>
	void resetPawnLocations() {
		for(int player = 0; player < 4; player++) {
			for(int pawn = 0; pawn < 4; pawn++) {
				if(player == 0) {
					GM.pawnPos[player, pawn] = GM.playerPath[player, 0];
					GM.boxNumber[player, pawn] = 0;
				} else if(player == 1) {
					GM.pawnPos[player, pawn] = GM.playerPath[player, 0];
					GM.boxNumber[player, pawn] = 0;
				} else if(player == 2) {
					GM.pawnPos[player, pawn] = GM.playerPath[player, 0];
					GM.boxNumber[player, pawn] = 0;
				} else if(player == 3) {
					GM.pawnPos[player, pawn] = GM.playerPath[player, 0];
					GM.boxNumber[player, pawn] = 0;
				}

			}
		}
	}

	/// <summary>
	/// The first occupied seat, checked in order 0 to 3, gets the first turn. nextPlayer and
	/// lastPlayer both point at it, and column 4 of that seat is set to "Y".
	/// </summary>
	void setDiceTurn() {
		if(GM.player[0, 0] == "H" || GM.player[0, 0] == "R" ) { // For Red Players
			GM.nextPlayer = 0;
			GM.lastPlayer = 0;
			GM.player[0, 4] = "Y";
		} else if(GM.player[1, 0] == "H" || GM.player[1, 0] == "R" ) { // For Green Players
			GM.nextPlayer = 1;
			GM.lastPlayer = 1;
			GM.player[1, 4] = "Y";
		} else if(GM.player[2, 0] == "H" || GM.player[2, 0] == "R" ) { // For Black Players
			GM.nextPlayer = 2;
			GM.lastPlayer = 2;
			GM.player[2, 4] = "Y";
		} else if(GM.player[3, 0] == "H" || GM.player[3, 0] == "R" ) { // For Blue Players
			GM.nextPlayer = 3;
			GM.lastPlayer = 3;
			GM.player[3, 4] = "Y";
		}
	}

	/* Functionality for Pause Menu, Quit Menu and Game Reset */
	public void resumeGame () {
		SoundManager.instance.RandomizeSfx (buttonSound); 
		GM.SetGameState (GameState.Resume);
		pauseMenuPanel.SetActive (false);
	}

	public void pauseGame () {
		SoundManager.instance.RandomizeSfx (buttonSound); 
		GM.SetGameState (GameState.Pause);
		pauseMenuPanel.SetActive (true);
	}

	public void startOver () {
		SoundManager.instance.RandomizeSfx (buttonSound); 
		ResetConfirmationPanel.SetActive (true);
	}
	
	public void gotoMenuConfirmation() {
		SoundManager.instance.RandomizeSfx (confirmationSound); 
		goToMenuConfirmationPanel.SetActive (true);
	}

	public void changePlayerConfirmation() {
		SoundManager.instance.RandomizeSfx (confirmationSound); 
		changePlayerConfirmationPanel.SetActive (true);
	}

	/// <summary>
	/// GM moves to Menu and then to Resume, in that order. The bottom banner is closed if displayAd
	/// says it is showing.
	/// </summary>
	public void goToMenuYes () {
		SoundManager.instance.RandomizeSfx (buttonSound);
		goToMenuConfirmationPanel.SetActive (false);
		
		GM.SetGameState (GameState.Menu);
		GM.SetGameState (GameState.Resume);
		
		if(GM.displayAd == 1){
			GM.HandleOnBottomSmallAdClosed();
		}
	}

	public void goToMenuNo () {
		SoundManager.instance.RandomizeSfx (buttonSound);
		goToMenuConfirmationPanel.SetActive (false);
	}
	
	/// <summary>
	/// Same pattern as goToMenuYes, but with PlayerSetup as the target state.
	/// </summary>
	public void goToPlayerSetupYes () {
		SoundManager.instance.RandomizeSfx (buttonSound);
		changePlayerConfirmationPanel.SetActive (false);
		
		GM.SetGameState (GameState.PlayerSetup);
		GM.SetGameState (GameState.Resume);
		
		if(GM.displayAd == 1){
			GM.HandleOnBottomSmallAdClosed();
		}
	}
	
	public void goToPlayerSetupNo () {
		SoundManager.instance.RandomizeSfx (buttonSound);
		changePlayerConfirmationPanel.SetActive (false);
	}
	
	public void quitConfirmation () {
		SoundManager.instance.RandomizeSfx (confirmationSound);
		quitConfirmationPanel.SetActive (true);
	}

	public void quitNo () {
		SoundManager.instance.RandomizeSfx (buttonSound);
		quitConfirmationPanel.SetActive (false);
		GM.SetGameState (GameState.Resume);
	}
	
	public void quitYes () {
		SoundManager.instance.RandomizeSfx (buttonSound);
		quitConfirmationPanel.SetActive (false);
		GM.SetGameState (GameState.Quit);
	}

	public void startOverNo () {
		SoundManager.instance.RandomizeSfx (buttonSound);
		ResetConfirmationPanel.SetActive (false);
	}
	
	/// <summary>
	/// Hit flags are cleared before GM switches back to LudoGame, and Resume is set last, after the
	/// banner is closed.
	/// </summary>
	public void startOverYes () {
		SoundManager.instance.RandomizeSfx (buttonSound);
		GM.resetHitFlag();
		GM.SetGameState (GameState.LudoGame);
		if(GM.displayAd == 1){
			GM.HandleOnBottomSmallAdClosed();
		}
		GM.SetGameState (GameState.Resume);
	}

	/// <summary>
	/// Called both by the human throw button and by LateCall for robots. It hides the button in
	/// use, clears the shown score, swaps in a new dice 15 units above the grid and launches it at
	/// the centre tile. getDiceCount then waits for the dice to settle.
	/// </summary>
	public void throwDice () {
		/* Throw Dice on user click */
		isDiceThrowable = true;
		if(throwDiceButton.active == true) {
			throwDiceButton.SetActive(false); // disable the throw button
			throwDiceButtonInv.SetActive(false); // disablle the transparent throw button
		} else if (throwDiceButtonRobot.active == true) {
			throwDiceButtonRobot.SetActive(false); // disable the robot throw button
		}

		/* Adding the dice related text blank - To display dice thrown result in this variable */
		diceResult.text = string.Empty;

		if(isDiceThrowable) {
			// Every seat uses the same launch point. If nextPlayer is outside 0 to 3, initPos
			// keeps its previous value.
			if(GM.nextPlayer == 0) {
				initPos = new Vector3(transform.position.x, transform.position.y + 15f, transform.position.z);
			} else if(GM.nextPlayer == 1) {
				initPos = new Vector3(transform.position.x, transform.position.y + 15f, transform.position.z);
			} else if(GM.nextPlayer == 2) {
				initPos = new Vector3(transform.position.x, transform.position.y + 15f, transform.position.z);
			} else if(GM.nextPlayer == 3) {
				initPos = new Vector3(transform.position.x, transform.position.y + 15f, transform.position.z);
			}

			// The throw is aimed at centre tile 24, the same tile the first dice sat on.
			newPos = new Vector3 (tilesAll [24].transform.position.x, 
				tilesAll [24].transform.position.y, 
				tilesAll [24].transform.position.z);
			//Destroy the previous dice before creating a new one
			Destroy(diceClone);
			// enableTheDice must run before addForce, which pushes the Rigidbody of the new
			// diceClone; Destroy of the old one takes effect only at the end of the frame.
			enableTheDice();
			addForce (newPos);
			isDiceThrowable = false;

			// Checking the diceScore post the thrown dice
			StartCoroutine(getDiceCount());
		}
	}

	/// <summary>
	/// Spin comes from the cross product of target and launch points, times 1000, as an impulse.
	/// The target is raised 12 units; tiles sit at the grid's height and initPos is 15 above it, so
	/// the push vector drops 3 in y. A normalised vector times the distance gives back the
	/// difference itself, so the force is (target - launch) × 30 × mass.
	/// </summary>
	void addForce (Vector3 lastPos) {
		/* Creating the dice parameters to control the behavior of the thrown dice */
		diceClone.GetComponent<Rigidbody> ().AddTorque(Vector3.Cross(lastPos, initPos) * 1000f, ForceMode.Impulse);
		// Increase the throw power of the dice by adding a factor
		lastPos.y += 12f;
		diceClone.GetComponent<Rigidbody> ().AddForce ((lastPos - initPos).normalized
			* Vector3.Distance(lastPos, initPos) * 30f * diceClone.GetComponent<Rigidbody>().mass);
	}

	/// <summary>
	/// Spawns the dice at the launch point. Each Euler angle comes from the integer Random.Range(0,
	/// 180), so it lies between 0 and 179 degrees. The four seat branches are alike, and no dice is
	/// made when nextPlayer is outside 0 to 3.
	/// </summary>
	void enableTheDice()
	{
		if(GM.nextPlayer == 0) {
			diceClone = Instantiate (
				orignalDice, 
				new Vector3(transform.position.x, 
				            transform.position.y + 15f, 
				            transform.position.z),
				Quaternion.Euler(Random.Range(0, 180), Random.Range(0, 180), Random.Range(0, 180)));
		}
		else if(GM.nextPlayer == 1) {
			diceClone = Instantiate (
				orignalDice, 
				new Vector3(transform.position.x, 
						    transform.position.y + 15f, 
						    transform.position.z),
				Quaternion.Euler(Random.Range(0, 180), Random.Range(0, 180), Random.Range(0, 180)));
		} 
		else if(GM.nextPlayer == 2) {
			diceClone = Instantiate (
				orignalDice, 
				new Vector3(transform.position.x, 
						    transform.position.y + 15f, 
						    transform.position.z),
				Quaternion.Euler(Random.Range(0, 180), Random.Range(0, 180), Random.Range(0, 180)));
		}
		else if(GM.nextPlayer == 3) {
			diceClone = Instantiate (
				orignalDice, 
				new Vector3(transform.position.x, 
						    transform.position.y + 15f, 
						    transform.position.z),
				Quaternion.Euler(Random.Range(0, 180), Random.Range(0, 180), Random.Range(0, 180)));
		}
		diceThrowInit = 0f;
	}


	/* Function to initiate the move department after generating the predefined scores */	
	void initiateMove() {
		// Starts the turn of GM.nextPlayer. Humans get the throw buttons; robots get the robot
		// button and LateCall, which throws one second later. GM.freeTurn changes only the label
		// text. A seat that is neither "H" nor "R" is handed to setTurns, which calls back here
		// for the next seat, so at least one seat must be occupied or the two calls recurse
		// without end.
		if(GM.player[GM.nextPlayer, 0] == "H") { // Human players
			if(GM.freeTurn == 1) {
				throwDiceName.text = GM.player[GM.nextPlayer, 1] + ", It's your free move";
				setBckgndImage();
				SoundManager.instance.RandomizeSfx (initiateMoveSound);
				throwDiceButton.SetActive(true);
				throwDiceButtonInv.SetActive(true);
			} else {
				throwDiceName.text = GM.player[GM.nextPlayer, 1] + ", Its your turn";
				setBckgndImage();
				SoundManager.instance.RandomizeSfx (initiateMoveSound);
				throwDiceButtonInv.SetActive(true);
				throwDiceButton.SetActive(true);
			}
		} else if(GM.player[GM.nextPlayer, 0] == "R") { // Robot Player
			if(GM.freeTurn == 1) {
				throwDiceNameRobot.text = GM.player[GM.nextPlayer, 1] + "'s free move";
				setBckgndImage();
				throwDiceButtonRobot.SetActive(true);
				/* used to generate the score for the robot */
				StartCoroutine(LateCall());
			} else {
				throwDiceNameRobot.text = GM.player[GM.nextPlayer, 1] + "'s turn";
				setBckgndImage();
				throwDiceButtonRobot.SetActive(true);
				StartCoroutine(LateCall());
			}
		/* No player in this seat, pass the turn on */
		} else {
			setTurns();
		}
	}
	
	void setBckgndImage() {
		Sprite RedSprite = Resources.Load<Sprite>("redplayer");
		Sprite GreenSprite = Resources.Load<Sprite>("greenplayer");
		Sprite BlueSprite = Resources.Load<Sprite>("blueplayer");
		Sprite BrownSprite = Resources.Load<Sprite>("brownplayer");
		
		// The colour name in column 2 picks one sprite for both throw buttons. Any other value
		// leaves the sprites from the previous turn.
		if(GM.player[GM.nextPlayer, 2] == "red") {
			throwDiceButton.GetComponent<Image>().sprite = RedSprite;
			throwDiceButtonRobot.GetComponent<Image>().sprite = RedSprite;
		} else if(GM.player[GM.nextPlayer, 2] == "brown") {
			throwDiceButton.GetComponent<Image>().sprite = BrownSprite;
			throwDiceButtonRobot.GetComponent<Image>().sprite = BrownSprite;
		} else if(GM.player[GM.nextPlayer, 2] == "green") {
			throwDiceButton.GetComponent<Image>().sprite = GreenSprite;
			throwDiceButtonRobot.GetComponent<Image>().sprite = GreenSprite;
		} else if(GM.player[GM.nextPlayer, 2] == "blue") {
			throwDiceButton.GetComponent<Image>().sprite = BlueSprite;
			throwDiceButtonRobot.GetComponent<Image>().sprite = BlueSprite;
		}
	}
	/* This function is used to display the how to play panel */
	public void displayHowToPlay () {
		SoundManager.instance.RandomizeSfx (buttonSound);
		howToPlayPanel.SetActive (true);
	}
	
	/* This function is used to close the how to play panel */
	public void closeHowToPlay () {
		SoundManager.instance.RandomizeSfx (buttonSound); 
		howToPlayPanel.SetActive (false);
	}
	
	/// <summary>
	/// Tries pawns in index order and stops at the first one movePawnToNewbox does not refuse; code
	/// 1 means blocked, and the loop goes on to the next pawn. Humans start at the chosen pawn,
	/// robots at 0. Only blocked pawns are counted, so blockedPawns reaches 4 only when the scan
	/// starts at 0 and all four are blocked; that clears any pending free throws.
	/// </summary>
	void movePlayerPawn (int hPlayerPawn) {
		int moveStatus = 0;
		int pawnsAtHome = 0;
		int blockedPawns = 0;
		int startPawn = 0;
		/* A human player starts with the chosen pawn */
		if(GM.player[GM.nextPlayer, 0] == "H") { 
			startPawn = hPlayerPawn;
		}
		
		for(int i = startPawn; i < 4; i ++) {
			moveStatus = movePawnToNewbox(GM.nextPlayer, i);
			if(moveStatus != 1) {
				/* An opponent pawn was hit, the player earns a free turn */
				if(moveStatus == 2) {
					// Code 2 is a capture. One extra throw is queued for setTurns, and the loop
					// stops.
					GM.freeDiceTurn = GM.freeDiceTurn + 1;
					showFreeDiceTurnMsg();
					break;
				}
				
				/* The pawn reached home */
				if(moveStatus == 4) {
					// Code 4 means the pawn reached box 25. The banner ad is shown once, then the
					// seat's pawns on box 25 are counted; four means game over.
					if (GM.displayAd == 0) {
						GM.displayBottomSmallBanner();
						GM.displayAd = 1;
					}
					for(int pawn = 0; pawn < 4; pawn++) {
						if(GM.boxNumber[GM.nextPlayer, pawn] == 25) {
							pawnsAtHome = pawnsAtHome + 1;
						}
					}
					if(pawnsAtHome == 4) {
						if(GM.displayAd == 1) {
							GM.HandleOnBottomSmallAdClosed();
						}
						// Only the state is set here; setTurns later sees GameOver and runs the
						// gameOver coroutine.
						GM.SetGameState (GameState.GameOver);
					}
					break;
				}
				
				// Code 0 is an ordinary move, which ends the search.
				if(moveStatus == 0) {
					break;
				}
			} else {
				blockedPawns = blockedPawns + 1;
			}
		}

		/* Taking actions when no turn is available for the player */
		if(blockedPawns == 4) {
			GM.freeDiceTurn = 0; 
		} 
	}

	/*************** 	
	 * This function is used to create arrows to allow the user to choose the pawn to move and displays arrows on the pawns to allow the user to decide which pawn to move. 
	*****/
	int createArrows() {
		// Puts arrows over each of the seat's pawns on the board that can use the whole throw. It
		// returns how many arrow slots are filled, which includes arrows releasePawns already
		// placed on home pawns. A target may pass 16 only once column 3 of the seat is "Y", and
		// may never pass 25. If diceScore is 0, nothing new is made and the existing arrows are
		// counted.
		int tempBoxMove = 0;
		int arrowCreated = 0;
		int tempBoxNumber = 0;

		GM.diceScoreTemp = GM.diceScore;
		if(GM.diceScoreTemp != 0) {
			for(int i = 0; i < 4; i ++) {
				tempBoxNumber = GM.boxNumber[GM.nextPlayer, i] + GM.diceScoreTemp;

				if(GM.boxNumber[GM.nextPlayer, i] != 0) {
					// Example: a pawn on box 14 with a throw of 3 targets 17, which is allowed
					// only if column 3 is "Y". A pawn on box 22 with a 4 targets 26 and is refused
					// by the next check.
					if(tempBoxNumber <= 16 || ((tempBoxNumber > 16) && (GM.player[GM.nextPlayer, 3] == "Y"))) {
						if((tempBoxNumber) <= 25 && GM.newPawn[GM.nextPlayer, i] != null) {
							// playerPath[0, 1], [0, 5], [0, 9] and [0, 13] are the four entry
							// tiles 10, 26, 38 and 22, and [0, 25] is the centre. Any pawn may
							// land on these, so no occupancy check is made.
							if(GM.playerPath[GM.nextPlayer, tempBoxNumber] == GM.playerPath[0, 1] || 
							   GM.playerPath[GM.nextPlayer, tempBoxNumber] == GM.playerPath[0, 5] || 
							   GM.playerPath[GM.nextPlayer, tempBoxNumber] == GM.playerPath[0, 9] || 
							   GM.playerPath[GM.nextPlayer, tempBoxNumber] == GM.playerPath[0, 13] ||
							   GM.playerPath[GM.nextPlayer, tempBoxNumber] == GM.playerPath[0, 25]) {
								// A slot that already holds an arrow is left alone, so a pawn
								// never gets two arrows.
								if(GM.greenArrows[i] == null) {
									GM.greenArrows[i] = Instantiate (greenArrowPrefab[i], 
										new Vector3(GM.newPawn[GM.nextPlayer, i].transform.position.x, 
										GM.newPawn[GM.nextPlayer, i].transform.position.y + 1.5f,
										GM.newPawn[GM.nextPlayer, i].transform.position.z), 
										transform.rotation);

									GM.invArrows[i] = Instantiate (invArrowPrefab[i], 
										new Vector3(GM.newPawn[GM.nextPlayer, i].transform.position.x, 
										GM.newPawn[GM.nextPlayer, i].transform.position.y + 1f,
										GM.newPawn[GM.nextPlayer, i].transform.position.z), 
										transform.rotation);
								} 
							} else {
								// Code 0 from checkPawnInThebox means one of the mover's own pawns
								// is on the target, so that pawn gets no arrow.
								tempBoxMove = checkPawnInThebox(tempBoxNumber, i);
								if(tempBoxMove == 1 || tempBoxMove == 2) {
									if(GM.greenArrows[i] == null) {
										GM.greenArrows[i] = Instantiate (greenArrowPrefab[i], 
											new Vector3(GM.newPawn[GM.nextPlayer, i].transform.position.x, 
											GM.newPawn[GM.nextPlayer, i].transform.position.y + 1.5f,
											GM.newPawn[GM.nextPlayer, i].transform.position.z), 
											transform.rotation);
										
										GM.invArrows[i] = Instantiate (invArrowPrefab[i], 
											new Vector3(GM.newPawn[GM.nextPlayer, i].transform.position.x, 
											GM.newPawn[GM.nextPlayer, i].transform.position.y + 1f,
											GM.newPawn[GM.nextPlayer, i].transform.position.z), 
											transform.rotation);
										SoundManager.instance.RandomizeSfx (createArrowSound); 
									}
								}
							}
						}
					}
				}
				tempBoxNumber = 0;
			}
			GM.diceScoreTemp = 0;
		}

		// Counts filled slots, so arrows left by releasePawns for home pawns are counted as well.
		for(int i = 0; i < 4; i++) {
			if(GM.greenArrows[i] != null) {
				arrowCreated = arrowCreated + 1;
			} 
		}
		
		return arrowCreated;
	}
	
	/* To check a pawn exists in the intended box */
	int checkPawnInThebox(int newBoxNumber, int playerPawn) {

			// Returns at the first pawn found on the target: 0 for one of the mover's own pawns, 1
			// for an opponent when playerPawn has no arrow yet, and 2 when no pawn is there. An
			// opponent match while an arrow already exists is passed over, and the scan goes on.
			// Unity's Vector3 == allows only tiny differences, so pawns moved aside by
			// rearrangePawns do not match.
			for(int player = 0; player < 4; player++) {
				for(int pawn = 0; pawn < 4; pawn++) {
					if(GM.newPawn[player, pawn] != null &&
						GM.playerPath[GM.nextPlayer, newBoxNumber] == GM.newPawn[player, pawn].transform.position) {
						if(GM.nextPlayer != player) {
							if(GM.greenArrows[playerPawn] == null) {
								return 1; // Box can be moved because it opponent pawn
							}
						} else {    
							return 0; // Not allowed to move to the intended box because same player's pawn is present
						}
					} 
				}
			}
			return 2; // Box can be moved because it is free
	}

	/* Checking for possible future move based on the score generated after the release of the pawn */
	int whichPawnToMove(int currentPlayer) {
		// Scores each pawn of the robot seat and returns the index of the pawn with the lowest
		// score, or 9 when no pawn may move. Every score starts at 9 and changes only for pawns
		// off box 0 whose target passes the same 16 and 25 limits that createArrows uses.
		int pawnToMove = 0;
		int Move = 0;
		int tempCurPawn = 0; 
		int tempNewboxNumber = 0; 
		int[] evalFactor = new int[4] {9, 9, 9, 9}; 
		/*
		 * 0:- Pawn can move to home
		 * 9:- Player :- No pawn movement 
		 * 1:- Player can attack
		 * 2:- Player can move to the last safe spot 
		 * 3:- Player can move in SafeZone
		 * 4:- Player can swap place
		 * 5:- Player can make a merge 
		 */

			for(int i = 0; i < 4; i++) {
				tempCurPawn = 0;

				if(GM.boxNumber[currentPlayer, i] != 0) {
					// The check above reads currentPlayer's box but this line reads
					// GM.nextPlayer's; movePawnWait passes GM.nextPlayer, so both name the same
					// seat.
					tempNewboxNumber = GM.boxNumber[GM.nextPlayer, i];
					Move = tempNewboxNumber + GM.diceScore;
					
					if(Move <= 16 || ((Move > 16) && (GM.player[currentPlayer, 3] == "Y"))) {
						// Exactly 25 scores 0, the lowest value, so a pawn that would finish is
						// chosen unless a later pawn also scores 0.
						if(Move == 25) {
							// 0 state :- If a pawns reaches home, assign the lease value to the pawns to be moved.
							evalFactor[i] = 0;
						} else if (Move <= 25) {
							// 1 State :- Checks if it has to attack a player.
							if(GM.playerPath[GM.nextPlayer, Move] == GM.playerPath[0, 1] || 
							   GM.playerPath[GM.nextPlayer, Move] == GM.playerPath[0, 5] || 
							   GM.playerPath[GM.nextPlayer, Move] == GM.playerPath[0, 9] || 
							   GM.playerPath[GM.nextPlayer, Move] == GM.playerPath[0, 13]) {
								// Landing on an entry square scores 2, whoever stands there.
								evalFactor[i] = 2;
							} else  {
							
								for(int playerNumber = 0; playerNumber < 4; playerNumber++) {
									for(int pawnNumber = 0; pawnNumber < 4; pawnNumber++) {
										if(GM.newPawn[playerNumber, pawnNumber] != null) {
											/* 2 State :- Check if attacking can be done to a player with piece in the new location */
											if(GM.playerPath[currentPlayer, Move] == GM.newPawn[playerNumber, pawnNumber].transform.position) {
												if(currentPlayer != playerNumber) {
													evalFactor[i] = 1;
												} else {
													evalFactor[i] = 9;
													tempCurPawn = 1;
												}
											}
											
											/* 3 State :- Checks for pawns which are in SafeZone */
											if((GM.playerPath[currentPlayer, tempNewboxNumber] == GM.playerPath[playerNumber, GM.boxNumber[playerNumber, pawnNumber]])
												&& (tempCurPawn == 0)){
													if(currentPlayer != playerNumber) {
														evalFactor[i] = 5;
													} else {
														if(evalFactor[i] != 5 && 
														   evalFactor[i] != 1) {
															evalFactor[i] = 3;
														}
													}
												}
											}
										} 
								}

								/* Other two happens only when no conditions are true */
								if(evalFactor[i] == 9 && tempCurPawn == 0) {
									if(Move > 16) {
										evalFactor[i] = 3;
									} else {
										evalFactor[i] = 4;
									}
								}
							}
						}
					}
				}
			}

			/* Condition to check for the later part */
			pawnToMove = 0;
			// Example: scores {9, 3, 0, 3} set pawnToMove to 9 at i = 0, then to 1, then to 2; the
			// last 3 is not <= 0, so pawn 2 is returned. The <= lets a later equal score win a
			// tie. With all four at 9, each step writes smallNum, which is 9, so 9 is returned.
			int smallNum = evalFactor[0];
			for(int i = 0; i < 4; i++) {
				if(evalFactor[i] <= smallNum) {
					if(evalFactor[i] != 9) {
						pawnToMove = i;
					} else {
						pawnToMove = smallNum; 
					}

					smallNum = evalFactor[i];
				}
			}
		return pawnToMove;
	}
	
	/// <summary>
	/// Spends the throw 2 points at a time on pawns still at box 0, in index order. A robot's pawn
	/// is walked to box 1 and booked there at once. A human's pawn gets arrows instead, so the
	/// player chooses by touch. Once fewer than 2 points remain, each further home pawn starts
	/// rearrangePawns on the entry square. Example: a robot throws 5 with all four pawns home;
	/// pawns 0 and 1 go out (5, then 3, then 1 left), pawns 2 and 3 each start a rearrange, and 2
	/// is returned.
	/// </summary>
	int releasePawns() {
		int releasedPawns = 0;
		int tempArrowScore = GM.diceScore;

		for(int pawn = 0; pawn < 4; pawn++) {
			if(GM.newPawn[GM.nextPlayer, pawn] != null && GM.boxNumber[GM.nextPlayer, pawn] == 0) {
				if(tempArrowScore >= 2) {
					if(GM.player[GM.nextPlayer, 0] == "R") {
						// movePawn reads GM.boxNumber when it starts, and its walk has no yield,
						// so it runs to the end inside StartCoroutine from box 0. The box is
						// booked as 1 only afterwards.
						StartCoroutine(movePawn(GM.nextPlayer, pawn, 1));
						GM.boxNumber[GM.nextPlayer, pawn] = 1;
						releasedPawns = releasedPawns + 1;
						tempArrowScore = tempArrowScore - 2; 
					} else if(GM.player[GM.nextPlayer, 0] == "H") {
						GM.greenArrows[pawn] = Instantiate (greenArrowPrefab[pawn], 
							new Vector3(GM.newPawn[GM.nextPlayer, pawn].transform.position.x, 
							            GM.newPawn[GM.nextPlayer, pawn].transform.position.y + 1.5f,
							            GM.newPawn[GM.nextPlayer, pawn].transform.position.z), 
							transform.rotation);
						
						GM.invArrows[pawn] = Instantiate (invArrowPrefab[pawn], 
							new Vector3(GM.newPawn[GM.nextPlayer, pawn].transform.position.x, 
							            GM.newPawn[GM.nextPlayer, pawn].transform.position.y + 1f,
							            GM.newPawn[GM.nextPlayer, pawn].transform.position.z), 
							transform.rotation);
						SoundManager.instance.RandomizeSfx (createArrowSound); 
						
						// GM.arrow and GM.arrowed record the releases offered to the human this
						// throw.
						GM.arrow[pawn] = 1;
						tempArrowScore = tempArrowScore - 2;
						GM.arrowed = GM.arrowed + 1;
						releasedPawns = releasedPawns + 1;
					}
				} else { 
					StartCoroutine(rearrangePawns(GM.nextPlayer, 1));
				}
			}
		}

		return releasedPawns;
	}
	
	int checkGameOver() {
		// Returns 1 when all four of GM.nextPlayer's pawns are on box 25, and 0 otherwise.
		int pawnFinished = 0;

		for(int pawn = 0; pawn < 4; pawn++) {
			if(GM.boxNumber[GM.nextPlayer, pawn] == 25) {
				pawnFinished = pawnFinished + 1;
			}
		}

		if(pawnFinished == 4) {
			return 1;
		} else {
			return 0;
		}
	}
	
	int movePawnToNewbox(int player, int pawn) {
		// Moves one pawn by GM.diceScore. It returns 1 when the pawn cannot move (still at box 0,
		// past 16 without the capture flag, past 25, or blocked by an own pawn), 0 for an ordinary
		// move, 2 for a capture and 4 for reaching box 25. Each StartCoroutine(movePawn) is issued
		// before the box number is updated, because movePawn takes its first step from the old
		// box.
		int tempNewboxNumber = GM.boxNumber[player, pawn] + GM.diceScore;
		
		if(GM.boxNumber[player, pawn] != 0) {
			if(tempNewboxNumber <= 16 || ((tempNewboxNumber > 16) && (GM.player[player, 3] == "Y"))) {
				if(tempNewboxNumber <= 25) {
					/* Using "player" as 0 here to verify if the pawns belong to the same player */
					if(GM.playerPath[player, tempNewboxNumber] == GM.playerPath[0, 1] || 
					   GM.playerPath[player, tempNewboxNumber] == GM.playerPath[0, 5] || 
					   GM.playerPath[player, tempNewboxNumber] == GM.playerPath[0, 9] || 
					   GM.playerPath[player, tempNewboxNumber] == GM.playerPath[0, 13] ||
					   GM.playerPath[player, tempNewboxNumber] == GM.playerPath[0, 25]) {
						// On entry squares no capture happens: the pawn joins whoever is there and
						// rearrangePawns spreads them out. Box 25 returns 4 without a rearrange.
						StartCoroutine(movePawn(player, pawn, tempNewboxNumber));
						GM.boxNumber[player, pawn] = tempNewboxNumber;
						
						if(tempNewboxNumber == 25) {
							return 4;
						} else {
							StartCoroutine(rearrangePawns(player, tempNewboxNumber));
							return 0;
						}
					} else {
						for(int playerNumber = 0; playerNumber < 4; playerNumber++) {
							for(int pawnNumber = 0; pawnNumber < 4; pawnNumber++) {
								// The first pawn found on a plain square decides the result. An
								// own pawn blocks the move. An opponent goes back to box 0 with a
								// rearrange on its start square, and the mover's seat gets the
								// capture flag that opens boxes 17 to 25.
								if(GM.newPawn[playerNumber, pawnNumber] != null &&
								   GM.playerPath[player, tempNewboxNumber] == GM.newPawn[playerNumber, pawnNumber].transform.position) {
									if(player == playerNumber) {
										return 1;   // No option for murdering 
									} else {
										StartCoroutine(movePawn(player, pawn, tempNewboxNumber));
										// movePawn with box 0 waits diceScore × 0.5 + 0.3 seconds
										// before sliding the pawn home, for example 2.3 s after a
										// throw of 4. The mover's walk has already finished by
										// then.
										StartCoroutine(movePawn(playerNumber, pawnNumber, 0));
										GM.boxNumber[player, pawn] = tempNewboxNumber;
										StartCoroutine(rearrangePawns(player, tempNewboxNumber));
										GM.boxNumber[playerNumber, pawnNumber] = 0;
										StartCoroutine(rearrangePawns(playerNumber, 0));
										GM.player[player, 3] = "Y";
										return 2;
									}
								}
							}
						}
						StartCoroutine(movePawn(player, pawn, tempNewboxNumber));
						GM.boxNumber[player, pawn] = tempNewboxNumber;
						return 0;
					}
				} else {
					return 1; // No option to move the pawn since the new box is beyond the last box
				}
			} else {
				return 1; // No option to move the pawn since it has out of arrows
			}
		} else {
			return 1; // No option to move the pawns from the initial position.
		}
	}

	/// <summary>
	/// Clears the free-move text now and starts freeMsgTurnOff, which clears it again one second
	/// later.
	/// </summary>
	void showFreeDiceTurnMsg() {
		freeMoveMsg.text = string.Empty;
		StartCoroutine (freeMsgTurnOff());
	}

	void setTurns() {
		// Hand-off after every move. A GameOver state runs gameOver. A pending free throw keeps
		// the same seat and sets freeTurn. Otherwise play passes to the next seat index, wrapping
		// from 3 to 0, and the bottom banner closes. Example: seat 2 with freeDiceTurn 2 plays
		// twice more before seat 3, if it earns no further throws.
		if(GM.gameState == GameState.GameOver) {
			StartCoroutine(gameOver());
		} else if (GM.freeDiceTurn != 0) {
			GM.freeDiceTurn = GM.freeDiceTurn - 1;
			GM.freeTurn = 1;
			initiateMove();
		/* Logic for a normal turn */
		} else {
			GM.lastPlayer = GM.nextPlayer;
			if(GM.nextPlayer == 3) { 
				GM.nextPlayer = 0;
			} else {
				GM.nextPlayer = GM.nextPlayer + 1;
			}
			
			GM.freeTurn = 0;
			
			if(GM.displayAd == 1) {
				GM.HandleOnBottomSmallAdClosed();
			}
			
			initiateMove();
		}
	}

	/* Function to update the leader boards for the user */
	void updateLeaderboardScores() {
		// Called only from gameOver when a human seat has won. It counts robot seats and the
		// robots whose column 3 holds the capture flag "Y". It then adds to the played achievement
		// for 1, 2 or 3 robots, plus the clean-win one when no robot has the flag. With no robot
		// seats, only the leaderboard update runs.
		if (Social.localUser.authenticated) {
			GM.updateLeaderBoard();
			int robotPlayers = 0;
			int capturingRobots = 0;

			/* The human has won: the achievements go by the number of robots, and a clean win is one where no robot captured */
			for (int i = 0; i < 4; i ++) {
				if (GM.player[i, 0] == "R") { // Check for robot player
					robotPlayers = robotPlayers + 1;
					if(GM.player[i, 3] == "Y") {
						capturingRobots = capturingRobots + 1;
					}
				}
			}
			if(robotPlayers == 3) {
				PlayGamesPlatform.Instance.IncrementAchievement ("ACHIEVEMENT_ID_3_PLAYERS_GAME_PLAYED", 1, (bool success) => {
				});
				if(capturingRobots == 0){
					PlayGamesPlatform.Instance.IncrementAchievement ("ACHIEVEMENT_ID_3_PLAYERS_GAME_CLEAN_WIN", 1, (bool success) => {
					});
				}
			} else if(robotPlayers == 1) {
				if(capturingRobots == 0) {
					PlayGamesPlatform.Instance.IncrementAchievement ("ACHIEVEMENT_ID_1_PLAYER_GAME_CLEAN_WIN", 1, (bool success) => {
					});
				}
				PlayGamesPlatform.Instance.IncrementAchievement ("ACHIEVEMENT_ID_1_PLAYER_GAME_PLAYED", 1, (bool success) => {
				});
			} else if(robotPlayers == 2) {
				if(capturingRobots == 0) {
					PlayGamesPlatform.Instance.IncrementAchievement ("ACHIEVEMENT_ID_2_PLAYERS_GAME_CLEAN_WIN", 1, (bool success) => {
					});
				}
				PlayGamesPlatform.Instance.IncrementAchievement ("ACHIEVEMENT_ID_2_PLAYERS_GAME_PLAYED", 1, (bool success) => {
				});
			}
		}
	}

	/* When the game is over, the gameResult panel text to display based on the status of the pawn, play the sound and initiate displaying the game result based on the player who won by invoking different panels */
	IEnumerator gameOver() {
		// Waits GM.diceScore seconds first. moveTouchedPawn sets the score to 0 before it ends the
		// game, so a game ended from there has no wait. The game is paused before the result
		// panel, the banner closing and the interstitial.
		yield return new WaitForSeconds(GM.diceScore);
		GM.SetGameState (GameState.Pause);
		
		if(GM.player[GM.nextPlayer, 0] == "H") {
			updateLeaderboardScores();
			gameResult.text = GM.player[GM.nextPlayer, 1] + ", You Won!!!";
			SoundManager.instance.RandomizeSfx (gameOverSound); 
		} else if(GM.player[GM.nextPlayer, 0] == "R") {
			gameResult.text = GM.player[GM.nextPlayer, 1] + " won the game!!!"; 
			SoundManager.instance.RandomizeSfx (gameOverSound); 
		}
		
		if(GM.displayAd == 1) {
			GM.HandleOnBottomSmallAdClosed();
		}		
		
		gameOverPanel.SetActive (true);

		// The interstitial shows only if it has loaded, and a new one is requested straight after.
		if(GM.interstitial.IsLoaded()) {
			GM.interstitial.Show();
			GM.RequestInterstitial();
		}
		yield return new WaitForSeconds(GM.diceScore * 0.5f);
	}

	IEnumerator movePawnWait () {
		// Runs once the throw has settled. A throw of 4 or more queues one free throw and hands
		// home pawns to releasePawns at 2 points each. Robots then spend what is left through
		// whichPawnToMove and moveTouchedPawn. Humans get blinking arrows, or the turn passes when
		// no arrow could be made. Example: a robot throws 6 with two pawns home; both go out, 2
		// points remain, and one pawn is chosen to move 2.
		int createdArrows = 0;
		if(GM.diceScore >= 4) {
			GM.freeDiceTurn = GM.freeDiceTurn + 1;
			pawnsReleased = releasePawns();
			if(GM.player[GM.nextPlayer, 0] == "R") {
				yield return new WaitForSeconds(0.5f);
			}
		} else {
			pawnsReleased = 0;
		}
		if(GM.player[GM.nextPlayer, 0] == "R") { // Robot Player

			int pawnToMove  = 0;
			if(pawnsReleased > 0) {
				yield return new WaitForSeconds(0.5f);
			}
			GM.diceScore = GM.diceScore - (pawnsReleased * 2);
			if(GM.diceScore == 0) {
				setTurns();
			} else {
				pawnToMove = whichPawnToMove(GM.nextPlayer); 
				yield return new WaitForSeconds(0.5f);
				// 9 from whichPawnToMove means no pawn can move. Pending free throws are dropped
				// and the turn passes.
				if(pawnToMove == 9) {
					GM.freeDiceTurn = 0;
					setTurns();
				} else {
					StartCoroutine(moveTouchedPawn(pawnToMove));
				}
			}
		} else if(GM.player[GM.nextPlayer, 0] == "H") { // Human Player
			if(pawnsReleased == 0) {
				createdArrows = createArrows(); // Create green arrows and blink
				if(createdArrows > 0) {
					StartCoroutine(startBlinks(1));
				} else {
					// With no legal pawn the throw is dropped. setTurns still honours a free throw
					// queued above for a 4 or more.
					GM.diceScore = 0; 
					setTurns();
				}
			} else {
				if (GM.displayAd == 0) {
					GM.displayBottomSmallBanner();
					GM.displayAd = 1;
	            }
				// For humans GM.diceScore stays whole until a release is touched in userTouchMove,
				// and only diceScoreTemp holds the rest. createArrows resets diceScoreTemp to the
				// full score, so board pawns are checked against the whole throw. When the rest is
				// 0, the release arrows are the only choices and blinking starts without checking
				// the count.
				GM.diceScoreTemp = (GM.diceScore - (pawnsReleased * 2));
				if(GM.diceScoreTemp != 0) {
					/* Pawn is in released state. No more pawn to be released */
						createdArrows = createArrows(); // Create green arrows and blink
						if(createdArrows > 0) {
							StartCoroutine(startBlinks(1));
						} else {
							GM.diceScore = 0; 
							setTurns();
						}
				} else {
					/* Blink pawns when the pawn can move only towards safe zone or kill other pawns */
					createdArrows = createArrows(); // Create green arrows and blink
					StartCoroutine(startBlinks(1));     
				}
			}
		}

		yield return new WaitForSeconds(0.5f);
	}

	IEnumerator rearrangePawns(int player, int boxNumber) {
		// Spreads out pawns that share an entry square, the centre or a start square, where
		// several pawns may stand. It gathers every pawn whose booked box maps to the same
		// position and sets GM.numberOfPawns before its first yield. With two or more pawns, it
		// slides each to the square's centre and then to its offset from GM.tempAddPawnPos, using
		// the row for the pawn count and one column per pawn. Other squares are not touched.
		GM.numberOfPawns = 0;
		int numberOfPawns = 0;
		int i = 0, j = 0;
		// This call's own occupant table: another rearrange may refill GM's while this one waits.
		int[,] pawnInBox = new int[16, 2];

		// Box 0 always passes this test, because the seat's own start square is in the list.
		if(		GM.playerPath[player, boxNumber] == GM.playerPath[0, 1] || 
			    GM.playerPath[player, boxNumber] == GM.playerPath[0, 5] || 
			    GM.playerPath[player, boxNumber] == GM.playerPath[0, 9] || 
			    GM.playerPath[player, boxNumber] == GM.playerPath[0, 13] ||
				GM.playerPath[player, boxNumber] == GM.playerPath[0, 25] ||
				GM.playerPath[player, boxNumber] == GM.playerPath[0, 0] ||
				GM.playerPath[player, boxNumber] == GM.playerPath[1, 0] ||
				GM.playerPath[player, boxNumber] == GM.playerPath[2, 0] ||
				GM.playerPath[player, boxNumber] == GM.playerPath[3, 0] ) {
			
			for(int playerNumber = 0; playerNumber < 4; playerNumber++) {
					for(int pawnNumber = 0; pawnNumber < 4; pawnNumber++) {
						// Records each occupant's seat and pawn in pawnInBox row i.
						// i and GM.numberOfPawns end as the occupant count; i selects the offset
						// row.
						if(GM.playerPath[player, boxNumber] == GM.playerPath[playerNumber, GM.boxNumber[playerNumber, pawnNumber]] &&
							GM.newPawn[playerNumber, pawnNumber] != null) {
							/* Capturing the details of the pawn which are residing at the destination point */
							pawnInBox[i, j] = playerNumber;
							j = j + 1; 
							pawnInBox[i, j] = pawnNumber;
							j = 0;
							i = i + 1;
							GM.numberOfPawns = GM.numberOfPawns + 1;
						}
					}
				}
				if(GM.numberOfPawns > 1) {
					while(numberOfPawns < i) {
						if(pawnInBox[numberOfPawns, 0] >= 0) {
						// Pawns entering at box 1 wait 0.3 s. Elsewhere the wait is diceScore ×
						// 0.5 + 0.3 seconds, the same delay movePawn uses before sending a
						// captured pawn home.
						if(boxNumber == 1) {
							yield return new WaitForSeconds(0.3f);
						} else {
							yield return new WaitForSeconds(GM.diceScore * 0.5f + 0.3f);
						}
						/* Move the pawn towards the given position */
						do {
							GM.newPawn[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]].transform.position = 
							Vector3.MoveTowards(
								GM.newPawn[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]].transform.position, 
								GM.playerPath[player, boxNumber],
								GM.step);
						} while (Vector3.Distance(GM.newPawn[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]].transform.position, 
							GM.playerPath[player, boxNumber]) > 0.00001f);
						
							/* Adjust the variables state after the move */
						GM.pawnPos[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]] = GM.playerPath[player, boxNumber];
						// Example: three pawns on one square take the offsets (0, 0, 0.5), (-0.5,
						// 0, -0.5) and (0.5, 0, -0.5) from row 3, a triangle around the centre.
						tempPos = GM.pawnPos[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]] + GM.tempAddPawnPos[i, numberOfPawns];
						
						do {
							GM.newPawn[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]].transform.position = 
								Vector3.MoveTowards(
									GM.newPawn[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]].transform.position, 
									tempPos,
									GM.step);
						} while (Vector3.Distance(GM.newPawn[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]].transform.position, 
							tempPos) > 0.00001f);
						
						/* Adjust the variables state after the move */
						GM.pawnPos[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]] = GM.newPawn[pawnInBox[numberOfPawns, 0], pawnInBox[numberOfPawns, 1]].transform.position;
						tempPos = new Vector3(0f, 0f, 0f);
					}
					/* Loop counter */
					numberOfPawns = numberOfPawns + 1;
					}
				}	
		}
	}

	/* Function to blink the green arrows created post a move & to allow the user to make decisions on which pawn to move */
	public IEnumerator startBlinks(int blink) {
		/* blink == 0:- Blink once and stop. blink != 0 :- Keep blinking.
		 * The arrows keep blinking until the user touches a pawn. Once the user touches the pawn to move it, the blinking has to stop.
		 */
		if(blink == 0) {
			// GM.blinkCount is shared by every blink loop. Passing 0 sets it to 1000, so this call
			// and any loop already running stop after their current cycle. Any other value sets it
			// to 0 and blinks for up to 1000 one-second cycles, and also resets the count for
			// loops still running.
			GM.blinkCount = 1000;
		} else {
			GM.blinkCount = 0;
		}
		
		do { // to blink only for few counts
			/* Keeping a small time interval to clearly show the green arrows to the players */
			Time.timeScale = 1f;
			// The null checks also skip arrows that userTouchMove has destroyed, because Unity's
			// == treats destroyed objects as null.
			if(GM.greenArrows[0] != null) {
				GM.greenArrows[0].GetComponent<Renderer> ().enabled = false;  
			}
			if(GM.greenArrows[1] != null) {
				GM.greenArrows[1].GetComponent<Renderer> ().enabled = false;  
			}
			if(GM.greenArrows[2] != null) {
				GM.greenArrows[2].GetComponent<Renderer> ().enabled = false;  
			}
			if(GM.greenArrows[3] != null) {
				GM.greenArrows[3].GetComponent<Renderer> ().enabled = false;  
			}
			yield return new WaitForSeconds(0.5f);
			
			/* Show the green arrows by blinking them */
			if(GM.greenArrows[0] != null) {
				GM.greenArrows[0].GetComponent<Renderer> ().enabled = true;
			}
			if(GM.greenArrows[1] != null) {
				GM.greenArrows[1].GetComponent<Renderer> ().enabled = true;
			}
			if(GM.greenArrows[2] != null) {
				GM.greenArrows[2].GetComponent<Renderer> ().enabled = true;
			}
			if(GM.greenArrows[3] != null) {
				GM.greenArrows[3].GetComponent<Renderer> ().enabled = true;
			}
			GM.blinkCount = GM.blinkCount + 1;
			yield return new WaitForSeconds(0.5f);
		} while(GM.blinkCount < 1000); // blink for forever until user touch to move the pawn
	}

	IEnumerator movePawn(int player, int pawn, int newBoxNumber) {
		// Walks one pawn square by square from its booked box to newBoxNumber, inclusive, with a
		// sound for each square. The walk has no yield, so it finishes within the call. Box 0
		// means a captured pawn: it waits, slides back to the start square and, after half a
		// second, may show the interstitial when the current seat is human.
		int step = 0;

		if(newBoxNumber != 0) {
			// Starting at the current box makes the first pass slide to the centre of the square
			// the pawn already stands on.
			step = GM.boxNumber[player, pawn];
			
			while(step <= newBoxNumber) {
				do {
					GM.newPawn[player, pawn].transform.position = Vector3.MoveTowards(GM.newPawn[player, pawn].transform.position, GM.playerPath[player, step], GM.step);
				} while (Vector3.Distance(GM.newPawn[player, pawn].transform.position, GM.playerPath[player, step]) > 0.00001f);
				
				SoundManager.instance.RandomizeSfx (movePawnSound); 
				step = step + 1;
			}
			GM.pawnPos[player, pawn] = GM.newPawn[player, pawn].transform.position;
		} else {
			yield return new WaitForSeconds(GM.diceScore * 0.5f + 0.3f);
			
			SoundManager.instance.RandomizeSfx (movePawnSound); 
			do {
				GM.newPawn[player, pawn].transform.position = Vector3.MoveTowards(GM.newPawn[player, pawn].transform.position, GM.playerPath[player, 0], GM.step);
			} while (Vector3.Distance(GM.newPawn[player, pawn].transform.position, GM.playerPath[player, 0]) > 0.00001f);
			
			GM.pawnPos[player, pawn] = GM.newPawn[player, pawn].transform.position;		
			yield return new WaitForSeconds(0.5f);
			if(GM.interstitial.IsLoaded() && GM.player[GM.nextPlayer, 0] == "H") {
				GM.interstitial.Show();
				GM.RequestInterstitial();
			}
		}
	}

	IEnumerator userTouchMove(int touchedPawn) {
		/* Calling blinks to activate blinking after the user has touched the pawn by passing 0 */
		int arrowCreated = 0;

		// startBlinks(0) runs up to its first yield inside this call, so the arrows are hidden
		// before they are destroyed below.
		StartCoroutine(startBlinks(0));

		if(GM.gameState == GameState.Pause) {
			GM.SetGameState(GameState.Resume);
		}

		for(int i = 0; i < 4; i++) {
			if(GM.greenArrows[i] != null) {
				Destroy(GM.greenArrows[i]);
				Destroy(GM.invArrows[i]);
			} 
		}
		
		// A pawn at box 0 is a release and costs 2 points. If the first throw was over 3 and more
		// than 1 point is left, releasePawns offers the next home pawns. Example: a throw of 6
		// releases one pawn, leaves 4, and offers up to two more releases.
		if(GM.boxNumber[GM.nextPlayer, touchedPawn] == 0) {
			SoundManager.instance.RandomizeSfx (movePawnSound); 
			do {
				GM.newPawn[GM.nextPlayer, touchedPawn].transform.position = Vector3.MoveTowards(GM.newPawn[GM.nextPlayer, touchedPawn].transform.position, GM.playerPath[GM.nextPlayer, 1], GM.step);
			} while (Vector3.Distance(GM.newPawn[GM.nextPlayer, touchedPawn].transform.position, GM.playerPath[GM.nextPlayer, 1]) > 0.00001f); 
			
			/***
			* Freeze logic
			* 
			*/
			while (GM.newPawn[GM.nextPlayer, touchedPawn].GetComponent<Rigidbody>().velocity.magnitude > 0.0001f) {
				yield return 0;
			}
		
			GM.pawnPos[GM.nextPlayer, touchedPawn] = GM.newPawn[GM.nextPlayer, touchedPawn].transform.position;
			GM.boxNumber[GM.nextPlayer, touchedPawn] = 1;
			
			GM.diceScoreTemp2 = GM.diceScore;
			GM.diceScore = GM.diceScore - 2;
			
			StartCoroutine(rearrangePawns(GM.nextPlayer, 1));
			yield return new WaitForSeconds(0.1f);
			// rearrangePawns set GM.numberOfPawns before its first yield, so this wait grows by
			// 0.4 s for each pawn on the entry square.
			yield return new WaitForSeconds(GM.numberOfPawns * 0.4f);
			if(GM.diceScoreTemp2 > 3 && GM.diceScore > 1) {
				pawnsReleased = releasePawns();
			}
			if(GM.diceScore != 0) {
				/* There is an option only to release pawns, pawns are not available to move in field */
				arrowCreated = createArrows(); // Create green arrows and blink
				if(arrowCreated > 0) {
					StartCoroutine(startBlinks(1));
				}
			} else {
				// When the release used the whole throw, createArrows has no score to use and the
				// old arrows are gone, so setTurns follows. Example: a throw of 2 spent on one
				// release ends the move.
				GM.diceScoreTemp2 = 0;
				/* Release only option. Better to check is there are any pawns available in the field to move. */
				arrowCreated = createArrows(); // Create green arrows and blink
				if(arrowCreated > 0) {
					StartCoroutine(startBlinks(1));
				} else {
					setTurns();
				}
			}
		} else {
			StartCoroutine(moveTouchedPawn(touchedPawn));
		}
	}
	
	IEnumerator moveTouchedPawn(int pawn) {
		// Moves the pawn by the whole GM.diceScore, which it sets to 0 at once. It steps through
		// every box from the current one to the target, with a sound and a wait per box (0.5 s for
		// humans, 0.3 s for robots). The target is not checked here; it relies on the range checks
		// in createArrows or whichPawnToMove. Afterwards it ends the game, spreads pawns on a safe
		// square or sends opponents home, then calls setTurns.
		int tempStep = 0;
		int newBoxNumber = 0;
		newBoxNumber = GM.boxNumber[GM.nextPlayer, pawn] + GM.diceScore;
		GM.diceScore = 0;
		tempStep = GM.boxNumber[GM.nextPlayer, pawn];  

		// Example: from box 3 with a throw of 2 the pawn visits boxes 3, 4 and 5, so three slides
		// and three sounds.
		while(tempStep <= newBoxNumber) {
			SoundManager.instance.RandomizeSfx (movePawnSound); 
			do {
				GM.newPawn[GM.nextPlayer, pawn].transform.position = Vector3.MoveTowards(GM.newPawn[GM.nextPlayer, pawn].transform.position, GM.playerPath[GM.nextPlayer, tempStep], GM.step);
			} while (Vector3.Distance(GM.newPawn[GM.nextPlayer, pawn].transform.position, GM.playerPath[GM.nextPlayer, tempStep]) > 0.00001f);
			
			/***
			* Freeze logic
			* 
			*/
			while (GM.newPawn[GM.nextPlayer, pawn].GetComponent<Rigidbody>().velocity.magnitude > 0.0001f) {
				yield return 0;
			}
			
			if(GM.player[GM.nextPlayer, 0] == "H") {
				yield return new WaitForSeconds(0.5f);
			} else {
				yield return new WaitForSeconds(0.3f);
			}

			tempStep = tempStep + 1;
		}
		
		GM.pawnPos[GM.nextPlayer, pawn] = GM.newPawn[GM.nextPlayer, pawn].transform.position;
		GM.boxNumber[GM.nextPlayer, pawn] = newBoxNumber;
		
		// Reaching 25 ends the game only when checkGameOver finds all four of the seat's pawns
		// there.
		if(newBoxNumber == 25) {
			int gameOverStatus = checkGameOver();
			
				/* Checking for all the pawns pf the same player to see if the games has been complete */ 
				if(gameOverStatus == 1) {
					GM.SetGameState (GameState.GameOver);
					StartCoroutine (gameOver());
				} else {
					setTurns();
				}
		} else {
			/* Checking if the last landed position is a safe spot */
			if(GM.playerPath[GM.nextPlayer, newBoxNumber] == GM.playerPath[0, 1] || 
			   GM.playerPath[GM.nextPlayer, newBoxNumber] == GM.playerPath[0, 5] || 
			   GM.playerPath[GM.nextPlayer, newBoxNumber] == GM.playerPath[0, 9] || 
			   GM.playerPath[GM.nextPlayer, newBoxNumber] == GM.playerPath[0, 13]) {
				StartCoroutine(rearrangePawns(GM.nextPlayer, newBoxNumber));
				setTurns();
			} else {
				// Every opponent pawn standing exactly on the square is captured, and each capture
				// queues one free throw. Two pawns captured give two extra throws.
				for(int opponentPlayer = 0; opponentPlayer < 4; opponentPlayer++) {
					for(int opponentPawn = 0; opponentPawn < 4; opponentPawn++) {
						if(GM.newPawn[opponentPlayer, opponentPawn] != null &&
						   GM.playerPath[GM.nextPlayer, newBoxNumber] == GM.newPawn[opponentPlayer, opponentPawn].transform.position &&
						   GM.nextPlayer != opponentPlayer) { // This to make sure only the other players pawns are containing on the new location.
							SoundManager.instance.RandomizeSfx (movePawnSound); 
							do {
								GM.newPawn[opponentPlayer, opponentPawn].transform.position = Vector3.MoveTowards(GM.newPawn[opponentPlayer, opponentPawn].transform.position, GM.playerPath[opponentPlayer, 0], GM.step);
							} while (Vector3.Distance(GM.newPawn[opponentPlayer, opponentPawn].transform.position, GM.playerPath[opponentPlayer, 0]) > 0.00001f);

							/***
							* Freeze logic
							* 
							*/
							while (GM.newPawn[opponentPlayer, opponentPawn].GetComponent<Rigidbody>().velocity.magnitude > 0.0001f) {
								yield return 0;
							}
							
							GM.pawnPos[opponentPlayer, opponentPawn] = GM.newPawn[opponentPlayer, opponentPawn].transform.position;				
							GM.boxNumber[opponentPlayer, opponentPawn] = 0;
							StartCoroutine(rearrangePawns(opponentPlayer, 0));
							
							if(GM.player[GM.nextPlayer, 0] == "H" && Social.localUser.authenticated) {
								PlayGamesPlatform.Instance.IncrementAchievement ("ACHIEVEMENT_ID_CUT_OTHER_PLAYER_PAWN", 1, (bool success) => {
								});  
							}
							// Sets the capture flag, which lets this seat's pawns pass box 16.
							GM.player[GM.nextPlayer, 3] = "Y";    
							if(GM.interstitial.IsLoaded()) {
								GM.interstitial.Show();
								GM.RequestInterstitial();
							}
							GM.freeDiceTurn = GM.freeDiceTurn + 1;
							
							yield return new WaitForSeconds(0.5f);
						}
					}
				}
				setTurns();
			}
		}
	}
	
	IEnumerator getDiceCount() {
		// Waits a second so the dice is moving, then polls every frame until its speed is 0.0001
		// or less. It reads the face from Dice, stores and shows it as GM.diceScore, and half a
		// second later hands over to movePawnWait.
		yield return new WaitForSeconds(1f);
 		while (diceClone.GetComponent<Rigidbody>().velocity.magnitude > 0.0001f) { // make the  dice waiting till the dice has zero velocity 
			yield return 0;
		}
		Time.timeScale = 0.2f;

        Time.timeScale = 1;

        // The count is cleared before reading, and the value from the second GetDiceCount call is
        // the one kept.
        Dice.Instance.diceCount = 0;
		Dice.Instance.GetDiceCount();
        diceCount = Dice.Instance.GetDiceCount();
        GM.diceScore = diceCount;
        diceResult.text = GM.diceScore.ToString();
        yield return new WaitForSeconds(0.5f);
		StartCoroutine (movePawnWait());
		// Constraints on the settled dice are lifted after movePawnWait has started.
		diceClone.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	}

	/* Making a robot dice throw after 1 second */
	IEnumerator LateCall() {
		// Waits one second after the robot's label and button appear, then hides the button and
		// throws through the same throwDice the human button uses.
		yield return new WaitForSeconds(1);
		throwDiceButtonRobot.SetActive(false);
		throwDice();
	}
	
	/* To Render the throw dice button after 2 seconds */
	IEnumerator LateCallToShowButton() {
		yield return new WaitForSeconds(2f);
		// Shows only the human throw button, not its transparent twin.
		throwDiceButton.SetActive(true);
	}
	
	/* To create a delay between 2 moves*/
	IEnumerator moveDelay() {
		// Holds up only a caller that yields on it; started on its own, it holds nothing up.
		yield return new WaitForSeconds(2f);
	}
	
	/* To Display the Free move Msg */
	IEnumerator freeMsgTurnOff () {
		yield return new WaitForSeconds(1f);
		freeMoveMsg.text = string.Empty;
	}

	/* To create pawns on the same block with round position dependent on the number of pawns in the block */
	public void adjustPawnPos ()
	{
		// Fills GM.tempAddPawnPos by pawn count: row n holds n offsets, which rearrangePawns reads
		// as row = count and column = pawn order. Offsets are 0 or ±0.5 in x and z. Two pawns sit
		// on a diagonal, four on the corners, and five add the centre.
		GM.tempAddPawnPos [1, 0] = new Vector3 (0f, 0f, 0f);

		GM.tempAddPawnPos [2, 0] = new Vector3 (0.5f, 0f, -0.5f);
		GM.tempAddPawnPos [2, 1] = new Vector3 (-0.5f, 0f, 0.5f);

		GM.tempAddPawnPos [3, 0] = new Vector3 (0f, 0f, 0.5f);
		GM.tempAddPawnPos [3, 1] = new Vector3 (-0.5f, 0f, -0.5f);
		GM.tempAddPawnPos [3, 2] = new Vector3 (0.5f, 0f, -0.5f);

		GM.tempAddPawnPos [4, 0] = new Vector3 (-0.5f, 0f, 0.5f);
		GM.tempAddPawnPos [4, 1] = new Vector3 (0.5f, 0f, -0.5f);
		GM.tempAddPawnPos [4, 2] = new Vector3 (-0.5f, 0f, -0.5f);
		GM.tempAddPawnPos [4, 3] = new Vector3 (0.5f, 0f, 0.5f);

		GM.tempAddPawnPos [5, 0] = new Vector3 (-0.5f, 0f, 0.5f);
		GM.tempAddPawnPos [5, 1] = new Vector3 (0.5f, 0f, -0.5f);
		GM.tempAddPawnPos [5, 2] = new Vector3 (-0.5f, 0f, -0.5f);
		GM.tempAddPawnPos [5, 3] = new Vector3 (0.5f, 0f, 0.5f);
		GM.tempAddPawnPos [5, 4] = new Vector3 (0f, 0f, 0f);

		GM.tempAddPawnPos [6, 0] = new Vector3 (-0.5f, 0f, 0.5f);
		GM.tempAddPawnPos [6, 1] = new Vector3 (-0.5f, 0f, -0.5f);
		GM.tempAddPawnPos [6, 2] = new Vector3 (0.5f, 0f, 0.5f);
		GM.tempAddPawnPos [6, 3] = new Vector3 (0f, 0f, -0.5f);
		GM.tempAddPawnPos [6, 4] = new Vector3 (-0.5f, 0f, 0f);
		GM.tempAddPawnPos [6, 5] = new Vector3 (0.5f, 0f, -0.5f);

		GM.tempAddPawnPos [7, 0] = new Vector3 (-0.5f, 0f, 0.5f);
		GM.tempAddPawnPos [7, 1] = new Vector3 (-0.5f, 0f, -0.5f);
		GM.tempAddPawnPos [7, 2] = new Vector3 (0.5f, 0f, 0.5f);
		GM.tempAddPawnPos [7, 3] = new Vector3 (0.5f, 0f, -0.5f);
		GM.tempAddPawnPos [7, 4] = new Vector3 (-0.5f, 0f, 0f);
		GM.tempAddPawnPos [7, 5] = new Vector3 (0f, 0f, 0.5f);
		GM.tempAddPawnPos [7, 6] = new Vector3 (0f, 0f, 0f);
	}

	public void setPlayerPath ()
	{
		// Builds each seat's 26 waypoints, 0.25 above tile centres. Box 0 is the seat's start tile
		// (3, 27, 45 and 21 for seats 0 to 3). Boxes 1 to 16 go once round the shared outer ring
		// from the seat's entry tile, boxes 17 to 24 cross the inner ring, and box 25 is centre
		// tile 24 for everyone.
		GM.playerPath [0, 0] = new Vector3(tilesAll[3].transform.position.x, tilesAll[3].transform.position.y + 0.25f, tilesAll[3].transform.position.z);
		GM.playerPath [0, 1] = new Vector3(tilesAll[10].transform.position.x, tilesAll[10].transform.position.y + 0.25f, tilesAll[10].transform.position.z);
		GM.playerPath [0, 2] = new Vector3(tilesAll[11].transform.position.x, tilesAll[11].transform.position.y + 0.25f, tilesAll[11].transform.position.z);
		GM.playerPath [0, 3] = new Vector3(tilesAll[12].transform.position.x, tilesAll[12].transform.position.y + 0.25f, tilesAll[12].transform.position.z);
		GM.playerPath [0, 4] = new Vector3(tilesAll[19].transform.position.x, tilesAll[19].transform.position.y + 0.25f, tilesAll[19].transform.position.z);
		GM.playerPath [0, 5] = new Vector3(tilesAll[26].transform.position.x, tilesAll[26].transform.position.y + 0.25f, tilesAll[26].transform.position.z);
		GM.playerPath [0, 6] = new Vector3(tilesAll[33].transform.position.x, tilesAll[33].transform.position.y + 0.25f, tilesAll[33].transform.position.z);
		GM.playerPath [0, 7] = new Vector3(tilesAll[40].transform.position.x, tilesAll[40].transform.position.y + 0.25f, tilesAll[40].transform.position.z);
		GM.playerPath [0, 8] = new Vector3(tilesAll[39].transform.position.x, tilesAll[39].transform.position.y + 0.25f, tilesAll[39].transform.position.z);
		GM.playerPath [0, 9] = new Vector3(tilesAll[38].transform.position.x, tilesAll[38].transform.position.y + 0.25f, tilesAll[38].transform.position.z);
		GM.playerPath [0, 10] = new Vector3(tilesAll[37].transform.position.x, tilesAll[37].transform.position.y + 0.25f, tilesAll[37].transform.position.z);
		GM.playerPath [0, 11] = new Vector3(tilesAll[36].transform.position.x, tilesAll[36].transform.position.y + 0.25f, tilesAll[36].transform.position.z);

		GM.playerPath [0, 12] = new Vector3(tilesAll[29].transform.position.x, tilesAll[29].transform.position.y + 0.25f, tilesAll[29].transform.position.z);
		GM.playerPath [0, 13] = new Vector3(tilesAll[22].transform.position.x, tilesAll[22].transform.position.y + 0.25f, tilesAll[22].transform.position.z);
		GM.playerPath [0, 14] = new Vector3(tilesAll[15].transform.position.x, tilesAll[15].transform.position.y + 0.25f, tilesAll[15].transform.position.z);
		GM.playerPath [0, 15] = new Vector3(tilesAll[8].transform.position.x, tilesAll[8].transform.position.y + 0.25f, tilesAll[8].transform.position.z);
		// Box 16 is tile 9, the ring square just before the seat's own entry tile 10, so a pawn
		// has been all the way round before turning inward at box 17.
		GM.playerPath [0, 16] = new Vector3(tilesAll[9].transform.position.x, tilesAll[9].transform.position.y + 0.25f, tilesAll[9].transform.position.z);
		GM.playerPath [0, 17] = new Vector3(tilesAll[16].transform.position.x, tilesAll[16].transform.position.y + 0.25f, tilesAll[16].transform.position.z);
		GM.playerPath [0, 18] = new Vector3(tilesAll[23].transform.position.x, tilesAll[23].transform.position.y + 0.25f, tilesAll[23].transform.position.z);
		GM.playerPath [0, 19] = new Vector3(tilesAll[30].transform.position.x, tilesAll[30].transform.position.y + 0.25f, tilesAll[30].transform.position.z);
		GM.playerPath [0, 20] = new Vector3(tilesAll[31].transform.position.x, tilesAll[31].transform.position.y + 0.25f, tilesAll[31].transform.position.z);
		GM.playerPath [0, 21] = new Vector3(tilesAll[32].transform.position.x, tilesAll[32].transform.position.y + 0.25f, tilesAll[32].transform.position.z);
		GM.playerPath [0, 22] = new Vector3(tilesAll[25].transform.position.x, tilesAll[25].transform.position.y + 0.25f, tilesAll[25].transform.position.z);
		GM.playerPath [0, 23] = new Vector3(tilesAll[18].transform.position.x, tilesAll[18].transform.position.y + 0.25f, tilesAll[18].transform.position.z);
		GM.playerPath [0, 24] = new Vector3(tilesAll[17].transform.position.x, tilesAll[17].transform.position.y + 0.25f, tilesAll[17].transform.position.z);
		GM.playerPath [0, 25] = new Vector3(tilesAll[24].transform.position.x, tilesAll[24].transform.position.y + 0.25f, tilesAll[24].transform.position.z);


		// The outer ring is shared with a shift of four: seat 1's box k is seat 0's box k + 4,
		// wrapping from 16 back to 1. So seat 0's boxes 1, 5, 9 and 13 are the four entry tiles
		// used as safe squares.
		GM.playerPath [1, 0] = new Vector3(tilesAll[27].transform.position.x, tilesAll[27].transform.position.y + 0.25f, tilesAll[27].transform.position.z);
		GM.playerPath [1, 1] = new Vector3(tilesAll[26].transform.position.x, tilesAll[26].transform.position.y + 0.25f, tilesAll[26].transform.position.z);
		GM.playerPath [1, 2] = new Vector3(tilesAll[33].transform.position.x, tilesAll[33].transform.position.y + 0.25f, tilesAll[33].transform.position.z);
		GM.playerPath [1, 3] = new Vector3(tilesAll[40].transform.position.x, tilesAll[40].transform.position.y + 0.25f, tilesAll[40].transform.position.z);
		GM.playerPath [1, 4] = new Vector3(tilesAll[39].transform.position.x, tilesAll[39].transform.position.y + 0.25f, tilesAll[39].transform.position.z);
		GM.playerPath [1, 5] = new Vector3(tilesAll[38].transform.position.x, tilesAll[38].transform.position.y + 0.25f, tilesAll[38].transform.position.z);
		GM.playerPath [1, 6] = new Vector3(tilesAll[37].transform.position.x, tilesAll[37].transform.position.y + 0.25f, tilesAll[37].transform.position.z);
		GM.playerPath [1, 7] = new Vector3(tilesAll[36].transform.position.x, tilesAll[36].transform.position.y + 0.25f, tilesAll[36].transform.position.z);
		GM.playerPath [1, 8] = new Vector3(tilesAll[29].transform.position.x, tilesAll[29].transform.position.y + 0.25f, tilesAll[29].transform.position.z);
		GM.playerPath [1, 9] = new Vector3(tilesAll[22].transform.position.x, tilesAll[22].transform.position.y + 0.25f, tilesAll[22].transform.position.z);
		GM.playerPath [1, 10] = new Vector3(tilesAll[15].transform.position.x, tilesAll[15].transform.position.y + 0.25f, tilesAll[15].transform.position.z);
		GM.playerPath [1, 11] = new Vector3(tilesAll[8].transform.position.x, tilesAll[8].transform.position.y + 0.25f, tilesAll[8].transform.position.z);

		GM.playerPath [1, 12] = new Vector3(tilesAll[9].transform.position.x, tilesAll[9].transform.position.y + 0.25f, tilesAll[9].transform.position.z);
		GM.playerPath [1, 13] = new Vector3(tilesAll[10].transform.position.x, tilesAll[10].transform.position.y + 0.25f, tilesAll[10].transform.position.z);
		GM.playerPath [1, 14] = new Vector3(tilesAll[11].transform.position.x, tilesAll[11].transform.position.y + 0.25f, tilesAll[11].transform.position.z);
		GM.playerPath [1, 15] = new Vector3(tilesAll[12].transform.position.x, tilesAll[12].transform.position.y + 0.25f, tilesAll[12].transform.position.z);
		GM.playerPath [1, 16] = new Vector3(tilesAll[19].transform.position.x, tilesAll[19].transform.position.y + 0.25f, tilesAll[19].transform.position.z);
		// From box 17 seat 1 crosses the inner ring on tiles 18, 17, 16, 23, 30, 31, 32 and 25, in
		// its own order, before the centre.
		GM.playerPath [1, 17] = new Vector3(tilesAll[18].transform.position.x, tilesAll[18].transform.position.y + 0.25f, tilesAll[18].transform.position.z);
		GM.playerPath [1, 18] = new Vector3(tilesAll[17].transform.position.x, tilesAll[17].transform.position.y + 0.25f, tilesAll[17].transform.position.z);
		GM.playerPath [1, 19] = new Vector3(tilesAll[16].transform.position.x, tilesAll[16].transform.position.y + 0.25f, tilesAll[16].transform.position.z);
		GM.playerPath [1, 20] = new Vector3(tilesAll[23].transform.position.x, tilesAll[23].transform.position.y + 0.25f, tilesAll[23].transform.position.z);
		GM.playerPath [1, 21] = new Vector3(tilesAll[30].transform.position.x, tilesAll[30].transform.position.y + 0.25f, tilesAll[30].transform.position.z);
		GM.playerPath [1, 22] = new Vector3(tilesAll[31].transform.position.x, tilesAll[31].transform.position.y + 0.25f, tilesAll[31].transform.position.z);
		GM.playerPath [1, 23] = new Vector3(tilesAll[32].transform.position.x, tilesAll[32].transform.position.y + 0.25f, tilesAll[32].transform.position.z);
		GM.playerPath [1, 24] = new Vector3(tilesAll[25].transform.position.x, tilesAll[25].transform.position.y + 0.25f, tilesAll[25].transform.position.z);
		GM.playerPath [1, 25] = new Vector3(tilesAll[24].transform.position.x, tilesAll[24].transform.position.y + 0.25f, tilesAll[24].transform.position.z);


		// Seat 2 starts on tile 45 and enters on tile 38, which is seat 0's box 9.
		GM.playerPath [2, 0] = new Vector3(tilesAll[45].transform.position.x, tilesAll[45].transform.position.y + 0.25f, tilesAll[45].transform.position.z);
		GM.playerPath [2, 1] = new Vector3(tilesAll[38].transform.position.x, tilesAll[38].transform.position.y + 0.25f, tilesAll[38].transform.position.z);
		GM.playerPath [2, 2] = new Vector3(tilesAll[37].transform.position.x, tilesAll[37].transform.position.y + 0.25f, tilesAll[37].transform.position.z);
		GM.playerPath [2, 3] = new Vector3(tilesAll[36].transform.position.x, tilesAll[36].transform.position.y + 0.25f, tilesAll[36].transform.position.z);
		GM.playerPath [2, 4] = new Vector3(tilesAll[29].transform.position.x, tilesAll[29].transform.position.y + 0.25f, tilesAll[29].transform.position.z);
		GM.playerPath [2, 5] = new Vector3(tilesAll[22].transform.position.x, tilesAll[22].transform.position.y + 0.25f, tilesAll[22].transform.position.z);
		GM.playerPath [2, 6] = new Vector3(tilesAll[15].transform.position.x, tilesAll[15].transform.position.y + 0.25f, tilesAll[15].transform.position.z);
		GM.playerPath [2, 7] = new Vector3(tilesAll[8].transform.position.x, tilesAll[8].transform.position.y + 0.25f, tilesAll[8].transform.position.z);
		GM.playerPath [2, 8] = new Vector3(tilesAll[9].transform.position.x, tilesAll[9].transform.position.y + 0.25f, tilesAll[9].transform.position.z);
		GM.playerPath [2, 9] = new Vector3(tilesAll[10].transform.position.x, tilesAll[10].transform.position.y + 0.25f, tilesAll[10].transform.position.z);
		GM.playerPath [2, 10] = new Vector3(tilesAll[11].transform.position.x, tilesAll[11].transform.position.y + 0.25f, tilesAll[11].transform.position.z);
		GM.playerPath [2, 11] = new Vector3(tilesAll[12].transform.position.x, tilesAll[12].transform.position.y + 0.25f, tilesAll[12].transform.position.z);

		GM.playerPath [2, 12] = new Vector3(tilesAll[19].transform.position.x, tilesAll[19].transform.position.y + 0.25f, tilesAll[19].transform.position.z);
		GM.playerPath [2, 13] = new Vector3(tilesAll[26].transform.position.x, tilesAll[26].transform.position.y + 0.25f, tilesAll[26].transform.position.z);
		GM.playerPath [2, 14] = new Vector3(tilesAll[33].transform.position.x, tilesAll[33].transform.position.y + 0.25f, tilesAll[33].transform.position.z);
		GM.playerPath [2, 15] = new Vector3(tilesAll[40].transform.position.x, tilesAll[40].transform.position.y + 0.25f, tilesAll[40].transform.position.z);
		GM.playerPath [2, 16] = new Vector3(tilesAll[39].transform.position.x, tilesAll[39].transform.position.y + 0.25f, tilesAll[39].transform.position.z);
		GM.playerPath [2, 17] = new Vector3(tilesAll[32].transform.position.x, tilesAll[32].transform.position.y + 0.25f, tilesAll[32].transform.position.z);
		GM.playerPath [2, 18] = new Vector3(tilesAll[25].transform.position.x, tilesAll[25].transform.position.y + 0.25f, tilesAll[25].transform.position.z);
		GM.playerPath [2, 19] = new Vector3(tilesAll[18].transform.position.x, tilesAll[18].transform.position.y + 0.25f, tilesAll[18].transform.position.z);
		GM.playerPath [2, 20] = new Vector3(tilesAll[17].transform.position.x, tilesAll[17].transform.position.y + 0.25f, tilesAll[17].transform.position.z);
		GM.playerPath [2, 21] = new Vector3(tilesAll[16].transform.position.x, tilesAll[16].transform.position.y + 0.25f, tilesAll[16].transform.position.z);
		GM.playerPath [2, 22] = new Vector3(tilesAll[23].transform.position.x, tilesAll[23].transform.position.y + 0.25f, tilesAll[23].transform.position.z);
		GM.playerPath [2, 23] = new Vector3(tilesAll[30].transform.position.x, tilesAll[30].transform.position.y + 0.25f, tilesAll[30].transform.position.z);
		GM.playerPath [2, 24] = new Vector3(tilesAll[31].transform.position.x, tilesAll[31].transform.position.y + 0.25f, tilesAll[31].transform.position.z);
		GM.playerPath [2, 25] = new Vector3(tilesAll[24].transform.position.x, tilesAll[24].transform.position.y + 0.25f, tilesAll[24].transform.position.z);


		// Seat 3 starts on tile 21 and enters on tile 22, which is seat 0's box 13. Its inner run
		// ends on tile 23 before the centre.
		GM.playerPath [3, 0] = new Vector3(tilesAll[21].transform.position.x, tilesAll[21].transform.position.y + 0.25f, tilesAll[21].transform.position.z);
		GM.playerPath [3, 1] = new Vector3(tilesAll[22].transform.position.x, tilesAll[22].transform.position.y + 0.25f, tilesAll[22].transform.position.z);
		GM.playerPath [3, 2] = new Vector3(tilesAll[15].transform.position.x, tilesAll[15].transform.position.y + 0.25f, tilesAll[15].transform.position.z);
		GM.playerPath [3, 3] = new Vector3(tilesAll[8].transform.position.x, tilesAll[8].transform.position.y + 0.25f, tilesAll[8].transform.position.z);
		GM.playerPath [3, 4] = new Vector3(tilesAll[9].transform.position.x, tilesAll[9].transform.position.y + 0.25f, tilesAll[9].transform.position.z);
		GM.playerPath [3, 5] = new Vector3(tilesAll[10].transform.position.x, tilesAll[10].transform.position.y + 0.25f, tilesAll[10].transform.position.z);
		GM.playerPath [3, 6] = new Vector3(tilesAll[11].transform.position.x, tilesAll[11].transform.position.y + 0.25f, tilesAll[11].transform.position.z);
		GM.playerPath [3, 7] = new Vector3(tilesAll[12].transform.position.x, tilesAll[12].transform.position.y + 0.25f, tilesAll[12].transform.position.z);
		GM.playerPath [3, 8] = new Vector3(tilesAll[19].transform.position.x, tilesAll[19].transform.position.y + 0.25f, tilesAll[19].transform.position.z);
		GM.playerPath [3, 9] = new Vector3(tilesAll[26].transform.position.x, tilesAll[26].transform.position.y + 0.25f, tilesAll[26].transform.position.z);
		GM.playerPath [3, 10] = new Vector3(tilesAll[33].transform.position.x, tilesAll[33].transform.position.y + 0.25f, tilesAll[33].transform.position.z);
		GM.playerPath [3, 11] = new Vector3(tilesAll[40].transform.position.x, tilesAll[40].transform.position.y + 0.25f, tilesAll[40].transform.position.z);

		GM.playerPath [3, 12] = new Vector3(tilesAll[39].transform.position.x, tilesAll[39].transform.position.y + 0.25f, tilesAll[39].transform.position.z);
		GM.playerPath [3, 13] = new Vector3(tilesAll[38].transform.position.x, tilesAll[38].transform.position.y + 0.25f, tilesAll[38].transform.position.z);
		GM.playerPath [3, 14] = new Vector3(tilesAll[37].transform.position.x, tilesAll[37].transform.position.y + 0.25f, tilesAll[37].transform.position.z);
		GM.playerPath [3, 15] = new Vector3(tilesAll[36].transform.position.x, tilesAll[36].transform.position.y + 0.25f, tilesAll[36].transform.position.z);
		GM.playerPath [3, 16] = new Vector3(tilesAll[29].transform.position.x, tilesAll[29].transform.position.y + 0.25f, tilesAll[29].transform.position.z);
		GM.playerPath [3, 17] = new Vector3(tilesAll[30].transform.position.x, tilesAll[30].transform.position.y + 0.25f, tilesAll[30].transform.position.z);
		GM.playerPath [3, 18] = new Vector3(tilesAll[31].transform.position.x, tilesAll[31].transform.position.y + 0.25f, tilesAll[31].transform.position.z);
		GM.playerPath [3, 19] = new Vector3(tilesAll[32].transform.position.x, tilesAll[32].transform.position.y + 0.25f, tilesAll[32].transform.position.z);
		GM.playerPath [3, 20] = new Vector3(tilesAll[25].transform.position.x, tilesAll[25].transform.position.y + 0.25f, tilesAll[25].transform.position.z);
		GM.playerPath [3, 21] = new Vector3(tilesAll[18].transform.position.x, tilesAll[18].transform.position.y + 0.25f, tilesAll[18].transform.position.z);
		GM.playerPath [3, 22] = new Vector3(tilesAll[17].transform.position.x, tilesAll[17].transform.position.y + 0.25f, tilesAll[17].transform.position.z);
		GM.playerPath [3, 23] = new Vector3(tilesAll[16].transform.position.x, tilesAll[16].transform.position.y + 0.25f, tilesAll[16].transform.position.z);
		GM.playerPath [3, 24] = new Vector3(tilesAll[23].transform.position.x, tilesAll[23].transform.position.y + 0.25f, tilesAll[23].transform.position.z);
		GM.playerPath [3, 25] = new Vector3(tilesAll[24].transform.position.x, tilesAll[24].transform.position.y + 0.25f, tilesAll[24].transform.position.z);
	}
}
