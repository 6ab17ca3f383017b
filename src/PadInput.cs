/*
 * Polls for a gamepad at a fixed interval and keeps a shared PadInputData snapshot of its sticks,
 * triggers and buttons. It also draws a fading connect or disconnect banner and an optional debug
 * readout. PadInput's coroutine compares the first non-empty joystick name with the current
 * snapshot. When they differ, it replaces the static padInputData and raises PadConnected or
 * PadDisconnected. Update then calls MyUpdate on that instance each frame; on its first connected
 * frame it picks a PadInputMapping by device name, and afterwards it reads Unity's Input axes and
 * keys through that mapping. Other scripts read PadInput.padInputData, including the Press flags
 * that are true only on the frame a control goes down.
 */
using UnityEngine;
using System.Collections;

public class PadInput : MonoBehaviour
{

    // Use this to access the current PadInputData
    public static PadInputData padInputData;

    /// <summary>
    /// When set, OnGUI lists the detected pads and the PadInputData fields; the pressed-keys label
    /// is built in MyUpdate either way.
    /// </summary>
    public bool debug = true;

    public bool showInfoOnPadConnect = true;
    /// <summary>
    /// Seconds between joystick polls, counted in real time.
    /// </summary>
    public float padConnectionCheckInterval = 1f;

    private string activeJoystickName;
    /// <summary>
    /// Last result of Input.GetJoystickNames, refreshed on each poll and listed by the debug
    /// readout.
    /// </summary>
    private string[] joysticks;

    // events triggered by supported gamepads
    public static event System.Action PadConnected;
    public static event System.Action PadDisconnected;

    // info text to show
    float showPadConnectedStartTime = float.MinValue;
    /// <summary>
    /// Time each banner began; float.MinValue keeps start plus duration below Time.time, so nothing
    /// shows until a change is seen.
    /// </summary>
    float showPadDisconectedStartTime = float.MinValue;
    /// <summary>
    /// Banner duration in seconds, shared by both banners.
    /// </summary>
    float showPadConectedTime = 4f;
    /// <summary>
    /// Fraction of the banner's life spent fading in, and again fading out: 0.2 of 4 s is 0.8 s
    /// each way.
    /// </summary>
    float animationTime = .2f;
    Color showedColor = new Color(1, 1, 1, 1);
    Color hiddenColor = new Color(1, 1, 1, 0);

    /// <summary>
    /// Rebuilt every frame by PadInputData.MyUpdate and shown in the debug readout.
    /// </summary>
    public static string pressedKeysLabel = string.Empty;

    void Start()
    {
        MogaStart();

        // initialize PadInputData
        padInputData = new PadInputData(-1);

        // just in case another script is executed before PadInput
        // that asks if pads are connected.
        if (padInputData.padConnected)
            OnPadConnected();

        // StartCoroutine runs the coroutine up to its first yield at once, so the first
        // CheckForJoystick happens inside Start and fills joysticks before OnGUI first reads it.
        StartCoroutine("CheckForConnection");
    }

    void Update()
    {
        padInputData.MyUpdate();
    }

    // Update pad-connected animation
    public void OnGUI()
    {

        if ((showPadConnectedStartTime + showPadConectedTime) > Time.time)
        {
            // Equals (Time.time - start) / duration, the elapsed fraction of the banner's life; 1
            // s into a 4 s banner gives 1 - 3/4 = 0.25.
            float normTimePassed = 1f - (showPadConnectedStartTime + showPadConectedTime - Time.time) / showPadConectedTime;

            // Fade in over the first 20%: at 0.1 the alpha is 0.1 / 0.2 = 0.5; in the middle
            // stretch GUI.color is left as it was.
            if (normTimePassed < animationTime)
                GUI.color = Color.Lerp(hiddenColor, showedColor, normTimePassed / animationTime);

            // Fade out over the last 20%: at 0.9 the lerp factor is (0.9 - 0.8) / 0.2 = 0.5.
            if (normTimePassed > 1f - animationTime)
                GUI.color = Color.Lerp(showedColor, hiddenColor, (normTimePassed - (1f - animationTime)) / animationTime);

            GUI.skin.GetStyle("Label").fontSize = 25;
            GUI.skin.GetStyle("Label").alignment = TextAnchor.UpperCenter;
            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.2f, Screen.width * 0.4f, Screen.height * 0.2f), "PAD CONNECTED");

