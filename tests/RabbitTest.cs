using UnityEngine;
using Xunit;

public class RabbitTest : SceneTest
{
    [Fact]
    public void WandersUntilTheCarComesNear()
    {
        Animation animation = scene.bunny.animation;
        Frames(1);
        Assert.NotNull(animation.clip);

        // Far from the car, a new animation is picked every 2 seconds.
        for (int pick = 0; pick < 2; pick++)
        {
            animation.clip = null;
            Frames(55);
            Assert.Null(animation.clip);
            Frames(10);
            Assert.NotNull(animation.clip);
        }

        // Within 15 units it is alerted at its next check and picks no more.
        scene.bunny.transform.position = new Vector3(5, 0, 10);
        Frames(1);
        animation.clip = null;
        Frames(120);
        Assert.Null(animation.clip);
    }
}
