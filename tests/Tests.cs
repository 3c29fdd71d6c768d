/*
 * Checks the game's behaviour end to end through Host: every test first calls Begin, directly or
 * through Level, to reset time, the quit flag and the scene, then drives frames, triggers,
 * collisions and direct method calls. Assertions read only what Host exposes: the active scene,
 * Time.timeScale, GameObject.All, Animator parameters, activeSelf flags and Text contents. Each
 * test builds its objects anew, so fields such as player or enemy refer to that test's objects
 * only.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Host;

// The engine's stand-in keeps static state (time, keys, the active scene), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    // From the main menu through the story's button into the level, as the start plays it.
    static void Level()
    {
        Begin();
        menu.GetComponent<MainMenu>().StartGame();
        Frame();
        story.GetComponent<StartGame>().OyunuBaslat();
        Frame();
    }

    /// <summary>
    /// Throws KeyNotFoundException when the parameter was never set, so it also checks that the
    /// parameter was written.
    /// </summary>
    static object Param(GameObject o, string name) => o.GetComponent<Animator>().parameters[name];
    static Kazandin Kazandin => player.GetComponent<Kazandin>();

    [Fact]
    public void MainMenuStartsTheStoryWithTimeRunningAndQuits()
    {
        Begin();
        // Time is stopped beforehand, so the assertion shows that the menu's path sets timeScale
        // back to 1.
        Time.timeScale = 0f;
        menu.GetComponent<MainMenu>().StartGame();
        Frame();
        Assert.Equal("StoryScene", SceneManager.GetActiveScene().name);
        Assert.Equal(1f, Time.timeScale);
        // A fresh Begin rebuilds the menu, since the last load left the story scene.
        Begin();
        menu.GetComponent<MainMenu>().QuitGame();
        Assert.True(Application.quitRequested);
    }

    [Fact]
    public void StoryButtonLoadsTheLevel()
    {
        Level();
        Assert.Equal("OyunSahnesi", SceneManager.GetActiveScene().name);
        Assert.Contains(player, GameObject.All);
    }

    [Fact]
    public void PlayerRunsAndFacesTheWayItRuns()
    {
        Level();
        Frames(10, 1f);
        // Ten frames of 0.02 s reaching x 1 means a run speed of 5 units per second; checked to 3
        // decimals.
        Assert.Equal(1f, player.transform.position.x, 3);
        Assert.Equal(1f, Param(player, "Speed"));
        Frames(1, -1f);
        Assert.Equal(-1f, player.transform.localScale.x);
    }

    [Fact]
    public void PlayerJumpsAndJumpsAgainInTheAir()
    {
        Level();
        Frame(0f, KeyCode.Space);
        Assert.Equal(true, Param(player, "Jump"));
        Frame(0f, KeyCode.W);
        Assert.Equal(true, Param(player, "DoubleJump"));
        Assert.True(player.transform.position.y > 0f);
    }

    [Fact]
    public void ThirdJumpIsRefusedUntilAPlatformIsTouched()
    {
        Level();
        Frame(0f, KeyCode.Space);
        Frame(0f, KeyCode.W);
        Rigidbody2D body = player.GetComponent<Rigidbody2D>();
        // Falling at -3 after two jumps: an unchanged velocity after Space shows that the third
        // jump was refused.
        body.linearVelocity = new Vector2(0f, -3f);
        Frame(0f, KeyCode.Space);
        Assert.Equal(-3f, body.linearVelocity.y);
        Land();
        Assert.Equal(false, Param(player, "Jump"));
        Frame(0f, KeyCode.Space);
        // Land zeroed the vertical speed, so 10 is the new jump's speed alone.
        Assert.Equal(10f, body.linearVelocity.y);
    }

    [Fact]
    public void AttackShowsTheHitboxOnlyBetweenItsEvents()
    {
        Level();
        Assert.False(attackHitbox.activeSelf);
        Frame(0f, KeyCode.Mouse0);
        Assert.Equal(true, Param(player, "Attack"));
        PlayerController controller = player.GetComponent<PlayerController>();
        // The two methods are called directly, and the hitbox must be active only between them.
        controller.ActivateHitbox();
        Assert.True(attackHitbox.activeSelf);
        controller.DeactivateHitbox();
        Assert.False(attackHitbox.activeSelf);
    }

    [Fact]
    public void WaterStartsTheLevelOver()
    {
        Level();
        Kazandin.CanEksilt(1);
        Collide(water);
        Frame();
        Assert.Equal("OyunSahnesi", SceneManager.GetActiveScene().name);
        // Lives read "3" although one was lost, because the reload builds a new Kazandin and
        // counter label.
        Assert.Equal("3", canMiktar.text);
    }

    [Fact]
    public void CameraClosesOnTheTargetKeepingItsZ()
    {
        Level();
        Vector3 before = camera.transform.position;
        player.transform.position = new Vector3(8f, 0f, 0f);
        Frame();
        // The camera should cover an eighth of the gap in one frame: from x 0 toward 8 that gives
        // x 1. Its z must stay -10.
        Assert.Equal(before.x + (8f - before.x) * 0.125f, camera.transform.position.x, 3);
        Assert.Equal(-10f, camera.transform.position.z);
    }

    [Fact]
    public void EnemyChasesThePlayer()
    {
        Level();
        float x = enemy.transform.position.x;
        Frame();
        // One 0.02 s frame at speed 2 expects x minus 0.04, so 6 gives 5.96, and with the player
        // to its left the enemy faces -1.
        Assert.Equal(x - 2f * Time.deltaTime, enemy.transform.position.x, 3);
        Assert.Equal(-1f, enemy.transform.localScale.x);
        Assert.Equal(1f, Param(enemy, "Speed"));
    }

    [Fact]
    public void EnemyDiesOnItsThirdHitNotBefore()
    {
        Level();
        for (int hit = 1; hit <= 3; hit++)
        {
            // Destroy takes the enemy out of GameObject.All at once, so it must be there before
            // each hit and gone after the third.
            Assert.Contains(enemy, GameObject.All);
            Trigger("OnTriggerEnter2D", attackHitbox, enemy);
        }
        Assert.DoesNotContain(enemy, GameObject.All);
    }

    [Fact]
    public void FlowerIsPickedWithE()
    {
        Level();
        Trigger("OnTriggerEnter2D", player, flowers[0]);
        Assert.True(eTusYazisi.activeSelf);
        Frame(0f, KeyCode.E);
        Assert.Equal("1", cicekMiktar.text);
        Assert.DoesNotContain(flowers[0], GameObject.All);
        Assert.True(diyalogPanel.activeSelf);
        // Entering and leaving the second flower must hide both the prompt and the dialogue panel
        // left open by the first pick.
        Trigger("OnTriggerEnter2D", player, flowers[1]);
        Trigger("OnTriggerExit2D", player, flowers[1]);
        Assert.False(eTusYazisi.activeSelf || diyalogPanel.activeSelf);
    }

    [Fact]
    public void LeavingAnOlderFlowerKeepsTheNewerOne()
    {
        Level();
        Trigger("OnTriggerEnter2D", player, flowers[0]);
        Trigger("OnTriggerEnter2D", player, flowers[1]);
        // Leaving the older flower must keep the prompt, and E must then pick the newer one,
        // leaving the older in place.
        Trigger("OnTriggerExit2D", player, flowers[0]);
        Assert.True(eTusYazisi.activeSelf);
        Frame(0f, KeyCode.E);
        Assert.DoesNotContain(flowers[1], GameObject.All);
        Assert.Contains(flowers[0], GameObject.All);
    }

    [Fact]
    public void NpcGivesOneFlowerThenAnotherText()
    {
        Level();
        Trigger("OnTriggerEnter2D", player, npc);
        Frame(0f, KeyCode.E);
        // Texts are compared character for character, so any change to the dialogue lines breaks
        // this test.
        Assert.Equal("Ben o çiçeğe gettim gettim.", diyalogMetni.text);
        Frame(0f, KeyCode.E);
        Assert.Equal("Yavaş lan gaç tane alıyon!.", diyalogMetni.text);
        Assert.Equal("1", cicekMiktar.text);
        Trigger("OnTriggerExit2D", player, npc);
        Assert.False(eTusYazisi.activeSelf || diyalogPanel.activeSelf);
    }

    [Fact]
    public void EnoughFlowersWinAndFreezeTheCounters()
    {
        Level();
        Kazandin.CanEksilt(1);
        Assert.Equal("2", canMiktar.text);
        // Three flowers win: the panel opens, the prompt hides and time stops; later flowers and
        // lost lives must not change the counters.
        for (int i = 0; i < 3; i++) Kazandin.CicekEkle();
        Assert.True(kazanmaPanel.activeSelf);
        Assert.False(eTusYazisi.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Kazandin.CicekEkle();
        Kazandin.CanEksilt(1);
        Assert.Equal("3", cicekMiktar.text);
        Assert.Equal("2", canMiktar.text);
    }

    [Fact]
    public void FinishWithTooFewFlowersDoesNotWin()
    {
        Level();
        // One flower is too few, so E at the finish must leave the panel closed and time running.
        Kazandin.CicekEkle();
        Trigger("OnTriggerEnter2D", player, finish);
        Assert.True(eTusYazisi.activeSelf);
        Frame(0f, KeyCode.E);
        Assert.False(kazanmaPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void EscapeStopsAndResumesAndMenuReturns()
    {
        Level();
        Frame(0f, KeyCode.Escape);
        Assert.True(settingsPanel.activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Frame(0f, KeyCode.Escape);
        Assert.False(settingsPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        canvas.GetComponent<SettingsMenu>().ReturnToMainMenu();
        Frame();
        Assert.Equal("GirisScene", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void OneEscapeOpensSettingsAgainAfterCloseSettings()
    {
        Level();
        Frame(0f, KeyCode.Escape);
        // CloseSettings must leave the paused state, so that one Escape, not two, opens the panel
        // again.
        canvas.GetComponent<SettingsMenu>().CloseSettings();
        Assert.False(settingsPanel.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Frame(0f, KeyCode.Escape);
        Assert.True(settingsPanel.activeSelf);
    }
}