            // GUI.skin and GUI.color affect every later GUI call, so the label style goes back to
            // left-aligned, default size (0) and opaque before anything else draws.
            GUI.skin.GetStyle("Label").alignment = TextAnchor.UpperLeft;
            GUI.skin.GetStyle("Label").fontSize = 0;
            GUI.color = showedColor;
        }

        if ((showPadDisconectedStartTime + showPadConectedTime) > Time.time)
        {
            float normTimePassed = 1f - (showPadDisconectedStartTime + showPadConectedTime - Time.time) / showPadConectedTime;

            if (normTimePassed < animationTime)
                GUI.color = Color.Lerp(hiddenColor, showedColor, normTimePassed / animationTime);

            if (normTimePassed > 1f - animationTime)
                GUI.color = Color.Lerp(showedColor, hiddenColor, (normTimePassed - (1f - animationTime)) / animationTime);

            GUI.skin.GetStyle("Label").fontSize = 25;
            GUI.skin.GetStyle("Label").alignment = TextAnchor.UpperCenter;
            // Placed lower than the connected banner so both stay readable when a disconnect and a
            // reconnect overlap within the 4 s window.
            GUI.Label(new Rect(Screen.width * 0.3f, Screen.height * 0.3f, Screen.width * 0.4f, Screen.height * 0.2f), "PAD DISCONNECTED");

            GUI.skin.GetStyle("Label").alignment = TextAnchor.UpperLeft;
            GUI.skin.GetStyle("Label").fontSize = 0;
            GUI.color = showedColor;
        }

        if (debug)
        {

            GUILayout.BeginArea(new Rect(0, Screen.height * 0.2f, Screen.width, Screen.height * 0.8f));
            GUILayout.Label("Detected Pads:");
            // This list comes from the last poll, so it can lag the hardware by up to
            // padConnectionCheckInterval.
            foreach (var joystickName in joysticks)
            {
                GUILayout.Label(joystickName);
            }

            GUILayout.Label("Pad Connected: " + padInputData.padConnected);
            GUILayout.Label("Pad Name: " + padInputData.padName);
            GUILayout.Label("LeftStick " + padInputData.leftStick);
            GUILayout.Label("rightStick " + padInputData.rightStick);
            GUILayout.Label("dPadAxis " + padInputData.dPadAxis);
            GUILayout.Label("dPadLeft " + padInputData.dPadLeft);
            GUILayout.Label("dPadRight " + padInputData.dPadRight);
            GUILayout.Label("dPadUp " + padInputData.dPadUp);
            GUILayout.Label("dPadDown " + padInputData.dPadDown);
            GUILayout.Label("pause " + padInputData.pause);
            GUILayout.Label("buttonA " + padInputData.buttonA);
            GUILayout.Label("buttonB " + padInputData.buttonB);
            GUILayout.Label("buttonX " + padInputData.buttonX);
            GUILayout.Label("buttonY " + padInputData.buttonY);
            GUILayout.Label("leftStickButton " + padInputData.leftStickButton);
            GUILayout.Label("rightStickButton " + padInputData.rightStickButton);
            GUILayout.Label("L1 " + padInputData.L1);
            GUILayout.Label("L2 " + padInputData.L2);
            GUILayout.Label("L2Analog " + padInputData.L2Analog);
            GUILayout.Label("R1 " + padInputData.R1);
            GUILayout.Label("R2 " + padInputData.R2);
            GUILayout.Label("R2Analog " + padInputData.R2Analog);
            GUILayout.Label("Pressed Keys: " + pressedKeysLabel);
            GUILayout.EndArea();
        }
    }

    void MogaStart()
    {
    }

    IEnumerator CheckForConnection()
    {
        while (true)
        {
            CheckForJoystick();
            // Counting realtimeSinceStartup each frame keeps the interval running even when
            // Time.timeScale is zero.
            float startTime = Time.realtimeSinceStartup;
            while (Time.realtimeSinceStartup - startTime < padConnectionCheckInterval)
                yield return null;
        }
    }

    void CheckForJoystick()
    {

        activeJoystickName = DetectedActiveJoystick();

        // Connect case: the snapshot has no pad and some non-empty name was reported. The new
        // PadInputData(1) starts without a mapping, so its first MyUpdate picks one and reads no
        // input that frame.
        if (!padInputData.padConnected && !string.IsNullOrEmpty(activeJoystickName))
        {
            padInputData = new PadInputData(1);
            // Keeps the screen from sleeping while a pad is connected; the disconnect branch
            // restores the system setting.
            Screen.sleepTimeout = SleepTimeout.NeverSleep;

            // Must be set before the next MyUpdate, which matches this name against the mapping
            // table.
            padInputData.padName = activeJoystickName;

            if (showInfoOnPadConnect)
                showPadConnectedStartTime = Time.time;

            OnPadConnected();
        }
        else if (padInputData.padConnected && padInputData.padName != activeJoystickName)
        {
            // Disconnect case covers both a null name and a different name, so a swapped pad is
            // dropped here and connected under its new name on the next poll. Replacing the
            // instance clears every held and Press flag, so callers should read
            // PadInput.padInputData afresh instead of keeping an old reference.
            padInputData = new PadInputData(-1);
            Screen.sleepTimeout = SleepTimeout.SystemSetting;

            if (showInfoOnPadConnect)
                showPadDisconectedStartTime = Time.time;

            OnPadDisconnected();
        }
    }

    string DetectedActiveJoystick()
    {
        // Stored in the field for the debug list as well as scanned here.
        joysticks = Input.GetJoystickNames();

        if (joysticks.Length > 0)
        {
            for (int i = 0; i < joysticks.Length; i++)
            {
                // Empty entries are skipped; the first non-empty name wins, and null means none
                // was found.
                if (!string.IsNullOrEmpty(joysticks[i]))
                {
                    return joysticks[i];
                }
            }
        }

        return null;
    }


    /// <summary>
    /// An event with no subscribers is null, hence the checks before raising either event.
    /// </summary>
    void OnPadConnected()
    {
        // trigger event call
        if (PadConnected != null)
            PadConnected();
    }

    void OnPadDisconnected()
    {
        // trigger event call
        if (PadDisconnected != null)
            PadDisconnected();
    }
}

