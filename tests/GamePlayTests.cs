using System.Linq;
using UnityEngine;
using Xunit;

public class GamePlayTests
{
    private static ScenePlayController StartRun()
    {
        TestGame.Boot();
        DataController.instance.GoToNextScene();
        Engine.Frame();
        Engine.Frame();
        return ScenePlayController.instance;
    }

    private static int BulletsFlying()
    {
        return Engine.AllObjects().Count(obj => obj.activeInHierarchy && obj.GetComponent<UbhBullet>() != null);
    }

    [Fact]
    public void RunDrivesSteersShootsAndSlowsOnRelease()
    {
        ScenePlayController scene = StartRun();
        GameHost.Run("wait 2");
        System.IO.File.WriteAllText("/tmp/w/errs.txt", string.Join("\n----\n", Engine.Errors));
        Assert.True(scene.holdToStartController.gameObject.activeSelf);
        float xStart = scene.shipController.transform.position.x;
        GameHost.Run("touch 360 1000");
        GameHost.Run("wait 5");
        Assert.False(scene.holdToStartController.gameObject.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(BulletsFlying() > 0);
        GameHost.Run("drag 200 1000");
        GameHost.Run("wait 5");
        Assert.True(scene.shipController.transform.position.x < xStart - 1f);
        float distance = scene.backgroundManager.GetDistance();
        Assert.True(distance > 10f);
        GameHost.Run("release");
        GameHost.Run("wait 2");
        Assert.Equal(0.1f, Time.timeScale);
        Assert.True(scene.backgroundManager.GetDistance() > distance);
        Assert.True(scene.holdToStartController.gameObject.activeSelf);
        TestGame.NoErrors();
    }
}
