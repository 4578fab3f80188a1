using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

// Plays the example's scenes from a clean engine with an input script, as a player starts them.
static class Play
{
    // Player 1 takes green, player 2 red, player 3 blue, player 4 stays white; the game loads and runs a frame.
    public const string Picks = "1 Ap1\n1 Bp2\n1 Xp3\n62\n";

    public static void Scene(string scene, string script)
    {
        Info.current = null;
        Program.Play(scene, new StringReader(script));
    }

    public static void Run(string script) => Program.Run(new StringReader(script));
    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static string Active => SceneManager.GetActiveScene().name;
}