/// <summary>
/// One pad's state for the current frame: held values, Press edges, and the mapping that turns
/// logical controls into Input axis names and key codes.
/// </summary>
public class PadInputData
{
    public bool padConnected;
    public PadInputMapping mapping;
    public string padName = "NONE";
    /// <summary>
    /// -1 means no pad; PadInput passes only -1 or 1.
    /// </summary>
    public int deviceID = -1;

    /// <summary>
    /// Built-in mapping table, rebuilt by every constructor call and searched once per instance.
    /// </summary>
    public PadInputMapping[] padMappings;

    public Vector2 leftStick = Vector2.zero;
    public Vector2 rightStick = Vector2.zero;
    public Vector2 dPadAxis = Vector2.zero;

    public bool leftStickButton;
    public bool rightStickButton;
    public bool dPadLeft;
    public bool dPadRight;
    public bool dPadUp;
    public bool dPadDown;
    public bool pause;
    public bool buttonA;
    public bool buttonB;
    public bool buttonX;
    public bool buttonY;
    public bool L1;
    public float L2Analog;
    public bool L2;
    public bool R1;
    public float R2Analog;
    public bool R2;

    /// <summary>
    /// Edge flags, true only on the frame the matching held flag goes from false to true.
    /// </summary>
    public bool dPadLeftPress;
    public bool dPadRightPress;
    public bool dPadUpPress;
    public bool dPadDownPress;
    public bool pausePress;
    public bool buttonAPress;
    public bool buttonBPress;
    public bool buttonXPress;
    public bool buttonYPress;
    public bool leftStickButtonPress;
    public bool rightStickButtonPress;
    public bool L1Press;
    public bool L2Press;
    public bool R1Press;
    public bool R2Press;

