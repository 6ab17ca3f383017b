/// <summary>
/// Obstacle animation choices; None, the first, is any such field's default.
/// </summary>
public enum EnumObstacleAnim {
	None,
	LeftRight,
	UpDown
}
