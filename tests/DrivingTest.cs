/*
 * Drives the scene's car through its on-screen buttons, one 1/30 s frame per step. Holding Accel
 * and Steer Right must leave it in D, moving forward and to the right, and holding Brake must
 * light the brake lamp.
 */
using Xunit;

public class DrivingTest : SceneTest
{
    [Fact]
    public void ButtonsThrottleStopReverseAndSteer()
    {
        Frames(1);
        Tap("keypad");
        Down("Accel");
        Down("Steer Right");
        Frames(30);
        Assert.Equal("D", scene.car.GearAuto);
        Assert.True(scene.car.throttle > 0.9f && scene.car.steer > 0.8f);
        Assert.True(scene.car.transform.position.z > 2 && scene.car.transform.position.x > 0);

        Up("Accel");
        Up("Steer Right");
        Down("Brake");
        Frames(10);
        Assert.Equal("D", scene.car.GearAuto);
        Assert.Equal(1, scene.car.brake);
        Assert.True(scene.control.brakeLight.activeSelf && !scene.control.reverseLight.activeSelf);

        // Held through the stop, the brake switches to R and then drives backward.
        Frames(30);
        Assert.Equal("R", scene.car.GearAuto);
        Assert.True(scene.control.reverseLight.activeSelf);
        Assert.True(scene.car.throttle > 0.9f);
        // The z position is recorded here so that the next check measures only the backward travel
        // made in reverse.
        float z = scene.car.transform.position.z;
        Down("Steer Left");
        Frames(10);
        Assert.True(scene.car.transform.position.z < z);
        Assert.True(scene.car.steer < -0.2f);
    }
}
