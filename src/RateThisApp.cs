/*
 * Runs a rating dialog whose UI elements are found by child name in Awake; it then starts hidden
 * with Update disabled. Show(RTAType) turns the component and root back on, hides the panel that
 * was showing before and activates the chosen panel's elements. While enabled, Update turns
 * Escape, star drags and button taps into hits by testing the pointer against each button's
 * rectangle. PrepareToFireEvent then decides the outcome. Ratings above three raise the success
 * event. Lower ratings switch to the Email panel, and the next RateBtn tap raises the
 * success-with-mail event. Awake must run before any Show, Hide or Update call, since they all use
 * the fields it fills.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class RateThisApp : MonoBehaviour
{
	/// <summary>
	/// Static events, so a subscriber hears every instance of the dialog. Nothing here removes
	/// handlers.
	/// </summary>
	public static event Action RateThisAppFailEvent;
	public static event Action<int> RateThisAppSuccessEvent;
	public static event Action<int, string> RateThisAppSuccessWithMailEvent;

	public enum RTAType
	{
		Hidden,
		Rate,
		Email,
		Like,
		Continue
	}

	/// <summary>
	/// Returns the text of the suggestion input box, or an empty string while that box has not been
	/// found yet (before Awake).
	/// </summary>
	public string suggestionText
	{
		get
		{
            if (suggestionBox == null)
            {
                return string.Empty;
            }

			return suggestionBox.value;
		}
	}

	public string emailText = "emailText";
	public string initialText = "Rate this application";
	public string likeText = "If yout like our game,\nplease take the time\nto give us\na nice review.\nIt really helps.";
	public string continueText = "[ffee22]Continue from here!\n[ffffff]Please, rate our game and get\n[ffee22]\"permanent second chance\"[ffffff]\nfor free!";

    public string defaultButtonOff = "rate_default_button";
    public string defaultButtonOn = "rate_default_button_on";

	/// <summary>
	/// Starts at -1 for "no rating yet". GiveStars(0) later clears a rating back to no stars lit.
	/// </summary>
	private int givenStars = -1;

	private RTAType rtaType;
	private Transform rtaRoot;
	private List<RateButton> stars;
	private RTAUILabel rateChoose;
	/// <summary>
	/// Keeps the star count chosen before the Email panel opened, so the mail event reports that
	/// rating and not a later one.
	/// </summary>
	private int lastStars;
	private Camera rtaCamera;
	private RTAUIInput suggestionBox;
	private List<RateButton> rateButtons;
	private RateButton currentTouched;
	private RateButton previousTouched;
	private RateButton currentButton;
	private RateButton previousButton;
	private RTAUILabel rateThisAppText;
	private RTAUILabel rateLikeText;
	private RTAUISprite rateLikeIcon;
	private RTAUILabel rateContinueText;
	private Vector2 closeBtnSize;

	/// <summary>
	/// True while the Email panel is waiting for its send tap. PrepareToFireEvent reads it to pick
	/// its branch.
	/// </summary>
	private bool mailComposer;
	private bool inStarArea;

	void Awake()
	{
        rtaRoot = transform.FindChild("UI Root");

		Transform starTransform = rtaRoot.FindChild("Stars");

		stars = new List<RateButton>();
		// Star children must be named "1" to "N". List index i holds the star named i+1, and
		// Update parses that name back into the star count.
		for(int i = 1; i <= starTransform.childCount; ++i)
		{
			stars.Add(new RateButton(starTransform.FindChild(i.ToString()).gameObject));
		}

		rateChoose = rtaRoot.FindChild("RatingChoose").GetComponent<RTAUILabel>();

		rateButtons = new List<RateButton>();
		// The order is relied on elsewhere: index 0 is the close button and index 1 is the
		// rate/send button.
		rateButtons.Add(new RateButton(rtaRoot.FindChild("CloseBtn").gameObject));
		rateButtons.Add(new RateButton(rtaRoot.FindChild("RateBtn").gameObject));

		// Records the close button's size before any press, so SetButtonState can restore it after
		// shrinking it.
		closeBtnSize = new Vector2(rateButtons[0].sprite.width, rateButtons[0].sprite.height);

		rtaCamera = rtaRoot.FindChild("Camera").GetComponent<Camera>();

		rateThisAppText = rtaRoot.FindChild("Text").GetComponent<RTAUILabel>();
		rateThisAppText.text = initialText;

		rateLikeText = rtaRoot.FindChild("LikeText").GetComponent<RTAUILabel>();
		rateLikeText.text = likeText;

		rateLikeIcon = rtaRoot.FindChild("LikeIcon").GetComponent<RTAUISprite>();

		rateContinueText = rtaRoot.FindChild("ContinueText").GetComponent<RTAUILabel>();
		rateContinueText.text = continueText;

		suggestionBox = rtaRoot.FindChild("TextBox").GetComponent<RTAUIInput>();

		rtaType = RTAType.Hidden;
		rtaRoot.gameObject.SetActive(false);
		enabled = false;
	}

	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			if(RateThisAppFailEvent != null)
			{
				RateThisAppFailEvent();
			}

			mailComposer = false;
			Show(false);
		}

		if(rtaType == RTAType.Rate)
		{
			if(Input.GetMouseButtonDown(0))
			{
                // In Rate mode, a press on a star sets the rating at once. inStarArea remembers
                // whether the press began on a star, so dragging only changes the rating for
                // presses that started there.
                currentTouched = CastHit(Input.mousePosition, stars);

				if(currentTouched != null)
				{
					int touched = int.Parse(currentTouched.btnObject.name);
					GiveStars(touched);

					inStarArea = true;
				}
				else
				{
					inStarArea = false;
				}

				previousTouched = currentTouched;
			}

			if(inStarArea && Input.GetMouseButton(0))
			{
                currentTouched = CastHit(Input.mousePosition, stars);

				if(currentTouched != null)
				{
					int touched = int.Parse(currentTouched.btnObject.name);
					GiveStars(touched);
				}
			}

			if(Input.GetMouseButtonUp(0))
			{
				// currentTouched is updated while dragging, so this checks that the release is
				// over the last star touched. In that case the rating is submitted as if the rate
				// button were tapped. A release anywhere else clears all stars.
				if(currentTouched != null && currentTouched == CastHit(Input.mousePosition, stars))
				{
					int touched = int.Parse(currentTouched.btnObject.name);
					GiveStars(touched);

					PrepareToFireEvent(rateButtons[1]);
				}
				else
				{
					GiveStars(0);
				}
			}
		}

		// Button handling runs in every mode. A press shows the pressed look and un-presses the
		// previous button. A release fires only if it lands on the same button that was pressed.
		if(Input.GetMouseButtonDown(0))
		{
            currentButton = CastHit(Input.mousePosition, rateButtons);

			if(currentButton != previousButton && previousButton != null)
			{
				SetButtonState(previousButton, false);
			}

			if(currentButton != null)
			{
				SetButtonState(currentButton, true);
			}

			previousButton = currentButton;
		}

		if(Input.GetMouseButtonUp(0))
		{
			currentButton = CastHit(Input.mousePosition, rateButtons);

			if(currentButton != previousButton)
			{
				if(previousButton != null)
				{
					SetButtonState(previousButton, false);
				}

				if(currentButton != null)
				{
					SetButtonState(currentButton, false);
				}
			}
			else
			{
				if(currentButton != null)
				{
					SetButtonState(currentButton, false);

					PrepareToFireEvent(currentButton);
				}
			}

			previousButton = currentButton;
		}
	}

    private RateButton CastHit(Vector3 position, List<RateButton> buttons)
    {
        // The screen point is turned into a world point by the dialog's camera, and z is dropped
        // by the Vector2 conversion. The first button in list order whose rectangle contains it
        // wins.
        Vector2 pos = rtaCamera.ScreenToWorldPoint(position);

		for(int i = 0; i < buttons.Count; ++i)
		{
			if(buttons[i].btnRect.Contains(pos))
			{
				return buttons[i];
			}
		}

		return null;
	}

	private void GiveStars(int starToGive)
	{
		givenStars = starToGive;
		// Sprite family for each star position. This array has five entries, so the stars list
		// must not hold more than five. Example: GiveStars(3) lights stars 0 to 2 as bad, bad,
		// medium "_on" and leaves 3 and 4 as happy "_off".
		string[] starType = { "bad", "bad", "medium", "happy", "happy" };

		for(int i = 0; i < stars.Count; ++i)
		{
			SetStarSprite(stars[i].sprite, (givenStars > i),starType[i]);
		}
	}

	private void SetButtonState(RateButton button, bool state)
	{
		if(button != null)
		{
			// "Close" is checked before "Rate". While pressed, the close sprite shrinks to 80%: a
			// 100x50 button becomes 80x40, then goes back to the size saved in Awake.
			if(button.btnObject.name.Contains("Close"))
			{
				if(state)
				{
					button.sprite.width = Mathf.RoundToInt(closeBtnSize.x * 0.8f);
					button.sprite.height = Mathf.RoundToInt(closeBtnSize.y * 0.8f);
				}
				else
				{
					button.sprite.width = Mathf.RoundToInt(closeBtnSize.x);
					button.sprite.height = Mathf.RoundToInt(closeBtnSize.y);
				}
			}
			else if(button.btnObject.name.Contains("Rate"))
			{
                if (state)
                {
                    button.sprite.spriteName = defaultButtonOn;
                }
                else
                {
                    button.sprite.spriteName = defaultButtonOff;
                }
			}
		}
	}

	private void PrepareToFireEvent(RateButton button)
	{
        Debug.Log("PrepareToFireEvent " + button.btnObject.name);

		// Close always raises the fail event and leaves mail mode before hiding.
		if(button.btnObject.name.Contains("Close"))
		{
            if (RateThisAppFailEvent != null)
            {
                RateThisAppFailEvent();
            }

			mailComposer = false;
			Show(false);
		}
		else
		{
            // In mail mode, only a RateBtn (send) tap completes. It reports lastStars and the
            // input label's text, and other buttons are ignored.
            if (mailComposer)
            {
                if (button.btnObject.name.Contains("RateBtn"))
                {
                    mailComposer = false;
                    Show(false);

                    if (RateThisAppSuccessWithMailEvent != null)
                    {
                        RateThisAppSuccessWithMailEvent(lastStars, suggestionBox.label.text);
                    }
                }
            }
			else
			{
				// Four or five stars count as success and close the dialog.
				if(givenStars > 3)
				{
					if(RateThisAppSuccessEvent != null)
					{
						RateThisAppSuccessEvent(givenStars);
					}
					Show(false);
				}
				else
				{
                    if (mailComposer)
                    {
                        if(RateThisAppSuccessWithMailEvent != null)
                        {
                            RateThisAppSuccessWithMailEvent(givenStars, suggestionBox.label.text);
                        }

                        Show(false);
                    }
                    else
                    {
                        // Three or fewer stars: keep the rating, open the Email panel, and set
                        // mailComposer. The next RateBtn tap then goes through the mail branch
                        // above.
                        lastStars = givenStars;

                        Show(RTAType.Email);

                        mailComposer = true;
                    }
				}
			}
		}
	}

	public void Show(bool active)
	{
		if(active)
		{
			Show(RTAType.Rate);
		}
		else
		{
			// The root is deactivated and Update stops; rtaType stays, so the next Show hides that
			// panel first.
			rtaRoot.gameObject.SetActive(active);
			enabled = false;
		}
	}

	/// <summary>
	/// enabled is set before the rest so Update resumes. The old panel is hidden only when the type
	/// changes, so showing the same type again just re-activates its elements.
	/// </summary>
	public void Show(RTAType type)
	{
		enabled = true;
		rtaRoot.gameObject.SetActive(true);

		if(rtaType != type)
		{
			Hide(rtaType);
		}

		rtaType = type;

		switch(type)
		{
		case RTAType.Continue:

			rateContinueText.gameObject.SetActive(true);
			rateButtons[1].btnObject.SetActive(true);

			break;

		case RTAType.Email:

			suggestionBox.gameObject.SetActive(true);
			rateButtons[1].btnObject.SetActive(true);
			rateThisAppText.gameObject.SetActive(true);

			rateThisAppText.text = emailText;

			// Relabels the rate button as the send button. The path is searched each time this
			// panel opens.
			RTAUILabel btnText = rtaRoot.FindChild("RateBtn/Text").GetComponent<RTAUILabel>();
			btnText.text = "Send Mail";

			break;

		case RTAType.Like:

			rateLikeIcon.gameObject.SetActive(true);			
			rateLikeText.gameObject.SetActive(true);
            rateButtons[1].btnObject.SetActive(true);

			break;

		case RTAType.Rate:

			// The Rate panel turns off every other panel's elements and the rate button. This
			// leaves a star release as the way to submit a rating.
			rateThisAppText.gameObject.SetActive(true);
			rateThisAppText.text = initialText;

			for(int i = 0; i < stars.Count; ++i)
			{
				stars[i].btnObject.SetActive(true);
			}

			rateChoose.gameObject.SetActive(true);

			rateLikeIcon.gameObject.SetActive(false);
			rateLikeText.gameObject.SetActive(false);
			rateContinueText.gameObject.SetActive(false);
			suggestionBox.gameObject.SetActive(false);
			rateButtons[1].btnObject.SetActive(false);

			break;

		// Hidden has no case here. Show(RTAType.Hidden) activates the root without showing any
		// panel elements.
		default:
			break;
		}
	}

	public void Hide(RTAType type)
	{
		switch(type)
		{
		case RTAType.Continue:

			rateThisAppText.gameObject.SetActive(false);
			rateContinueText.gameObject.SetActive(false);
			rateButtons[1].btnObject.SetActive(false);

			break;

		case RTAType.Email:

			rateThisAppText.gameObject.SetActive(false);
			suggestionBox.gameObject.SetActive(false);
			rateButtons[1].btnObject.SetActive(false);

			break;

		// Hidden turns off every panel element. It is what the first Show hides, because Awake set
		// rtaType to Hidden.
		case RTAType.Hidden:

			rateThisAppText.gameObject.SetActive(false);
			rateContinueText.gameObject.SetActive(false);
			suggestionBox.gameObject.SetActive(false);
			rateButtons[1].btnObject.SetActive(false);
			rateLikeIcon.gameObject.SetActive(false);
			rateLikeText.gameObject.SetActive(false);

			for(int i = 0; i < stars.Count; ++i)
			{
				stars[i].btnObject.SetActive(false);
			}
			
			rateChoose.gameObject.SetActive(false);

			break;

		case RTAType.Like:

			rateThisAppText.gameObject.SetActive(false);
			rateLikeIcon.gameObject.SetActive(false);			
			rateLikeText.gameObject.SetActive(false);
            rateButtons[1].btnObject.SetActive(false);

			break;

		case RTAType.Rate:

			rateThisAppText.gameObject.SetActive(false);

			for(int i = 0; i < stars.Count; ++i)
			{
				stars[i].btnObject.SetActive(false);
			}
			
			rateChoose.gameObject.SetActive(false);

			break;

		default:
			break;
		}
	}

    /// <summary>
    /// Parents the dialog to the camera and places it two units in front of it locally, then opens
    /// the Rate panel.
    /// </summary>
    public void ShowForCamera(Camera cam)
    {
		transform.parent = cam.transform;
		transform.localPosition = new Vector3(0, 0, 2f);

		Show(true);
    }

	public void SetForCamera(Camera cam)
	{
		transform.parent = cam.transform;
		// The world position is set after parenting, so the dialog keeps this fixed spot rather
		// than an offset from the camera. Portrait screens get half scale on x and y.
		transform.position = new Vector3(-1000, -1000, -2000);

		if(Screen.width < Screen.height)
		{
			transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
		}
	}

	private void SetStarSprite(RTAUISprite starSprite, bool on, string starType)
	{
		// Builds names such as "rate_star_medium_on" or "rate_star_happy_off".
		starSprite.spriteName = "rate_star_" + starType + (on ? "_on" : "_off");
	}

	/// <summary>
	/// Draws yellow outlines of the hit rectangles of active stars and buttons at z = 0. The null
	/// checks cover the editor drawing before Awake has filled the lists.
	/// </summary>
	void OnDrawGizmos()
	{
		Gizmos.color = Color.yellow;

		if(stars != null)
		{
			for(int i = 0; i < stars.Count; ++i)
			{
				if(!stars[i].btnObject.active)
				{
					continue;
				}

				Rect btnRect = stars[i].btnRect;

				Vector3 lt = new Vector3(btnRect.xMin, btnRect.yMax, 0f);
				Vector3 rt = new Vector3(btnRect.xMax, btnRect.yMax, 0f);
				Vector3 rb = new Vector3(btnRect.xMax, btnRect.yMin, 0f);
				Vector3 lb = new Vector3(btnRect.xMin, btnRect.yMin, 0f);

				Gizmos.DrawLine(lt, rt);
				Gizmos.DrawLine(rt, rb);
				Gizmos.DrawLine(rb, lb);
				Gizmos.DrawLine(lb, lt);
			}
		}

		if(rateButtons != null)
		{
			for(int i = 0; i < rateButtons.Count; ++i)
			{
				if(!rateButtons[i].btnObject.active)
				{
					continue;
				}

				Rect btnRect = rateButtons[i].btnRect;

				Vector3 lt = new Vector3(btnRect.xMin, btnRect.yMax, 0f);
				Vector3 rt = new Vector3(btnRect.xMax, btnRect.yMax, 0f);
				Vector3 rb = new Vector3(btnRect.xMax, btnRect.yMin, 0f);
				Vector3 lb = new Vector3(btnRect.xMin, btnRect.yMin, 0f);

				Gizmos.DrawLine(lt, rt);
				Gizmos.DrawLine(rt, rb);
				Gizmos.DrawLine(rb, lb);
				Gizmos.DrawLine(lb, lt);
			}
		}
	}
}
