/// <summary>
/// The states LudoGameManager.SetGameState takes. Menu, PlayerSetup and LudoGame are loaded as the
/// scenes of the same name; the others change the state of the scene on show.
/// </summary>
public enum GameState {
	Menu,
	PlayerSetup,
	LudoGame,
	Pause,
	Resume,
	Settings,
	GameOver,
	Quit
}

/// <summary>
/// Raised by SetGameState after every change of state.
/// </summary>
public delegate void OnStateChangeHandler();
