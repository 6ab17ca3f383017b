/*
 * Measures frame rate, shows it in a draggable on-screen window and may lower the quality level
 * once after startup. Update adds each frame's instantaneous rate to accum, and the FPS coroutine
 * averages and clears that sum every frequency seconds to set fps, its text and its color. AddFPS
 * samples fps from one second in, and after six samples switches to the "HalfRes" quality level if
 * their mean is below 23.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

[AddComponentMenu("Utilities/HUDFPS")]
public class HUDFPS : MonoBehaviour
{
	public bool updateColor = true; // Do you want the color to change if the FPS gets low

	public bool allowDrag = true;


	public float frequency = 0.5f; // The update frequency of the fps

	public int nbDecimal = 1; // How many decimal do you want to display

	private float accum = 0f;

	private int frames = 0;

	private Color color = Color.white;

	private string sFPS = string.Empty;

	private GUIStyle style;

	private Rect startRect = new Rect(Screen.width/2f - 38f, Screen.height - 60, 75, 50);
	
	private float fps;
	private float lastTime;

	void Start()
	{
		StartCounter();

		lastTime = Time.realtimeSinceStartup;
	}

	void OnDestroy()
	{

	}

	private void Update()
	{
		// Instantaneous rate from the real time between frames, so a 0.02 s frame adds 50.
		accum += 1f/(Time.realtimeSinceStartup - lastTime);
		frames++;

		lastTime = Time.realtimeSinceStartup;
	}
	
	void OnGUI()
	{
		if (style == null)
		{
			style = new GUIStyle(GUI.skin.label);
			style.normal.textColor = Color.white;
			style.alignment = TextAnchor.MiddleCenter;
		}

		GUI.color = updateColor ? color : Color.white;
        // GUI.Window returns the rectangle after any drag, and storing it keeps the window where
        // the user left it.
        startRect = GUI.Window(0, startRect, DoMyWindow, string.Empty);
	}

	private void HandleInitializedEvent()
	{
		StartCounter();
	}

	private void StartCounter()
	{
		enabled = true;
		if (enabled)
		{
			StartCoroutine(FPS());
			fpsList = new List<float>();
			InvokeRepeating("AddFPS", 1, frequency);
		}
	}

	private void StopCounter()
	{
		StopAllCoroutines();
	}

	private List<float> fpsList;
	
	private IEnumerator FPS()
	{
		var lastUpdate = 0f;

		while (true)
		{
			//calculate
			fps = frames > 0 ? accum/frames : 0;

			sFPS = fps.ToString("f" + Mathf.Clamp(nbDecimal, 0, 10));
			// 30 and above is green, below 10 is red, and anything in between is yellow.
			color = (fps >= 30) ? Color.green : ((fps < 10) ? Color.red : Color.yellow);

			accum = 0f;
			frames = 0;

			while ((Time.realtimeSinceStartup - lastUpdate < frequency))
			{
				//wait until its time to update again
				yield return null;
			}

			lastUpdate = Time.realtimeSinceStartup;
		}
	}

	private void DoMyWindow(int windowID)
	{
		GUI.Label(new Rect(0, 0, startRect.width, startRect.height), sFPS + " FPS", style);

		if (allowDrag)
		{
			GUI.DragWindow(new Rect(0, 0, Screen.width, Screen.height));
		}
	}

	private float sum = 0;

	private void AddFPS()
	{
		if (fps > 0)
		{
			fpsList.Add(fps);
		}

		// Only positive samples are counted, so six nonzero readings trigger one averaging pass;
		// for example, six readings averaging 20 fall under 23 and request HalfRes.
		if (fpsList.Count > 5)
		{
			CancelInvoke("AddFPS");

            foreach (var fps in fpsList)
            {
                sum += fps;
            }

            float avgFps = sum / fpsList.Count;

			if (avgFps < 23)
			{
				// FindIndex yields -1 when no quality level has that name, which leaves quality
				// unchanged.
				var halfResLevel = Array.FindIndex(QualitySettings.names, name => name == "HalfRes");

				if (halfResLevel > -1)
				{
					Debug.Log("-----> Setting Quality to: HalfRes <-----");
					QualitySettings.SetQualityLevel(halfResLevel);
				}
			}
		}
	}
}
