using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using UnityEngine.Analytics;

public class LudoGameManager
{
	public int nextPlayer, lastPlayer, diceScore, diceScoreTemp, diceScoreTemp2, numberOfTiles = 49, gotPawn, arrowed, freeTurn, numberOfPawns, gameMusic = 1, gameSounds = 1;
	public float rotationsPerMinute = 10.0f; 	//speed for rotating selected pawn
	public float distanceBnPawns = 0.5f;    	//distance between two pawns in a tile
	public Vector3[,] pawnPos = new Vector3[4, 4];	    //position of pawns on tiles
	public GameObject[,] newPawn = new GameObject[4, 4];    //temp pawn storage for animation
	//different arrows for red,green,ylw and blue... indexed in the same order

	public GameObject[] greenArrows = new GameObject[4];
	public GameObject[] invArrows = new GameObject[4];

	/// <summary>
	/// Evaluated once, when the singleton is constructed, so it holds the frame time of that moment
	/// rather than a per-frame value.
	/// </summary>
	public float step = 0.01f * Time.deltaTime;
	public AudioClip bcgMusic;
	public float rotateSpeed = 10;
	public string[,] player = new string[4, 6];		//player[Turn, colorCode] = { <H or R for Human/Robot>,<name>,<color>,<hitFlag>,<AFK flag>} 
													//hitFlag, freeTurn, arrowed,rightPawnTouch resets after player made a move
	public int[,] boxNumber = new int[4, 4];		//which pawns are in box?
	public int[,] pawnInBox = new int[16, 2];		//colorCode,pawnNumber : stores the colorCode to which pawn on the 
	                                                //square belongs.Useful for checking if hit happened on other player.
	public int[] arrow = new int[4];				//pawn number that should move - index corresponds to the player
	public Vector3[,] playerPath = new Vector3[4, 26];
	public Vector3[,] tempAddPawnPos = new Vector3[8, 8];
	public int blinkCount = 0;
	public int playButtonCount;
	public int displayAd = 0;
	private static LudoGameManager instance = null;
	private AdSize bottomAdSize = new AdSize (320, 100);
	private AdSize bottomSmallAdSize = new AdSize (468, 60);
	private AdSize rightAdSize = new AdSize (50, 300);
	private AdSize leftAdSize = new AdSize (50, 300);
	private AdRequest.Builder adRequestBuilder = new AdRequest.Builder();	//every ad request is built here, so test devices added to it reach every later load
	public int freeDiceTurn;
	public BannerView bottomBannerView,bottomSmallBanner;
	public NativeExpressAdView nativeExpressAdView;

	private BannerView leftBannerView;
	private BannerView rightBannerView;
	public InterstitialAd interstitial;

	public string playerStringScore = string.Empty;
	public int googleLogin;
	public int playerScore;
	public string adUnitId = "YOUR_BANNER_AD_UNIT_ID";
	public string adUnitIdInter = "YOUR_INTERSTITIAL_AD_UNIT_ID";


	public event OnStateChangeHandler OnStateChange;

	public GameState gameState { get; private set; }

	protected LudoGameManager ()
	{
	}

	public static LudoGameManager Instance
	{
		get
		{
			if (instance == null)
			{
				// Created on first access; the constructor is protected, so outside subclasses
				// this is the only way to get one.
				instance = new LudoGameManager();
			}
			return instance;
		}
	}


	/// <summary>
	/// Every branch raises OnStateChange without a null check, so at least one handler must be
	/// subscribed before this is called.
	/// </summary>
	public void SetGameState(GameState state)
	{
		gameState = state;
		if (state == GameState.Pause)
		{
			
			// A time scale of 0 stops time-scaled updates and animations until Resume sets it back
			// to 1.
			Time.timeScale = 0f;
			OnStateChange();
		}
		else if (state == GameState.Resume)
		{
			Time.timeScale = 1f;
			OnStateChange();
		}
		else if (state == GameState.Settings)
		{
			OnStateChange();
		}
		else if (state == GameState.GameOver)
		{
			OnStateChange();
		}
		else if (state == GameState.Quit)
		{
			// Handlers run before quitting; clearing instance makes the next Instance access build
			// a fresh manager.
			OnStateChange();
			Application.Quit();
			instance = null;
		}
		else
		{
			// Any state not handled above is loaded as a scene whose name must equal the enum
			// member's name.
			UnityEngine.SceneManagement.SceneManager.LoadScene(state.ToString());
			OnStateChange();
		}
	}

