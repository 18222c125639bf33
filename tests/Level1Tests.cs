using UnityEngine;
using Xunit;
using static Play;

public class Level1Tests
{
    [Fact]
    public void SceneZeroStartsTheTimerAndTheScore()
    {
        Fresh();
        Program.Play("- 1");
        Assert.True(Find<Timer>().time < 180);
        Assert.Equal("Score: 0", Find<ScoreUI>().Scoretext.text);
    }
}
