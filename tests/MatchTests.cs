/*
 * Plays the game scene after a scripted colour pick and checks the match rules: where players
 * start, movement and shots, enemies chasing the white player, colour-matched kills, contact
 * damage, wave escalation, colour swaps and the HUD. Each test loads "SelectPlayer" with
 * Play.Picks so that player 4 stays white, then drives frames through Play.Run. Timings in the
 * scripts count frames, so each expected position or count depends on how many frames a script
 * runs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests
{
    /// <summary>
    /// Looks up the scene object named "Player" plus n, so n runs from 1 to 4.
    /// </summary>
    static playerController Player(int n) => Play.Get<playerController>("Player" + n);

    [Fact]
    public void PlayersStartInPlaceWithTheirColoursTheFourthWhiteAndTheMusicOnTheFreeColour()
    {
        Play.Scene("SelectPlayer", Play.Picks);
        // Expects the four players evenly placed around the origin, at x = -2, -1, 1 and 2.
        Assert.Equal(new[] { -2f, -1f, 1f, 2f }, Enumerable.Range(1, 4).Select(n => Player(n).transform.position.x));
        Assert.Equal(new[] { gameController.colour.green, gameController.colour.red, gameController.colour.blue, gameController.colour.white },
            Enumerable.Range(1, 4).Select(n => Player(n).myColour));
        Assert.Equal("PlayerGreen", Player(1).GetComponent<Animator>().runtimeAnimatorController.name);
        // Only the player left white carries the isInfrecuent flag.
        Assert.True(Player(4).isInfrecuent && !Player(1).isInfrecuent);
        gameController game = Play.Get<gameController>("GameController");
        Assert.Same(Player(4).gameObject, game.whitePlayer);
        Assert.Equal("High", game.music.outputAudioMixerGroup.name);
        // The starting enemyFrequency that the wave test later expects to shrink.
        Assert.Equal(0.2f, Play.Get<EnemyManager>("EnemyManager").enemyFrequency, 4);
    }

    [Fact]
    public void AxesMoveAndFaceThePlayerAndItsOwnButtonFiresAShotOfItsColour()
    {
        // Holding both axes for 20 frames gives player 1 the facing (1, 1) used by the shot check
        // below.
        Play.Scene("SelectPlayer", Play.Picks + "20 HorizontalP1=1 VerticalP1=1");
        playerController p1 = Player(1);
        Assert.Equal(-1f, p1.transform.position.x, 4);
        Assert.Equal(1f, p1.transform.position.y, 4);
        Animator animator = p1.GetComponent<Animator>();
        Assert.Equal(new[] { 1f, 1f, 1f }, new[] { animator.GetFloat("axisX"), animator.GetFloat("axisY"), animator.parameters["moving"] });
        // Checks the sorting order the player's renderer has after this movement.
        Assert.Equal(-100, p1.GetComponent<SpriteRenderer>().sortingOrder);

        // Pressing B does not make player 1 fire, because only A is player 1's own button.
        Play.Run("1 Bp1\n1");
        Assert.Null(GameObject.Find("Shot(Clone)"));
        Play.Run("1 Ap1\n1");
        gunController shot = Play.Get<gunController>("Shot(Clone)");
        Assert.Equal(gameController.colour.green, shot.myColour);
        Assert.Equal(Color.green, shot.GetComponent<SpriteRenderer>().color);
        Assert.True(p1.GetComponents<AudioSource>()[1].played);
        // The expected x is the start of -1 plus one frame, 1/60 s, at 10 units per second along
        // the normalised (1, 1) facing, whose x part is 0.7071.
        Assert.Equal(-1f + 10f / 60f * 0.7071f, shot.transform.position.x, 3);
        // The shot still exists 299 frames after the press and is gone two frames later, which
        // bounds its lifetime.
        Play.Run("297");
        Assert.True(shot != null);
        Play.Run("2");
        Assert.Null(GameObject.Find("Shot(Clone)"));
    }

    // Player n walks below the others and faces right, on the path of the first enemy, a red one from (8, -5).
    static string Ambush(int n) => Play.Picks + $"20 VerticalP{n}=-1\n60 HorizontalP{n}=1\n204\n";
    /// <summary>
    /// Three presses, each followed by 11 idle frames, for 36 frames in all.
    /// </summary>
    static string FireThrice(string button) => string.Concat(Enumerable.Repeat($"1 {button}\n11\n", 3));

    [Fact]
    public void EnemiesChaseTheWhitePlayerAndDieFromThreeShotsOfTheirColour()
    {
        Play.Scene("SelectPlayer", Ambush(2));
        Enemy red = Play.Get<Enemy>("Enemyred(Clone)");
        Assert.Equal(1f, red.GetComponent<Animator>().parameters["Direction"]);
        // Measures the distance to the white player 4, not to the nearer player 2, so that the
        // next frame shows which player the enemy chases.
        float far = Vector3.Distance(red.transform.position, Player(4).transform.position);
        Play.Run("1");
        Assert.True(Vector3.Distance(red.transform.position, Player(4).transform.position) < far);

        // Player 2 is red, the same colour as the enemy, so its three shots kill the enemy and are
        // used up on the hit.
        Play.Run(FireThrice("Bp2"));
        Assert.True(red == null);
        Assert.Null(GameObject.Find("Shot(Clone)"));
        Assert.Equal(1f, Info.current.deadEnemies);
        // One kill gives a score of 50.
        Assert.Equal("Score: 50", Play.Get<Text>("Score").text);
    }

    [Fact]
    public void AShotOfAnotherColourPassesThroughAnEnemy()
    {
        Play.Scene("SelectPlayer", Ambush(1));
        Enemy red = Play.Get<Enemy>("Enemyred(Clone)");
        // Player 1 is green, so none of the three shots is used up on the red enemy.
        Play.Run(FireThrice("Ap1"));
        Assert.True(red != null);
        Assert.Equal(3, Engine.objects.Count(g => g.name == "Shot(Clone)"));
        Assert.Equal(0f, Info.current.deadEnemies);
    }

    [Fact]
    public void AnEnemyTouchingAPlayerDeals20WhichOnlyTheWhitePlayerLosesAndDiesOnIt()
    {
        // Player 3 walks down for 30 frames and then right for 60, which puts it within 0.8 of the
        // red enemy by the end of the script.
        Play.Scene("SelectPlayer", Play.Picks + "30 VerticalP3=-1\n60 HorizontalP3=1\n173");
        Enemy red = Play.Get<Enemy>("Enemyred(Clone)");
        Assert.True(Vector3.Distance(red.transform.position, Player(3).transform.position) < 0.8f);
        Play.Run("100");
        Assert.True(red == null);
        // The touched blue player keeps its full 100 while the white player 4 loses the 20, and
        // the enemy dies on contact.
        Assert.Equal(100, Player(3).health);
        Assert.Equal(80, Player(4).health);
        Assert.Equal(1f, Info.current.deadEnemies);
    }

    [Fact]
    public void AWaveEndsAt20CountedEventsAndTheNextSpawnsFasterWithFasterEnemies()
    {
        Play.Scene("SelectPlayer", Play.Picks);
        // Steps one frame at a time, for at most 600 frames, and stops as soon as the second wave
        // starts.
        for (int i = 0; i < 600 && Info.current.totalWaves < 2; i++) Play.Run("1");
        Assert.Equal(2f, Info.current.totalWaves);
        // All 20 enemies are still alive, so the wave ended without any kills.
        Assert.Equal(20, Engine.objects.Count(g => g.GetComponent<Enemy>() != null));
        Assert.Equal(0f, Info.current.deadEnemies);
        EnemyManager manager = Play.Get<EnemyManager>("EnemyManager");
        // The frequency drops from 0.2 to 0.16, a factor of 0.8, making the next wave spawn
        // faster.
        Assert.Equal(0.16f, manager.enemyFrequency, 4);
        Assert.Equal(1.5625f, manager.enemy1Object.GetComponent<Enemy>().speed, 4);
    }

    [Fact]
    public void AColouredPlayerTouchingTheWhiteOneSwapsColoursOncePerSecond()
    {
        // Player 3 at x = 1 walks right into the white player 4 at x = 2.
        Play.Scene("SelectPlayer", Play.Picks + "6 HorizontalP3=1");
        // After that touch, player 3 is white, player 4 red, player 1 blue and player 2 green.
        Assert.Equal(new[] { gameController.colour.blue, gameController.colour.green, gameController.colour.white, gameController.colour.red },
            Enumerable.Range(1, 4).Select(n => Player(n).myColour));
        Assert.True(Player(3).isInfrecuent && !Player(4).isInfrecuent);
        Assert.Equal("PlayerWhite", Player(3).GetComponent<Animator>().runtimeAnimatorController.name);
        Assert.Same(Player(3).gameObject, Play.Get<gameController>("GameController").whitePlayer);

        // The players part and touch again within 20 frames of the swap, and nothing changes,
        // because the cooldown has not run out.
        Play.Run("10 HorizontalP3=-1\n10 HorizontalP4=-1");
        Assert.True(Player(3).isInfrecuent);
        // After 40 more idle frames, more than a second has passed since the first swap, so the
        // next touch moves white to player 4.
        Play.Run("10 HorizontalP4=1\n40\n10 HorizontalP4=-1");
        Assert.True(Player(4).isInfrecuent && !Player(3).isInfrecuent);
        Assert.Equal(gameController.colour.yellow, Player(1).myColour);
        Assert.Equal("Low", Play.Get<gameController>("GameController").music.outputAudioMixerGroup.name);
    }

    [Fact]
    public void EachHudShowsItsPlayersHealthAndColour()
    {
        // 365 frames after the picks give an enemy time to reach the white player, so one health
        // bar differs from full.
        Play.Scene("SelectPlayer", Play.Picks + "365");
        Color[] colours = { Color.green, Color.red, Color.blue, Color.white };
        for (int n = 1; n <= 4; n++)
        {
            Transform hud = GameObject.Find("HUD" + n).transform;
            Assert.Equal(Player(n).health, hud.Find("Slider").GetComponent<Slider>().value);
            Assert.Equal(colours[n - 1], hud.Find("Portrait").GetComponent<Image>().color);
            Assert.Equal(colours[n - 1], hud.Find("Slider").Find("Fill Area").Find("Fill").GetComponent<Image>().color);
        }
        // The white player's slider shows 80, the health left after one contact hit.
        Assert.Equal(80f, GameObject.Find("HUD4").transform.Find("Slider").GetComponent<Slider>().value);
    }
}