    /// <summary>
    /// Each is 1 or -1, set by SetMapping from the mapping's flip flags and multiplied into the raw
    /// stick axes.
    /// </summary>
    private int flipHorizontalRightMultiplier = 1;
    private int flipHorizontalLeftMultiplier = 1;
    private int flipVerticalRightMultiplier = 1;
    private int flipVerticalLeftMultiplier = 1;


    public PadInputData(int deviceID)
    {

        this.deviceID = deviceID;

        // Any ID other than -1 counts as connected.
        if (deviceID == -1)
            padConnected = false;
        else
            padConnected = true;

        InitPadMapping();
    }

    /// <summary>
    /// Called once per frame by PadInput.Update; the label work runs first so the debug readout
    /// shows keys and axes even with no pad.
    /// </summary>
    public void MyUpdate()
    {

        // storing enum of KeyCodes
        var keycodes = System.Enum.GetValues(typeof(KeyCode));
        // Walks every KeyCode value each frame and appends the held ones.
        PadInput.pressedKeysLabel = string.Empty;
        foreach (KeyCode code in keycodes)
        {
            if (Input.GetKey(code))
            {
                PadInput.pressedKeysLabel += "KEY PRESSED " + code + ", ";
            }
        }

        // Axes joystickAxis1 to joystickAxis13 must exist in the project's Input Manager, since
        // Input.GetAxis throws for an undefined name; values beyond 0.1 either way are listed.
        for (int i = 1; i < 14; ++i)
        {
            if (Mathf.Abs(Input.GetAxis("joystickAxis" + i)) > .1f)
            {
                PadInput.pressedKeysLabel = PadInput.pressedKeysLabel + "AXIS " + i;
            }
        }

        // Without a pad every field keeps its reset value: sticks read zero and buttons false.
        if (!padConnected)
            return;


        // The first connected frame only picks a mapping, so input starts on the following frame.
        if (mapping == null)
        {
            DetectActiveControllerMapping();
            return;
        }

        // The flip factor is applied before the deadzone, which compares absolute values, so the
        // order does not change which components are zeroed.
        leftStick.x = flipHorizontalLeftMultiplier * Input.GetAxis(mapping.leftStickHorizontal);
        leftStick.y = flipVerticalLeftMultiplier * Input.GetAxis(mapping.leftStickVertical);
        ApplyStickDeadzone(ref leftStick);


        rightStick.x = flipHorizontalRightMultiplier * Input.GetAxis(mapping.rightStickHorizontal);
        rightStick.y = flipVerticalRightMultiplier * Input.GetAxis(mapping.rightStickVertical);
        ApplyStickDeadzone(ref rightStick);

        // Trigger axes are passed through raw, with no deadzone.
        R2Analog = Input.GetAxis(mapping.R2Analog);
        L2Analog = Input.GetAxis(mapping.L2Analog);


        // Press flags must be computed before the held flags below are overwritten, since they
        // compare this frame's reading with last frame's stored value. Example: A goes down in
        // frame 1 while buttonA is still false, so buttonAPress is true and buttonA becomes true;
        // in frame 2 buttonAPress is false.
        dPadLeftPress = GetDpadStateSmaller(mapping.dPadLeft, mapping.dPadHorizontal) && !dPadLeft;
        dPadRightPress = GetDpadStateGreater(mapping.dPadRight, mapping.dPadHorizontal) && !dPadRight;
        dPadUpPress = GetDpadStateGreater(mapping.dPadUp, mapping.dPadVertical) && !dPadUp;
        dPadDownPress = GetDpadStateSmaller(mapping.dPadDown, mapping.dPadVertical) && !dPadDown;

        leftStickButtonPress = Input.GetKey(mapping.leftStickButton) && !leftStickButton;
        rightStickButtonPress = Input.GetKey(mapping.rightStickButton) && !rightStickButton;
        buttonAPress = Input.GetKey(mapping.buttonA) && !buttonA;
        buttonBPress = Input.GetKey(mapping.buttonB) && !buttonB;
        buttonXPress = Input.GetKey(mapping.buttonX) && !buttonX;
        buttonYPress = Input.GetKey(mapping.buttonY) && !buttonY;
        L1Press = Input.GetKey(mapping.L1) && !L1;
        L2Press = Input.GetKey(mapping.L2) && !L2;
        R1Press = Input.GetKey(mapping.R1) && !R1;
        R2Press = Input.GetKey(mapping.R2) && !R2;
        pausePress = Input.GetKey(mapping.pause) && !pause;

        dPadLeft = GetDpadStateSmaller(mapping.dPadLeft, mapping.dPadHorizontal);
        dPadRight = GetDpadStateGreater(mapping.dPadRight, mapping.dPadHorizontal);
        dPadUp = GetDpadStateGreater(mapping.dPadUp, mapping.dPadVertical);
        dPadDown = GetDpadStateSmaller(mapping.dPadDown, mapping.dPadVertical);

        // Turns the held directions into -1, 0 or 1 per axis: left alone gives x = -1, and left
        // with right gives 0.
        dPadAxis.x = -System.Convert.ToInt32(dPadLeft) + System.Convert.ToInt32(dPadRight);
        dPadAxis.y = -System.Convert.ToInt32(dPadDown) + System.Convert.ToInt32(dPadUp);


        leftStickButton = Input.GetKey(mapping.leftStickButton);
        rightStickButton = Input.GetKey(mapping.rightStickButton);
        buttonA = Input.GetKey(mapping.buttonA);
        buttonB = Input.GetKey(mapping.buttonB);
        buttonX = Input.GetKey(mapping.buttonX);
        buttonY = Input.GetKey(mapping.buttonY);
        L1 = Input.GetKey(mapping.L1);
        L2 = Input.GetKey(mapping.L2);
        R1 = Input.GetKey(mapping.R1);
        R2 = Input.GetKey(mapping.R2);

        pause = Input.GetKey(mapping.pause);
    }

