using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void LevelSelectWrapsFromFirstToLast()
    {
        BestSelectLevel select = new GameObject("BestSelectLevel").AddComponent<BestSelectLevel>();
        select.levels = new[] { new GameObject("Preview1"), new GameObject("Preview2"), new GameObject("Preview3") };
        select.gameObject.SendMessage("Awake");

        select.SwitchLeft();

        Assert.Equal(2, select.levelIndex);
        Assert.False(select.levels[0].activeSelf);
        Assert.True(select.levels[2].activeSelf);
    }
}
