using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MenuButtonsOpenTheirScenes()
    {
        Start("menu");
        Do("press Upgrade");
        Assert.Equal("upgrade", Engine.sceneName);
    }
}
