/// <summary>
/// Each value indexes SFX.clips.
/// </summary>
public enum Sounds {
	Button
}
