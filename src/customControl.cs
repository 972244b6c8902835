/*
 * Drives the player car from on-screen buttons or device tilt, and switches between the menu and
 * driving screens. customButton components call the trigger methods with a button id: down and up
 * events set held-input flags, and press events run one-off actions such as resetting the car,
 * changing camera or starting nitro. Update turns the flags into brake, throttle and steer values
 * each frame and eases them in with Lerp. It also shows one interstitial ad as soon as one is
 * ready. Start records the car's starting pose for later resets.
 */
using UnityEngine;

public class customControl : MonoBehaviour
{
    public GameObject world;
    public GameObject door;
    public RacingGameKit.RGKCar.RGKCar_Engine myCar;
    public RacingGameKit.Race_Camera raceCam;
    public GameObject brakeLight;
    public GameObject reverseLight;

    public GameObject controls;
    public GameObject mainMenu;
	public GameObject splashScreen;
	public GameObject controlScreen;

	public GameObject steeringWheel;

    public ScreenShooter screenShot;

    bool accel;
    bool brake;
    bool steerLeft;
    bool steerRight;
    bool useMirror;
    bool useTilt;
    /// <summary>
    /// Seconds of nitro left; the nos button sets this to 2.5 and Update counts it down.
    /// </summary>
    float useNitro;

    float targetSteer;
    /// <summary>
    /// Never set back to true here, so the ready-time interstitial appears once per run of this
    /// component.
    /// </summary>
    bool shouldShowAds = true;

    Vector3 initPos;
    /// <summary>
    /// The starting pose captured in Start and restored by FlipCar.
    /// </summary>
    Quaternion initRot;

    /// <summary>
    /// Set in Awake, which runs before any Start, so other scripts such as rabbit can read it from
    /// their own Start.
    /// </summary>
    public static customControl instance;

	// Use this for initialization
	void Start ()
    {
		// Keeps the screen from dimming during play; the settings below allow landscape rotation
		// only.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeRight = true;
		Screen.autorotateToLandscapeLeft = true;
		
		Screen.orientation = ScreenOrientation.AutoRotation;
		
        initPos = myCar.transform.position;
        initRot = myCar.transform.rotation;

        mainMenu.SetActive(true);
        controls.SetActive(false);
		
		splashScreen.SetActive(true);
		controlScreen.SetActive(false);

        AVAdMobManager.Instance.CreateAdMobInterstitials();
        AVAdMobManager.Instance.ShowBanner();
	}

    void Awake()
    {
        instance = this;
    }

