/*
 * Holds one character's cross-promotion record: its type, the type's cached name, an app ID and an
 * activation flag, with a log dump.
 */
using UnityEngine;

public class CrossPromoCharacter {
	public EnumCharacters type;

	public string appID = string.Empty;

	public string stringType;

	public bool isActivated;

	public CrossPromoCharacter (EnumCharacters type, string appID, bool isActivated) {
		this.type = type;
		stringType = type.ToString();
		this.appID = appID;
		this.isActivated = isActivated;
	}

	public void Print() {
		Debug.Log(type.ToString() + " " + stringType+ " " + appID+ " " + isActivated);
	}
}
