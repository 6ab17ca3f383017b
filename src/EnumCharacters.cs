/// <summary>
/// Character kinds; SquareShop's saved unlock key is "Unlocked" plus the kind's name.
/// </summary>
public enum EnumCharacters {
	None,
	RandomSquareGuy,
	SquareGuy,
	Squarosaurus,
	Squareman
}
