/*
 * Drives the example scene through button taps and holds, tilt and runs of frames, then checks
 * which screens are active, the car, the camera and the lines printed. Most tests begin with one
 * frame so every behaviour has run Start before anything is touched.
 */
using RacingGameKit.RGKCar;
using UnityEngine;
using Xunit;

public class ControlTest : SceneTest
{
    [Fact]
    public void MenuFlowSwitchesScreensAndIgnoresUnknownIds()
    {
        customControl control = scene.control;
        Frames(1);
        Assert.True(control.mainMenu.activeSelf && control.splashScreen.activeSelf);
        Assert.False(control.controls.activeSelf || control.controlScreen.activeSelf);
        Assert.Equal(1, Count("AdMob: banner shown"));
        Assert.True(AVAdMobManager.Instance.IsAdMobInterstitialReady());

        // A started button whose id differs only in case must leave the splash screen up, so ids
        // are matched case-sensitively.
        scene.MakeButton("startgame");
        Frames(1);
        Tap("startgame");
        Assert.True(control.splashScreen.activeSelf);
        Tap("Startgame");
        Assert.False(control.splashScreen.activeSelf);
        Assert.True(control.controlScreen.activeSelf);

        Tap("keypad");
        Assert.True(control.world.activeSelf && control.controls.activeSelf);
        Assert.False(control.door.activeSelf || control.mainMenu.activeSelf);

        Tap("back");
        Assert.True(control.mainMenu.activeSelf && control.splashScreen.activeSelf && control.door.activeSelf);
        Assert.False(control.controls.activeSelf || control.controlScreen.activeSelf);
    }

    [Fact]
    public void TiltSteersInsteadOfTheWheel()
    {
        Frames(1);
        Tap("tilt");
        Assert.False(scene.control.steeringWheel.activeSelf);
        // A tilt of 0.35 must settle at a steer of 0.5 within ten frames, to three decimals.
        Input.acceleration = new Vector3(0.35f, 0, 0);
        Frames(10);
        Assert.Equal(0.5f, scene.car.steer, 3);

        Tap("keypad");
        Assert.True(scene.control.steeringWheel.activeSelf);
        Down("Steer Left");
        Frames(10);
        // The static tilt is cleared before the assert, so a failure cannot leave it set for other
        // tests.
        Input.acceleration = Vector3.zero;
        Assert.True(scene.car.steer < -0.2f);
    }

    [Fact]
    public void FlipCarResetsTheCar()
    {
        RGKCar_Engine car = scene.car;
        Frames(1);
        Tap("keypad");
        Tap("nos");
        Down("Accel");
        Down("Steer Right");
        Frames(40);
        Tap("FlipCar");
        Assert.Equal(Vector3.zero, car.transform.position);
        Assert.Equal(Quaternion.identity, car.transform.rotation);
        Assert.Equal("N", car.GearAuto);
        Assert.Equal(Vector3.zero, car.rigidbody.velocity);
        Assert.False(car.UseNitro);

        // The steering ramp starts again from the centre.
        Frames(1);
        Assert.True(car.steer < 0.3f);
    }

    [Fact]
    public void NitroLastsAboutTwoAndAHalfSeconds()
    {
        Frames(1);
        Tap("nos");
        // At 1/30 s a frame, 72 frames after the tap is 2.4 s with nitro still on; at 77 frames,
        // about 2.57 s, it must be off.
        Frames(72);
        Assert.True(scene.car.UseNitro);
        Frames(5);
        Assert.False(scene.car.UseNitro);
    }

    [Fact]
    public void CameraChangesViewAndMirrorTurnsIt()
    {
        Frames(1);
        Tap("Camera");
        // ChangeCamera steps from view 0 to 1 and wraps after the last of the three views.
        Assert.Equal(1, scene.raceCam.CurrentCamera);
        Down("Mirror");
        Frames(1);
        // The mirror turns the camera 180 degrees only while held, each change showing after a
        // frame.
        Assert.Equal(180, scene.raceCam.GameCameraSettings.CameraAngle);
        Up("Mirror");
        Frames(1);
        Assert.Equal(0, scene.raceCam.GameCameraSettings.CameraAngle);
    }

    [Fact]
    public void MoreGamesOpensItsAddress()
    {
        Frames(1);
        Tap("more games");
        Assert.Contains("Open URL: http://", printed.ToString());
        Assert.Contains("/moregames/android/store.php", printed.ToString());
    }

    [Fact]
    public void ScreenshotTogglesObjectsForOneFrame()
    {
        GameObject logo = scene.screenShooter.forceIncluded[0];
        Frames(1);
        Tap("keypad");
        Tap("take screenshot");
        // Controls hidden and logo shown for exactly one frame, as notIncluded and forceIncluded
        // are set in Scene, then both restored.
        Frames(1);
        Assert.False(scene.control.controls.activeSelf);
        Assert.True(logo.activeSelf);
        Assert.Equal(1, Count("Screenshot: screen_shoot_"));
        Frames(1);
        Assert.True(scene.control.controls.activeSelf);
        Assert.False(logo.activeSelf);
    }

    [Fact]
    public void InterstitialsShowFirstThenOnTheHandlersTime()
    {
        // With a one-second interval, one interstitial shows on the first frame, a second after 31
        // more frames and a third after 32 more.
        scene.handler.interstitialTime = 1;
        Frames(1);
        Assert.Equal(1, Count("interstitial shown"));
        Frames(31);
        Assert.Equal(2, Count("interstitial shown"));
        Frames(32);
        Assert.Equal(3, Count("interstitial shown"));
    }
}
