/*
 * Checks the props of scene 1: a camera viewport fitted to a 9:16 picture, turning coins,
 * scrolling water, cloud placement, a trigger that shows the second part of the environment, and
 * the back key.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PropTests : GameTest
{
    [Fact]
    public void TheCameraFitsNineBySixteen()
    {
        Load(1);
        var rect = Find("Camera").GetComponent<Camera>().rect;
        Assert.Equal((0f, 1f), (rect.x, rect.width));
        Assert.Equal(0.1, rect.y, 3);
        Assert.Equal(0.8, rect.height, 3);
        // On a 2400 by 1080 screen the picture is pillarboxed: 1080 * 9/16 = 607.5 pixels, and
        // 607.5 / 2400 gives a width of about 0.253, centred at x = (1 - 0.253) / 2, about 0.373.
        Screen.width = 2400;
        Screen.height = 1080;
        Load(1);
        rect = Find("Camera").GetComponent<Camera>().rect;
        Assert.Equal((0f, 1f), (rect.y, rect.height));
        Assert.Equal(0.253, rect.width, 3);
        Assert.Equal(0.373, rect.x, 3);
    }

    [Fact]
    public void CoinsTurnWaterScrollsCloudsSitAtAPositionAndTheEnvironmentOpens()
    {
        Load(1);
        var coin = Host.Objects.First(o => o.tag == "coin" && o.activeInHierarchy);
        var water = Find("Water").GetComponent<MeshRenderer>().material;
        var (turn, offset) = (coin.transform.rotation.eulerAngles.y, water.mainTextureOffset);
        // One second of waiting shows a coin turn rate of 300 degrees per second and a water
        // offset rate of 0.1 by 0.05 per second.
        Play("wait 1");
        Assert.Equal(300, coin.transform.rotation.eulerAngles.y - turn, 3);
        Assert.Equal(0.1, water.mainTextureOffset.x - offset.x, 3);
        Assert.Equal(0.05, water.mainTextureOffset.y - offset.y, 3);
        Assert.Contains(Find("Cloud").transform.position.x, new[] { -20f, 0f, 20f });
        Assert.False(Find("EnvPart2").activeSelf);
        Play("meet EnvTrigger");
        Assert.True(Find("EnvPart2").activeSelf);
    }

    [Fact]
    public void TheBackKeyLoadsTheAdAndQuitsWhenNoAdShows()
    {
        StartApp.StartAppWrapper.adLoaded = false;
        Load(1);
        Assert.True(StartApp.StartAppWrapper.adLoaded);
        Play("press Escape");
        Assert.True(Host.quit);
    }
}
