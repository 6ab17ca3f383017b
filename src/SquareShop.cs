using UnityEngine;
using System.Collections.Generic;

public class SquareShop : MonoBehaviour {

	public static SquareShop ins;

	/// <summary>
	/// Characters unlocked by installing another app; isActivated is set once that app is installed.
	/// </summary>
	public List<CrossPromoCharacter> crossPromoCharacters = new List<CrossPromoCharacter>();

	void Awake () {
		ins = this;
	}

	/// <summary>
	/// Unlocked when Conf.unlockedAll is set or a purchase saved "Unlocked" + the type's name as 1.
	/// </summary>
	public static bool IsCharacterUnlocked (EnumCharacters type) {
		return Conf.unlockedAll || PlayerPrefs.GetInt("Unlocked" + type.ToString(), 0) == 1;
	}

	public bool IsCrossPromoCharacter (EnumCharacters type) {
		return crossPromoCharacters.Exists(character => character.type == type);
	}

	public bool IsCrossPromoActivated (EnumCharacters type) {
		return crossPromoCharacters.Exists(character => character.type == type && character.isActivated);
	}
}
