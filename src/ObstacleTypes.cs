/// <summary>
/// Obstacle types, with the same three names in the same order as EnumObstacleAnim.
/// </summary>
public enum ObstacleTypes {
	None,
	LeftRight,
	UpDown
}
