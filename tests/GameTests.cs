using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test builds its scene out of the game's scripts, as Unity would load it.
public class GameTests
{
    public GameTests()
    {
        Host.Reset();
    }

    static GameObject Make(string name, string tag = "Untagged")
    {
        return new GameObject(name) { tag = tag };
    }

    [Fact]
    public void EndOfLevelLoadsNextSceneForThePlayerOnly()
    {
        EndOfLevel end = Make("End").AddComponent<EndOfLevel>();
        end.nextScene = "Lobby";
        Host.Frame(0.1f);
        end.gameObject.SendMessage("OnCollisionEnter", new Collision(Make("Crate")));
        Assert.Equal("", SceneManager.GetActiveScene().name);
        end.gameObject.SendMessage("OnCollisionEnter", new Collision(Make("Player", "Player")));
        Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
    }
}
