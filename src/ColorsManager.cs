/*
 * Keeps the obstacle material's color in step with game progress and reports each change through
 * the static EventChangedColor. Awake subscribes to the next-level, panel-opened and mode-change
 * events, and OnDestroy unsubscribes from them. A reset picks the starting color from the game
 * mode. Each next level moves a counter through levelColors, fades the material toward the new
 * color in a coroutine, and raises the event.
 */
using UnityEngine;
using System;

public class ColorsManager : MonoBehaviour {

    public static event Action EventChangedColor;

    public static void OnChangedColor()
    {
        if (EventChangedColor != null)
        {
            EventChangedColor();
        }
    }

    public static ColorsManager ins;

    public Color[] levelColors;

    public Material obstacleMaterial;

    Color currentColor;

    int colorsCounter = 2;

	void OnDestroy () {

        GameManager.eventNextLevel -= HandleEventNextLevel;
        PanelManager.EventPanelOpened -= HandleEventPanelOpened;
        GameManager.EventChangeMode -= HandleEventChangeMode;
	
	}

	void Awake () {
        
	    ins = this;
	
        GameManager.eventNextLevel += HandleEventNextLevel;

        PanelManager.EventPanelOpened += HandleEventPanelOpened;

        GameManager.EventChangeMode += HandleEventChangeMode;
	}

    void HandleEventChangeMode(GameMode obj)
    {
        Invoke("SetInitColors", .1f);
    }

    void Start()
    {
        SetInitColors();
    }

    void HandleEventPanelOpened(string panelName)
    {
        if (panelName == "MainMenu")
        {
            SetInitColors();
        }
    }

    void SetInitColors()
    {
        if (GameManager.gameMode == GameMode.EasyMode)
        {
            currentColor = levelColors[1];
            // The counter starts one index past the chosen color, so the first next level moves
            // on: easy mode starts at index 1, and the next level uses index 2.
            colorsCounter = 2;
        }
        else
        {
            currentColor = levelColors[0];
            colorsCounter = 1;
        }

        obstacleMaterial.color = currentColor;

        OnChangedColor();
    }

	void HandleEventNextLevel (int obj)
	{
		// The post-increment wraps with modulo over the array length: with 4 colors and a counter
		// of 3, index 3 is used, and the following level uses 4 % 4 = 0.
		currentColor = levelColors[colorsCounter++ % levelColors.Length];
		StartCoroutine (Animator.ColorTo (obstacleMaterial, currentColor, 0.5f));
		OnChangedColor();
	}

    public Color GetCurrentColor()
    {
        return currentColor;
    }

    public Color GetCurrentColorForScores()
    {
        return currentColor + new Color(0.1f, 0.1f, 0.1f,0);
    }
}