    /// <summary>
    /// A direction is on if its key is held or the D-pad axis passes the deadzone on the positive
    /// side; GetDpadStateSmaller mirrors this for the negative side.
    /// </summary>
    private bool GetDpadStateGreater(KeyCode dpadKey, string dpadAxis)
    {
        return Input.GetKey(dpadKey) || Input.GetAxis(dpadAxis) > mapping.dPadDeadZone;
    }

    private bool GetDpadStateSmaller(KeyCode dpadKey, string dpadAxis)
    {
        return Input.GetKey(dpadKey) || Input.GetAxis(dpadAxis) < -mapping.dPadDeadZone;
    }

    /// <summary>
    /// Zeroes each component on its own rather than by vector length: with the 0.05 default, (0.03,
    /// 0.8) becomes (0, 0.8). It takes ref because Vector2 is a struct and the caller's field must
    /// change in place.
    /// </summary>
    private void ApplyStickDeadzone(ref Vector2 stickInput)
    {
        for (int i = 0; i < 2; ++i)
        {
            if (Mathf.Abs(stickInput[i]) < mapping.stickDeadZone)
                stickInput[i] = 0;
        }
    }

    /// <summary>
    /// Checks, ignoring case, whether the device name contains each entry's padName; the first
    /// match in table order wins, otherwise a fresh default PadInputMapping is used.
    /// </summary>
    private void DetectActiveControllerMapping()
    {
        for (int i = 0; i < padMappings.Length; ++i)
        {
            if (padName.ToLower().Contains(padMappings[i].padName.ToLower()))
            {
                SetMapping(padMappings[i]);

                return;
            }
        }


        SetMapping(new PadInputMapping());
    }

