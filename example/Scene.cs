// The host's part of the start: builds the scene the scripts expect, wired as an editor would have
// wired it. Objects are found by name, and each button is named by its id.
using System.Collections.Generic;
using RacingGameKit;
using RacingGameKit.RGKCar;
using UnityEngine;

/// <summary>
/// The player loop runs behaviours in creation order, so Start and Update go car, camera, screen
/// shooter, control, then the rest in the order built here.
/// </summary>
public class Scene
{
    public static readonly string[] ButtonIds = { "Accel", "Brake", "Steer Left", "Steer Right", "Mirror", "FlipCar", "Camera", "nos", "keypad", "tilt", "Startgame", "more games", "take screenshot", "back" };

    /// <summary>
    /// Holds only objects made through Make; Find searches it, so a later object with a name
    /// already taken is never found.
    /// </summary>
    public readonly List<GameObject> objects = new List<GameObject>();
    public readonly RGKCar_Engine car;
    public readonly Race_Camera raceCam;
    public readonly customControl control;
    public readonly ScreenShooter screenShooter;
    public readonly ingameHandler handler;
    public readonly DynamicAds ad;
    public readonly rabbit bunny;

    public Scene()
    {
        GameObject carObject = Make("car");
        // The Rigidbody goes on first because the engine's Update reads its velocity through
        // GetComponent, which gives null without one.
        carObject.AddComponent<Rigidbody>();
        car = carObject.AddComponent<RGKCar_Engine>();
        raceCam = Make("camera").AddComponent<Race_Camera>();

        screenShooter = Make("screen shooter").AddComponent<ScreenShooter>();
        control = Make("control").AddComponent<customControl>();
        // AddComponent has already run Awake, so these fields are still empty during Awake; Start,
        // which waits for the first frame, sees them set.
        control.myCar = car;
        control.raceCam = raceCam;
        control.world = Make("world");
        control.world.SetActive(false);
        control.door = Make("door");
        control.controls = Make("controls");
        control.mainMenu = Make("main menu");
        control.splashScreen = Make("splash screen");
        control.controlScreen = Make("control screen");
        control.steeringWheel = Make("steering wheel");
        control.brakeLight = Make("brake light");
        control.reverseLight = Make("reverse light");
        control.screenShot = screenShooter;

        // The screenshot leaves out the on-screen controls and shows the logo.
        GameObject logo = Make("logo");
        logo.SetActive(false);
        screenShooter.notIncluded = new GameObject[] { control.controls };
        screenShooter.forceIncluded = new GameObject[] { logo };

        foreach (string id in ButtonIds)
        {
            MakeButton(id);
        }

        handler = Make("ingame handler").AddComponent<ingameHandler>();
        Make("main menu previewer").AddComponent<mainmenuPreviewer>().raceCam = raceCam;

        ad = MakeAd("ad");
        ad.closeButton = Make("close");
        // The close button starts inactive, and SendMessage skips inactive objects, so "tap close"
        // does nothing until something shows it; a press then hides the ad.
        ad.closeButton.SetActive(false);
        ad.closeButton.AddComponent<tk2dButton>().ButtonPressedEvent += delegate { ad.Hide(); };

        GameObject rabbitObject = Make("rabbit");
        rabbitObject.transform.position = new Vector3(40, 0, 40);
        rabbitObject.AddComponent<Animation>();
        bunny = rabbitObject.AddComponent<rabbit>();
        bunny.idle = new AnimationClip[] { Clip("idle"), Clip("graze") };
        bunny.moveSlow = new AnimationClip[] { Clip("hop"), Clip("sniff") };
        bunny.moveFast = Clip("run");
        bunny.dead = Clip("dead");
    }

    public GameObject Make(string name)
    {
        GameObject made = new GameObject(name);
        objects.Add(made);
        return made;
    }

    /// <summary>
    /// Matches the name exactly, case included, and gives the first object made with it, or null.
    /// </summary>
    public GameObject Find(string name)
    {
        return objects.Find(delegate (GameObject made) { return made.name == name; });
    }

    public customButton MakeButton(string id)
    {
        GameObject buttonObject = Make(id);
        // tk2dButton is added before customButton, so it is already on the object when
        // customButton's Awake runs and receives each sent message first.
        buttonObject.AddComponent<tk2dButton>();
        customButton button = buttonObject.AddComponent<customButton>();
        button.signalTo = control;
        button.id = id;
        return button;
    }

    /// <summary>
    /// A house ad on a one-unit plane turned to face the screen, so that its local Z is the
    /// screen's Y, showing the numbered slots of the stand-in's ad list.
    /// </summary>
    public DynamicAds MakeAd(string name)
    {
        GameObject plane = Make(name);
        // Turning -90 degrees about X makes the plane's 1 x 0 x 1 box a 1 x 1 x 0 box in the
        // world; with localScale (2, 1, 3), Renderer.bounds gives size (2, 3, 0).
        plane.transform.Rotate(new Vector3(-90, 0, 0));
        plane.AddComponent<MeshRenderer>().localBounds = new Bounds(Vector3.zero, new Vector3(1, 0, 1));
        plane.AddComponent<BoxCollider>();
        DynamicAds made = plane.AddComponent<DynamicAds>();
        made.defaultIcon = new Texture2D(64, 64);
        made.defaultIcon.name = "default icon";
        made.adSlotPrefix = "Menu";
        made.autoIncrementAd = true;
        return made;
    }

    static AnimationClip Clip(string name)
    {
        // Only the name is set, and the printed state shows that name for the rabbit.
        AnimationClip clip = new AnimationClip();
        clip.name = name;
        return clip;
    }
}
