using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests
{
    static GameTests()
    {
        SceneManager.AddScene("Game", Program.LoadGame);
    }

    public GameTests()
    {
        SceneManager.LoadScene(0);
        Engine.Frame(0f);
    }

    static Snakehead Head
    {
        get { return GameTick.instance.snakehead; }
    }

    static (float, float) At(Component component)
    {
        return (component.transform.position.x, component.transform.position.y);
    }

    static void AssertReloaded()
    {
        Engine.Frame(0f);
        Assert.True(GameTick.instance.startGameUI.activeSelf);
        Assert.Equal((0f, 0f), At(Head));
        Assert.Equal("0", Head.score.text);
    }

    static void PlacePickup(float x, float y)
    {
        Object.FindObjectOfType<Pickup>().transform.position = new Vector3(x, y, 0f);
    }

    [Fact]
    public void SpaceStartsTheGameAndEachTickMovesTheHeadRight()
    {
        Engine.Frame(1f);
        Engine.Frame(1f);
        Assert.Equal((0f, 0f), At(Head));
        Assert.True(GameTick.instance.startGameUI.activeSelf);

        Engine.Frame(0f, KeyCode.Space);
        Assert.False(GameTick.instance.startGameUI.activeSelf);
        Engine.Frame(0.3f);
        Assert.Equal((1f, 0f), At(Head));
        Assert.Equal((0f, 0f), At(Head.segments[1]));
        Engine.Frame(0.3f);
        Assert.Equal((2f, 0f), At(Head));
    }

    [Fact]
    public void SteeringMovesAtOnceAndIgnoresTheReverseKey()
    {
        Engine.Frame(0f, KeyCode.Space);
        Engine.Frame(0f, KeyCode.W);
        Assert.Equal((0f, 1f), At(Head));
        Assert.Equal((0f, 0f), At(Head.segments[1]));
        Engine.Frame(0f, KeyCode.S);
        Assert.Equal((0f, 1f), At(Head));
    }

    [Fact]
    public void EatingScoresGrowsAndReplacesThePickup()
    {
        Pickup eaten = Object.FindObjectOfType<Pickup>();
        Engine.Frame(0f, KeyCode.Space);
        Engine.Frame(0.3f);
        Engine.Frame(0.3f);

        Assert.False(eaten);
        Pickup[] pickups = Object.FindObjectsOfType<Pickup>();
        Assert.Single(pickups);
        Assert.InRange(pickups[0].transform.position.x, -4f, 3f);
        Assert.InRange(pickups[0].transform.position.y, -2f, 1f);
        PlacePickup(-4f, -2f);

        Engine.Frame(0f);
        Assert.Equal("1", Head.score.text);
        Assert.Equal(3, Head.segments.Count);
        Assert.Equal((0f, 0f), At(Head.segments[2]));
        Engine.Frame(0.3f);
        Assert.Equal((3f, 0f), At(Head));
        Assert.Equal((1f, 0f), At(Head.segments[2]));
    }

    [Fact]
    public void HittingAWallReloadsTheScene()
    {
        Engine.Frame(0f, KeyCode.Space);
        Engine.Frame(0.3f);
        Engine.Frame(0.3f);
        PlacePickup(-4f, -2f);
        Engine.Frame(0f, KeyCode.W);
        Assert.Equal("1", Head.score.text);
        Engine.Frame(0.3f);
        Engine.Frame(0.3f);
        AssertReloaded();
    }

    [Fact]
    public void TurningIntoItsOwnBodyReloadsTheScene()
    {
        Engine.Frame(0f, KeyCode.Space);
        for (int x = 1; x <= 4; x++)
        {
            PlacePickup(x, 0f);
            Engine.Frame(0.3f);
        }
        PlacePickup(-4f, -2f);
        Engine.Frame(0f, KeyCode.W);
        Engine.Frame(0f, KeyCode.A);
        Assert.Equal(6, Head.segments.Count);
        Engine.Frame(0f, KeyCode.S);
        AssertReloaded();
    }

    [Fact]
    public void EndGameReloadsTheActiveScene()
    {
        Engine.Frame(0f, KeyCode.Space);
        Engine.Frame(0.3f);
        GameTick.instance.EndGame();
        Engine.Frame(0f);
        AssertReloaded();
    }
}