    /// <summary>
    /// Every flag is rewritten on each call, so nothing from an earlier mapping carries over.
    /// </summary>
    private void SetMapping(PadInputMapping padMapping)
    {

        mapping = padMapping;


        if (mapping.flipHorizontalLeftStick)
            flipHorizontalLeftMultiplier = -1;
        else
            flipHorizontalLeftMultiplier = 1;



        if (mapping.flipHorizontalRightStick)
            flipHorizontalRightMultiplier = -1;
        else
            flipHorizontalRightMultiplier = 1;

        if (mapping.flipVerticalLeftStick)
            flipVerticalLeftMultiplier = -1;
        else
            flipVerticalLeftMultiplier = 1;


        if (mapping.flipVerticalRightStick)
            flipVerticalRightMultiplier = -1;
        else
            flipVerticalRightMultiplier = 1;
    }


    private void InitPadMapping()
    {
        // Four entries; fields an entry leaves out keep the PadInputMapping defaults. All share
        // the default stick, D-pad and trigger axis names and differ in padName and the L2, R2 and
        // pause key codes. No entry sets a flip flag, so every multiplier stays 1 with these
        // mappings.
        padMappings = new PadInputMapping[]
		{
				new PadInputMapping()
				{
					padName="MOGA",
					leftStickHorizontal="joystickAxis1",
					leftStickVertical="joystickAxis2",
					rightStickHorizontal="joystickAxis3",
					rightStickVertical="joystickAxis4",

					dPadHorizontal = "joystickAxis5",
					dPadVertical = "joystickAxis6",
					
					R2Analog = "joystickAxis12",
					L2Analog = "joystickAxis13",

					leftStickButton=KeyCode.JoystickButton8,
					rightStickButton=KeyCode.JoystickButton9,
					dPadLeft=KeyCode.LeftArrow,
					dPadRight=KeyCode.RightArrow,
					dPadUp=KeyCode.UpArrow,
					dPadDown=KeyCode.DownArrow,
					pause=KeyCode.JoystickButton10,
					buttonA=KeyCode.JoystickButton0,
					buttonB=KeyCode.JoystickButton1,
					buttonX=KeyCode.JoystickButton2,
					buttonY=KeyCode.JoystickButton3,
					L1=KeyCode.JoystickButton4,
					L2=PadInputMapping.KeycodeEmpty,
					R1=KeyCode.JoystickButton5,
					R2=PadInputMapping.KeycodeEmpty,
                    
				},

				new PadInputMapping () {
					padName = "Amazon Fire Game Controller",
					leftStickHorizontal = "joystickAxis1",
					leftStickVertical = "joystickAxis2",
					rightStickHorizontal = "joystickAxis3",
					rightStickVertical = "joystickAxis4",
					
					
					R2Analog = "joystickAxis12",
					L2Analog = "joystickAxis13",

					dPadHorizontal = "joystickAxis5",
					dPadVertical = "joystickAxis6",
					
					dPadLeft = KeyCode.LeftArrow,
					dPadRight = KeyCode.RightArrow,
					dPadUp = KeyCode.UpArrow,
					dPadDown = KeyCode.DownArrow,
					pause = KeyCode.JoystickButton10,
					buttonA = KeyCode.JoystickButton0,
					buttonB = KeyCode.JoystickButton1,
					buttonX = KeyCode.JoystickButton2,
					buttonY = KeyCode.JoystickButton3,
					L1 = KeyCode.JoystickButton4,
					L2 = KeyCode.JoystickButton8,
					R1 = KeyCode.JoystickButton5,
					R2 = KeyCode.JoystickButton9,

				},

				new PadInputMapping () {
					padName = "NVIDIA Corporation NVIDIA Controller",
					leftStickHorizontal = "joystickAxis1",
					leftStickVertical = "joystickAxis2",
					rightStickHorizontal = "joystickAxis3",
					rightStickVertical = "joystickAxis4",
					
					
					R2Analog = "joystickAxis12",
					L2Analog = "joystickAxis13",

					dPadHorizontal = "joystickAxis5",
					dPadVertical = "joystickAxis6",
					
					dPadLeft = KeyCode.LeftArrow,
					dPadRight = KeyCode.RightArrow,
					dPadUp = KeyCode.UpArrow,
					dPadDown = KeyCode.DownArrow,
					pause = KeyCode.JoystickButton10,
					buttonA = KeyCode.JoystickButton0,
					buttonB = KeyCode.JoystickButton1,
					buttonX = KeyCode.JoystickButton2,
					buttonY = KeyCode.JoystickButton3,
					L1 = KeyCode.JoystickButton4,
					R1 = KeyCode.JoystickButton5,
				},
				
				new PadInputMapping () {
					padName = "ASUS Gamepad",
					leftStickHorizontal = "joystickAxis1",
					leftStickVertical = "joystickAxis2",
					rightStickHorizontal = "joystickAxis3",
					rightStickVertical = "joystickAxis4",
					
					
					R2Analog = "joystickAxis12",
					L2Analog = "joystickAxis13",

					dPadHorizontal = "joystickAxis5",
					dPadVertical = "joystickAxis6",
					
					dPadLeft = KeyCode.LeftArrow,
					dPadRight = KeyCode.RightArrow,
					dPadUp = KeyCode.UpArrow,
					dPadDown = KeyCode.DownArrow,
					pause = KeyCode.Escape,
					buttonA = KeyCode.JoystickButton0,
					buttonB = KeyCode.JoystickButton1,
					buttonX = KeyCode.JoystickButton2,
					buttonY = KeyCode.JoystickButton3,
					L1 = KeyCode.JoystickButton4,
					R1 = KeyCode.JoystickButton5,
				},
		};
    }
}