    public void triggerDownEvent(string butID)
    {
        //if we click the mouse button inside the button
        switch (butID)
        {
            case "Accel":
                accel = true;
                break;
            case "Brake":
                brake = true;
                break;
            case "Steer Left":
                steerLeft = true;
                break;
            case "Steer Right":
                steerRight = true;
                break;
            case "Mirror":
                useMirror = true;
                break;
        }
    }
    public void triggerUpEvent(string butID)
    {

        //if we release the mouse button inside the button
        switch (butID)
        {
            case "Accel":
                accel = false;
                break;
            case "Brake":
                brake = false;
                break;
            case "Steer Left":
                steerLeft = false;
                break;
            case "Steer Right":
                steerRight = false;
                break;
            case "Mirror":
                useMirror = false;
                // Releasing the mirror button points the camera forward again.
                raceCam.GameCameraSettings.CameraAngle = 0;
                break;
        }
    }
    public void triggerPressEvent(string butID)
    {
        switch (butID)
        {
            case "FlipCar":
                myCar.transform.rotation = initRot;
                myCar.transform.position = initPos; 
                // Returns the car to neutral gear with no motion, centered steering and nitro off.
                myCar.GearAuto= "N";

                myCar.rigidbody.velocity = Vector3.zero;
                myCar.rigidbody.angularVelocity = Vector3.zero;

                targetSteer = 0;

                useNitro = 0;
                myCar.UseNitro = false;
                break;
            case "Camera":
                raceCam.ChangeCamera();
                break;
            case "nos":
                useNitro = 2.5f;
                break;
            case "keypad":
                useTilt = false;
                // Both input modes then run init, which enters driving and resets the car.
                triggerPressEvent("init");
                break;
            case "tilt":
                useTilt = true;
                triggerPressEvent("init");
                break;
			case "Startgame":
				// Only swaps the splash for the control-choice screen; driving starts after keypad
				// or tilt is pressed.
				splashScreen.SetActive(false);
				controlScreen.SetActive(true);
                DynamicAds.refreshAdvert();
				break;
            case "init":
                // The on-screen wheel appears only in button steering mode.
                steeringWheel.SetActive(!useTilt);
                world.SetActive(true);
                door.SetActive(false);
                mainMenu.SetActive(false);
                controls.SetActive(true);
                triggerPressEvent("FlipCar");
                break;
            case "more games":
                Application.OpenURL("http://torriro.com/a/websites/moregames/android/store.php?service=evratro");
                break;
            case "take screenshot":
                screenShot.capture();
                break;
            case "back":
                // Returns to the menu, restoring the door and splash screen and hiding the
                // controls; the world stays active.
                DynamicAds.refreshAdvert();
                door.SetActive(true);
                controls.SetActive(false);
                mainMenu.SetActive(true);
				splashScreen.SetActive(true);
				controlScreen.SetActive(false);
                break;
        }
    }
	// Update is called once per frame
	void Update ()
    {
        float accelValue = 0;

        // Both lights are switched off every frame and re-lit below only while their condition
        // holds.
        brakeLight.SetActive(false);
        reverseLight.SetActive(false);

        //Logic to handle braking/reversing
        if (brake)
        {
            brakeLight.SetActive(true);

            // Brake only brakes in gear "D"; in any other gear it gives full throttle instead, and
            // in "R" it also lights the reverse light.
            if (myCar.GearAuto == "D")
            {
                myCar.brake = 1;
                accelValue = 0;
            }
            else
            {
                if (myCar.GearAuto == "R")
                {
                    reverseLight.SetActive(true);
                }

                myCar.brake = 0;
                accelValue = 1;
            }
        }
        else if (accel)
        {
            // Accelerating while in "R" brakes rather than adding throttle.
            if (myCar.GearAuto == "R")
            {
                myCar.brake = 1;
            }
            else
            {
                myCar.brake = 0;
                accelValue = 1;
            }
        }
        else
        {
            myCar.brake = 0;
            accelValue = 0;
        }

        

        if (useTilt)
        {
            // With tilt, a sideways reading of 0.35 gives 0.5 and 0.7 gives full lock; this value
            // is not clamped.
            targetSteer = Input.acceleration.x  / 0.7f;
        }

        else
        {
            // Holding both steer buttons, or neither, centers the steering at once.
            if (steerLeft == steerRight)
            {
                targetSteer = 0;
            }
            else if (steerLeft == true)
            {
                // Button steering moves 0.03 per frame, so full lock takes 34 frames. Because the
                // clamp range starts at 0, switching from right at 0.3 to left drops straight to
                // 0.
                targetSteer = Mathf.Clamp(targetSteer - 0.03f, -1, 0);
            }
            else if (steerRight == true)
            {
                targetSteer = Mathf.Clamp(targetSteer + 0.03f, 0, 1);
            }
        }


        if (useNitro > 0)
        {
            // Nitro stays on while time remains, 2.5 seconds after a press, then turns off once
            // the time runs out.
            useNitro -= Time.deltaTime;
            myCar.UseNitro= useNitro > 0;
            

        }

        //Does some smoothing
        myCar.throttle = Mathf.Lerp(myCar.throttle, accelValue, 0.5f);
        // Throttle above covers half the remaining gap each frame (0, 0.5, 0.75), and steering
        // covers 80% (0, 0.8, 0.96).
        myCar.steer = Mathf.Lerp(myCar.steer, targetSteer, 0.8f);

        if (useMirror)
        {
            // triggerUpEvent turns the camera back to 0 when the mirror button is released.
            raceCam.GameCameraSettings.CameraAngle = 180;
        }

        // Checked every frame until the first ready interstitial has been shown.
        if (shouldShowAds && AVAdMobManager.Instance.IsAdMobInterstitialReady())
        {
            AVAdMobManager.Instance.ShowAbMobIntersitial();
            shouldShowAds = false;
        }
	}
}
