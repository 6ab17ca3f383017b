/*
 * Shows one shop character in a panel, tinting it by unlock state and swinging its anchor in
 * Update while shown. ShowPanel sets up a random swing and refreshes the view. ShowItem and
 * HideItem switch between high-quality and normal rendering and z depth. Bought refreshes the
 * view, shows the item and plays small cubes that clear after three seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour {
	private enum RotateTarget
	{
		Left,
		Right,
		Center
	}

	public EnumCharacters type;

	public GUICharacter guiCharacter;

	public SmallCubesController smallCubesController;

	private bool left = true;

	private float maxAngle = 30f;

	private float angleSpeed = 2f;

	private bool isShowed;

	public AnimationCurve curve;

	private Image background;

	private bool showedItem;

	private RotateTarget currentRotateTarget;

	private float step;

	public void ShowPanel() {
		SetProperView();
		guiCharacter.gameObject.SetActive(true);
		guiCharacter.InitCharacters(type);
		isShowed = true;
		// A random amplitude of 10 to 20 degrees and a random 0 to 10 time offset keep items from
		// swinging in step.
		maxAngle = UnityEngine.Random.Range(10f, 20f);
		angleSpeed = UnityEngine.Random.Range(0f, 10f);
		smallCubesController.DeactiveSmallCubes();
	}

	private void HidePanel() {
		guiCharacter.gameObject.SetActive(false);
		smallCubesController.DeactiveSmallCubes();
		guiCharacter.HidePanel();
		isShowed = false;
	}
	
	public void SetProperView () {
		bool unlocked = SquareShop.IsCharacterUnlocked(type);

		// RandomSquareGuy always looks normal; locked cross-promo characters stay dark until
		// activated, and other locked ones are grey.
		if (unlocked || type == EnumCharacters.RandomSquareGuy) {
			guiCharacter.SetNormalView();
		} else if (SquareShop.ins.IsCrossPromoCharacter(type)) {
			bool crossPromotedUnlocked = SquareShop.ins.IsCrossPromoActivated(type);
			
			if (!crossPromotedUnlocked) {
				guiCharacter.SetDarkView();
			} else {
				guiCharacter.SetNormalView();
			}
		} else {
			guiCharacter.SetGreyView();
		}
	}

	public void Bought() {
		SetProperView();
		ShowItem();
		smallCubesController.SetSmallCubes(Vector2.zero, guiCharacter.showCharacter.showedCharacter);

		StartCoroutine("BoughtCoro");
	}

	private IEnumerator BoughtCoro() {
		yield return new WaitForSeconds(3.0F);
		smallCubesController.DeactiveSmallCubes();
	}

	public void ShowItem () {
		guiCharacter.ShowCharacterHQ(type, false);
		SetProperView();

		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, -1);
	}

	public void HideItem () {
		guiCharacter.ShowCharacter(type, false);
		SetProperView();

		transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 1);
	}
	
	public void ButtonPressed () {
	}
	
	private void Update() {
		if(!isShowed) {
			return;
		}

		// angleSpeed is added to Time.time, shifting the curve's phase; a curve value of 0 gives
		// +maxAngle and 1 gives -maxAngle.
		guiCharacter.connectedAnchor.transform.rotation = Quaternion.Lerp(Quaternion.Euler(0, 0, maxAngle), Quaternion.Euler(0, 0, -maxAngle), curve.Evaluate(Time.time + angleSpeed));
	}
}