/// <summary>
/// Maps logical pad controls to Input Manager axis names and KeyCodes; its field defaults also
/// serve as the fallback mapping for an unmatched device.
/// </summary>
public class PadInputMapping
{
    // used to signify a NULL (unmapped) key code.
    // Used for L2 and R2 on pads that only report them as analog axes.
    public static readonly KeyCode KeycodeEmpty = KeyCode.None;

    public bool flipHorizontalLeftStick = false;
    public bool flipHorizontalRightStick = false;
    public bool flipVerticalLeftStick = false;
    public bool flipVerticalRightStick = false;

    /// <summary>
    /// Matched, ignoring case, as a substring of the reported device name.
    /// </summary>
    public string padName = string.Empty;

    public string leftStickHorizontal = "joystickAxis1";
    public string leftStickVertical = "joystickAxis2";
    public string rightStickHorizontal = "joystickAxis3";
    public string rightStickVertical = "joystickAxis4";

    public string dPadHorizontal = "joystickAxis5";
    public string dPadVertical = "joystickAxis6";

    public string R2Analog = "joystickAxis12";
    public string L2Analog = "joystickAxis13";

    public KeyCode leftStickButton = KeyCode.JoystickButton8;
    public KeyCode rightStickButton = KeyCode.JoystickButton9;
    public KeyCode dPadLeft = KeyCode.LeftArrow;
    public KeyCode dPadRight = KeyCode.RightArrow;
    public KeyCode dPadUp = KeyCode.UpArrow;
    public KeyCode dPadDown = KeyCode.DownArrow;
    public KeyCode pause = KeyCode.JoystickButton10;
    public KeyCode buttonA = KeyCode.JoystickButton0;
    public KeyCode buttonB = KeyCode.JoystickButton1;
    public KeyCode buttonX = KeyCode.JoystickButton2;
    public KeyCode buttonY = KeyCode.JoystickButton3;
    public KeyCode L1 = KeyCode.JoystickButton4;
    public KeyCode L2 = KeycodeEmpty;
    public KeyCode R1 = KeyCode.JoystickButton5;
    public KeyCode R2 = KeycodeEmpty;

    /// <summary>
    /// D-pad axes must pass ±0.05 to count as pressed, and stick components under 0.05 in magnitude
    /// are zeroed.
    /// </summary>
    public float dPadDeadZone = 0.05f;
    public float stickDeadZone = 0.05f;
}
