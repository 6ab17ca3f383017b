using UnityEngine;

/// <summary>
/// Shows one character of the shop, in the list look or the larger HQ look, in its normal view, dark
/// (a cross-promoted character not yet activated) or grey (locked).
/// </summary>
public class GUICharacter : MonoBehaviour {

	public enum View {
		Normal,
		Dark,
		Grey
	}

	public ShowCharacter showCharacter;

	/// <summary>
	/// The point the character hangs from; ShopItem swings it.
	/// </summary>
	public GameObject connectedAnchor;

	public bool isHQ;

	public View view;

	public void InitCharacters (EnumCharacters type) {
		ShowCharacter(type, false);
	}

	/// <summary>
	/// The list look; animated is unused here, the look changes at once.
	/// </summary>
	public void ShowCharacter (EnumCharacters type, bool animated) {
		isHQ = false;
		showCharacter.ActiveCharacter(type);
	}

	public void ShowCharacterHQ (EnumCharacters type, bool animated) {
		isHQ = true;
		showCharacter.ActiveCharacter(type);
	}

	public void SetNormalView () {
		view = View.Normal;
	}

	public void SetDarkView () {
		view = View.Dark;
	}

	public void SetGreyView () {
		view = View.Grey;
	}

	public void HidePanel () {
		showCharacter.DeactiveAllCharacters();
	}
}