	public void RequestInterstitial()
	{		
		interstitial = new InterstitialAd (adUnitIdInter);
		interstitial.OnAdClosed += HandleOnAdClosed;
		AdRequest request = adRequestBuilder.Build();
		interstitial.LoadAd(request); 	
	}

	public void displayBottomBanner(){
		bottomBannerView = new BannerView (adUnitId, bottomAdSize, AdPosition.Bottom);
		AdRequest request = adRequestBuilder.Build();
		bottomBannerView.LoadAd(request);
	}
	public void displayBottomSmallBanner(){
		bottomSmallBanner = new BannerView (adUnitId, bottomSmallAdSize, AdPosition.Bottom);
		AdRequest request = adRequestBuilder.Build();
		bottomSmallBanner.LoadAd(request);
	}
	public void RequestNativeExpressAdView()
	{		
		nativeExpressAdView = new NativeExpressAdView(adUnitId, bottomAdSize, AdPosition.Bottom);
		nativeExpressAdView.LoadAd(adRequestBuilder.Build());
	}
		
	public void HandleOnAdClosed(object sender, EventArgs args)
	{
		interstitial.Destroy();
	}
	/// <summary>
	/// The interstitial, the native express ad and the small banner must all have been created
	/// before this is called.
	/// </summary>
	public void closeAd(){
		interstitial.Destroy();
		nativeExpressAdView.Destroy();
		bottomSmallBanner.Destroy();
	}
	public void HandleOnBottomAdClosed()
	{
		bottomBannerView.Destroy();
	}
	public void HandleOnBottomSmallAdClosed()
	{
		bottomSmallBanner.Destroy();
		// Resetting displayAd happens only here, not in the other close handlers.
		displayAd = 0;		
	}

	public void AddTestAndroidDevice(){
		adRequestBuilder
			.AddTestDevice(AdRequest.TestDeviceSimulator)
			.AddTestDevice("YOUR_TEST_DEVICE_ID");
	}

	/// <summary>
	/// Only slots 0 and 2 get a name; slots 1 and 3 start with type "N" and an empty name. Column 5
	/// is set to "0" for every slot.
	/// </summary>
	public void setDefaultPlayers()
	{
		player[0, 0] = "H";
		player[0, 1] = "Enter Your Name";
		player[0, 2] = "red";
		player[0, 3] = "N";
		player[0, 4] = "N";
		player[0, 5] = "0";
		player[1, 0] = "N";
		player[1, 1] = string.Empty;
		player[1, 2] = "brown";
		player[1, 3] = "N";
		player[1, 4] = "N";
		player[1, 5] = "0";
		player[2, 0] = "R";
		player[2, 1] = "Chitti";
		player[2, 2] = "green";
		player[2, 3] = "N";
		player[2, 4] = "N";
		player[2, 5] = "0";
		player[3, 0] = "N";
		player[3, 1] = string.Empty;
		player[3, 2] = "blue";
		player[3, 3] = "N";
		player[3, 4] = "N";
		player[3, 5] = "0";
	}

	/// <summary>
	/// Sets both columns (colorCode, pawnNumber) of all 16 rows to -1; count only alternates 0 then
	/// 1 within a row.
	/// </summary>
	public void resetPawnInBox()						//initialise pawns in box array in start of the game
	{
		int count = 0;
		for (int i = 0; i < 16; i++)
		{
			pawnInBox[i, count] = -1;
			count++;
			pawnInBox[i, count] = -1;
			count = 0;
		}
	}

	public void resetHitFlag()
	{
		player[0, 3] = "N";
		player[1, 3] = "N";
		player[2, 3] = "N";
		player[3, 3] = "N";
	}

	public void getSettings()
	{
		// Reads only when both keys exist; otherwise it stores the current values (1 by default),
		// so the next launch finds both.
		if (PlayerPrefs.HasKey("Music") && PlayerPrefs.HasKey("Sounds")) {
			gameMusic = PlayerPrefs.GetInt ("Music");
			gameSounds = PlayerPrefs.GetInt ("Sounds");
		} else {
			setSettings ();
		}
	}

	public void setSettings()
	{
		PlayerPrefs.SetInt ("Music", gameMusic);
		PlayerPrefs.SetInt ("Sounds", gameSounds);
	}

	public void activateGameService()
	{
		// Create client configuration
		PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
		// Enable debugging output (recommended)
		PlayGamesPlatform.DebugLogEnabled = true;
		// Initialize and activate the platform
		PlayGamesPlatform.InitializeInstance(config);
		PlayGamesPlatform.Activate();
	}

