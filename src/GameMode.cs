/// <summary>
/// Game modes; GameManager.gameMode starts as NormalMode and OnChangeMode replaces it.
/// </summary>
public enum GameMode {
	NormalMode,
	EasyMode
}
