using UnityEngine;
using Xunit;

// The game's singletons are static and PlayerPrefs is one file, so these tests stay in one class
// and run one at a time, each on a new scene.
public class GameTests
{
    public GameTests()
    {
        BestGameSettings.Instance = null;
        Program.Build();
    }

    [Fact]
    public void LevelSelectWrapsFromFirstToLast()
    {
        BestSelectLevel select = BestSelectLevel.Instance;

        Program.Step("BestSelectLevel SwitchLeft");

        Assert.Equal(5, select.levelIndex);
        Assert.False(select.levels[0].activeSelf);
        Assert.True(select.levels[5].activeSelf);
    }
}