	/// <summary>
	/// The stored flag is what silentSignIn reads on the next launch.
	/// </summary>
	public void SignInCallback(bool success)
	{
		if (success)
		{
			googleLogin = 1;
			PlayerPrefs.SetInt ("googleLogin", googleLogin);
		}
		else
		{
			googleLogin = 0;
			PlayerPrefs.SetInt ("googleLogin", googleLogin);
		}
	}

	public void SignIn()
	{
		// Acts as a toggle: it signs in when signed out and signs out when signed in.
		if (!PlayGamesPlatform.Instance.localUser.authenticated)
		{
			// Sign in with Play Games Services, showing the consent dialog
			// by setting the second parameter to isSilent=false.
			PlayGamesPlatform.Instance.Authenticate(SignInCallback, false);
		}
		else
		{
			// Sign out of play games
			PlayGamesPlatform.Instance.SignOut();
			googleLogin = 0;
			PlayerPrefs.SetInt ("googleLogin", googleLogin);
		}
	}

	public void silentSignIn()
	{
		// Does nothing until a sign-in result has been stored. A stored 1 without an authenticated
		// user triggers Authenticate again.
		if (PlayerPrefs.HasKey ("googleLogin")) {
			googleLogin = PlayerPrefs.GetInt ("googleLogin");
			if (PlayGamesPlatform.Instance.localUser.authenticated) {
				googleLogin = 1;
				PlayerPrefs.SetInt ("googleLogin", googleLogin);
			} else if (googleLogin == 1 && !PlayGamesPlatform.Instance.localUser.authenticated) {
				PlayGamesPlatform.Instance.Authenticate (SignInCallback, false);
			} else {
				googleLogin = 0;
				PlayerPrefs.SetInt ("googleLogin", googleLogin);
			}
		}
	}

	public void ShowAchievements()
	{
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			// show achievements UI
			PlayGamesPlatform.Instance.ShowAchievementsUI();
		}
		else
		{
			googleLogin = 0;
			PlayerPrefs.SetInt ("googleLogin", googleLogin);
		}
	}

	public void incermentEvent()				// increments the game event
	{
		if (Social.localUser.authenticated){
			PlayGamesPlatform.Instance.Events.IncrementEvent ("YOUR_EVENT_ACHIEVEMENT_ID",1);
		}else{
			googleLogin = 0;
			PlayerPrefs.SetInt ("googleLogin", googleLogin);
		}
	}
	public void reportAchievement()				//reports achievement progress
	{
		if (Social.localUser.authenticated){
			PlayGamesPlatform.Instance.ReportProgress ("YOUR_EVENT_ACHIEVEMENT_ID",100.0f,success => {}); 
			PlayGamesPlatform.Instance.IncrementAchievement("YOUR_EVENT_ACHIEVEMENT_ID", 1, success => {});
		}
	}
	public void ShowLeaderboards()
	{
		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			// show leaderboard UI
			PlayGamesPlatform.Instance.ShowLeaderboardUI("YOUR_LEADERBOARD_ID");
		}
		else
		{
			googleLogin = 0;
			PlayerPrefs.SetInt ("googleLogin", googleLogin);
		}
	}

	public void getLeaderboardScore()
	{
		// Player-centred with one row, so only the signed-in player's own entry is fetched. A
		// player with no score posted yet has no entry, and the score string is left empty.
		PlayGamesPlatform.Instance.LoadScores("YOUR_LEADERBOARD_ID",
			LeaderboardStart.PlayerCentered, 1, LeaderboardCollection.Public, LeaderboardTimeSpan.AllTime, (LeaderboardScoreData data) => {
			playerStringScore = data.PlayerScore != null ? data.PlayerScore.formattedValue : string.Empty;
		});
	}

	public void updateLeaderBoard(){

		if (PlayGamesPlatform.Instance.localUser.authenticated)
		{
			// Relies on getLeaderboardScore's asynchronous callback having filled
			// playerStringScore; if it is empty or not a plain integer, playerScore becomes 0 and
			// 1 is reported. For "41", 42 is reported.
			int.TryParse (playerStringScore, out playerScore);
			int newscore = playerScore + 1;
			PlayGamesPlatform.Instance.ReportScore(newscore, "YOUR_LEADERBOARD_ID", (bool success) => Debug.Log("(Lollygagger) Leaderboard update success: " + success));
		}
		else
		{
			googleLogin = 0;
			PlayerPrefs.SetInt ("googleLogin", googleLogin);
		}
	}

	private static bool AudioBegin = false;
}
