/*
 * Drives the game scripts through Host.Do with command strings, then checks the printed lines,
 * saved PlayerPrefs, static engine values and public script fields. Each test gets a fresh class
 * instance, and the constructor calls Engine.Reset and deletes the PlayerPrefs file, so no test
 * sees another's objects or saves. Within one test the host keeps its current object and last
 * component across Run calls. A later Run can therefore click, press keys or show without
 * rebuilding the scene. Saved values are seeded through PlayerPrefs before the commands that read
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The scripts of src/ on the stand-in engine, driven through the console host's commands.
/// </summary>
public class GameTests
{
    /// <summary>
    /// One host per test. Its current and last survive every Run call and even Engine.Reset, until
    /// the next "new" and "add".
    /// </summary>
    private readonly Host host = new Host();

    /// <summary>
    /// xUnit builds a new instance for every test, so this runs before each test.
    /// </summary>
    public GameTests()
    {
        Engine.Reset();
        File.Delete(PlayerPrefs.FileName);
    }

    /// <summary>
    /// Runs host commands and gives back what they printed, a line an item.
    /// </summary>
    private List<string> Run(params string[] commands)
    {
        // Do is called directly rather than through Host.Run, so a failing command fails the test
        // instead of being printed. The finally block puts the console back even then.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (var command in commands) host.Do(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries).ToList();
    }

    /// <summary>
    /// Throws NullReferenceException when no object has that name.
    /// </summary>
    private static T Script<T>(string objectName) where T : Component => GameObject.Find(objectName).GetComponent<T>();

    /// <summary>
    /// A MenuNav whose Ben costs 3 gifts, turned from the home view to the level list.
    /// </summary>
    private List<string> OpenList(params string[] more) =>
        Run(new[] { "new Menu", "add MenuNav", "set BDemand 3", "frame", "click 400 240", "frame 71" }.Concat(more).ToArray());

    /// <summary>
    /// Santa is tagged Player, jumps with speed 8, plays level Alice with Ben next, and has run one
    /// frame before the extra commands.
    /// </summary>
    private List<string> StartSanta(params string[] more) =>
        Run(new[] { "new Santa Player", "add MoveAhead", "set jumpspeed 8", "set whichLevel Alice", "set nextLevel Ben", "frame" }.Concat(more).ToArray());

    [Fact]
    public void SplashTurnsGrowsPushesBackThenATapLoadsTheLoadScreen()
    {
        // After 55 frames with scaleUpto 2, the test expects scale 2.02 and no prompt drawn yet.
        var pushing = Run("new Splash", "add SplashScreen", "set scaleUpto 2", "frame 55", "show", "gui");
        Assert.Contains("scale (2.02, 2.02, 2.02)", pushing);
        Assert.DoesNotContain(pushing, line => line.Contains("Touch to continue"));
        Assert.Equal(5, GameObject.Find("Splash").GetComponent<SplashScreen>().otherScreen.position.z);

        // One more frame brings up the prompt, and a click anywhere then loads LoadScreen.
        var shown = Run("frame", "gui", "click 10 10", "frame");
        Assert.Contains("TextArea 250 440 100 100 \"Touch to continue\"", shown);
        Assert.Equal("LoadLevel LoadScreen", shown.Last());

        Engine.Reset();
        // With scaleUpto 1 the prompt shows after only 6 frames.
        Assert.Contains("TextArea 250 440 100 100 \"Touch to continue\"", Run("new Splash", "add SplashScreen", "set scaleUpto 1", "frame 6", "gui"));
    }

    [Fact]
    public void LoadScreenDrawsItsArtAndAsksForTheNamedScene()
    {
        var lines = Run("new Loader", "add LoadScreen", "set levelLoadName Alice", "frame", "gui");
        // The scene request is printed before the art, in one frame.
        Assert.Equal(new[] { "LoadLevel Alice", "Texture 0 0 800 480 loadArt" }, lines);
    }

    [Fact]
    public void HomeViewOpensLinksTogglesSoundOncePerClickAndQuits()
    {
        // The link clicks print URLs, and the sound click prints nothing. Input is released after
        // each frame, so each click toggles the volume only once: 1 to 0, then back to 1.
        var lines = Run("new Menu", "add MenuNav", "frame", "click 650 430", "frame", "click 750 430", "frame", "click 750 50", "frame");
        Assert.Equal(new[] { "OpenURL http://www.twitter.com/ExampleStudio", "OpenURL http://www.facebook.com/ExampleStudio" }, lines);
        Assert.Equal(0, AudioListener.volume);
        Run("click 750 50", "frame");
        Assert.Equal(1, AudioListener.volume);

        Assert.Equal(new[] { "Play Menu", "Quit" }, Run("click 50 430", "frame"));
        Assert.Equal(new[] { "Quit" }, Run("key escape", "frame"));
    }

    [Fact]
    public void CreditsShowOnceTurnedAndNextOrEscapeGoBackHome()
    {
        // After 110 frames the credits are still hidden; one frame later j is -90 and they are
        // shown.
        Assert.Equal(new[] { "Play Menu" }, Run("new Menu", "add MenuNav", "frame", "click 50 50", "frame 110"));
        var menu = Script<MenuNav>("Menu");
        Assert.False(menu.creditsPage.renderer.enabled);
        Run("frame");
        Assert.Equal(-90, menu.j);
        Assert.True(menu.creditsPage.renderer.enabled);

        Assert.Equal(new[] { "Play Menu" }, Run("click 750 430", "frame"));
        Assert.True(menu.main);
        Assert.False(menu.creditsPage.renderer.enabled);

        // A second trip to the credits checks that escape also goes home.
        Run("frame 110", "click 50 50", "frame 111");
        Assert.Equal(new[] { "Play Menu" }, Run("key escape", "frame"));
        Assert.True(menu.main);
    }

    [Fact]
    public void LevelListShowsGiftsCandiesPricesAndPages()
    {
        PlayerPrefs.SetInt("Gifts", 5);
        PlayerPrefs.SetInt("AliceCandy", 2);
        // With 5 gifts and 2 Alice candies, the list shows ": 5", "2/3 collected" and Ben's price
        // of 3 from BDemand.
        var page1 = OpenList("gui");
        Assert.Contains("Button 375 410 1 1 \": 5\"", page1);
        Assert.Contains("Button 225 90 25 25 \"2/3 collected\"", page1);
        Assert.Contains("Button 230 210 25 25 \": 3\"", page1);

        // The right arrow shows page 2; the left arrow leaves listMenu at 1.
        var page2 = Run("click 750 240", "frame", "gui");
        Assert.Contains("Button 450 240 10 10 \"More levels \\ncoming soon!\"", page2);
        Assert.Contains("Button 225 50 25 25 \"Gail\"", page2);
        Assert.True(Script<MenuNav>("Menu").listPage.renderer.enabled);
        Run("click 50 240", "frame");
        Assert.Equal(1, Script<MenuNav>("Menu").listMenu);

        Assert.Equal("LoadLevel Alice", Run("click 150 90", "frame").Last());
    }

    [Fact]
    public void FinishedLevelOpensTheMenuOnTheListWhereItsGiftsBuyTheNextLevel()
    {
        // The test expects finishing a level to save ListTurns as 100, which a later menu reads.
        StartSanta("hit Gift", "hit Gift", "hit Gift", "hit Complete", "frame");
        Assert.Equal(100, PlayerPrefs.GetInt("ListTurns"));
        Engine.Reset();

        // A new menu finds ListTurns and turns to the list by itself within 352 frames, leaving
        // ListTurns at 20.
        Run("new Menu", "add MenuNav", "set BDemand 3", "frame 352");
        Assert.True(Script<MenuNav>("Menu").listPage.renderer.enabled);
        Assert.Equal(20, PlayerPrefs.GetInt("ListTurns"));

        // The 3 gifts just collected equal Ben's price of 3, so buying leaves 0 gifts and sets
        // BPaid to 1.
        Assert.Equal(new[] { "LoadLevel Ben" }, Run("click 150 190", "frame"));
        Assert.Equal(0, PlayerPrefs.GetInt("Gifts"));
        Assert.Equal(1, PlayerPrefs.GetInt("BPaid"));
    }

    [Fact]
    public void LevelsPaidForLoadWithoutSpendingAndOthersNeedGiftsAndCompletion()
    {
        // Ben is complete and paid, Cindy is complete but costs 3 against 2 gifts, and the D level
        // is neither complete nor paid.
        PlayerPrefs.SetInt("BenComplete", 1);
        PlayerPrefs.SetInt("CindyComplete", 1);
        PlayerPrefs.SetInt("BPaid", 1);
        PlayerPrefs.SetInt("Gifts", 2);
        OpenList("set CDemand 3");
        Assert.Equal(new[] { "LoadLevel Ben" }, Run("click 150 190", "frame"));
        Assert.Equal(new[] { "Log Not enough gifts" }, Run("click 150 290", "frame"));
        Assert.Equal(2, PlayerPrefs.GetInt("Gifts"));
        Assert.Equal(0, PlayerPrefs.GetInt("CPaid"));

        // Clicking the D slot prints nothing and spends nothing.
        Assert.Empty(Run("click 450 90", "frame"));
        Assert.Equal(0, PlayerPrefs.GetInt("DPaid"));
    }

    [Fact]
    public void BackFromTheListTurnsHomeAndRestoresTheTurnStep()
    {
        OpenList();
        var menu = Script<MenuNav>("Menu");
        Assert.Equal(new[] { "Play Menu" }, Run("click 50 430", "frame"));
        Assert.False(menu.listPage.renderer.enabled);
        // While turning back home, turnSpeed is -1. After 70 frames j is 20 and turnSpeed is 1
        // again.
        Assert.Equal(-1, menu.turnSpeed);
        Run("frame 70");
        Assert.Equal(20, menu.j);
        Assert.Equal(1, menu.turnSpeed);
        // Reopening the list and pressing escape also returns home, giving a second Play Menu
        // line.
        Assert.Equal(new[] { "Play Menu", "Play Menu" }, Run("click 400 240", "frame", "frame 70", "key escape", "frame"));
        Assert.True(menu.main);
    }

    [Fact]
    public void LevelSelectGridAsksForItsScenesAndEscapeQuits()
    {
        // The grid needs no frame before the click; each click position names a different scene.
        Assert.Equal(new[] { "LoadLevel WL1.2" }, Run("new Grid", "add LevelSelectMenu", "click 150 50", "frame"));
        Assert.Equal(new[] { "LoadLevel WL3.3" }, Run("click 250 250", "frame"));
        Assert.Equal(new[] { "Quit" }, Run("key escape", "frame"));
    }

    [Fact]
    public void LoadThisLevelLoadsAliceWhenUnsavedElseTheSavedLevel()
    {
        // With WhichLevel unsaved Alice loads; a saved 5 gives Emma.
        Assert.Equal(new[] { "LoadLevel Alice" }, Run("new First", "add LoadThisLevel", "frame"));
        PlayerPrefs.SetInt("WhichLevel", 5);
        Assert.Equal(new[] { "LoadLevel Emma" }, Run("new Second", "add LoadThisLevel", "frame"));
    }

    [Fact]
    public void SantaRunsOnDOrALowerRightTouchJumpsOnSpaceAndShowsTheHud()
    {
        // Holding d for 2 frames plus one lower-right touch frame moves x to -0.24, 0.08 a frame.
        // After ground contact, space sets the upward velocity to jumpspeed 8.
        var lines = StartSanta("key d", "frame 2", "touch 600 100", "frame", "show", "hit Ground", "key space", "frame", "show", "gui");
        Assert.Contains("position (-0.24, 0, 0)", lines);
        Assert.Contains("velocity (0, 8, 0)", lines);
        Assert.Contains("TextArea 700 0 50 50 \": 0\"", lines);
        Assert.Contains("TextArea 700 50 50 50 \": 0\"", lines);
    }

    [Fact]
    public void JumpsNeedContactStopAtMaxjumpsAndRefillOnContact()
    {
        // Space before any contact leaves jumpnumber at 0.
        StartSanta("key space", "frame");
        var santa = Script<MoveAhead>("Santa");
        Assert.Equal(0, santa.jumpnumber);
        // Two touch jumps after one contact leave jumpnumber at 1. A wall contact sets it back to
        // 0.
        Run("hit Ground", "touch 100 100", "frame", "touch 100 100", "frame");
        Assert.Equal(1, santa.jumpnumber);
        Run("hit Wall");
        Assert.Equal(0, santa.jumpnumber);
        Run("key space", "frame");
        Assert.Equal(1, santa.jumpnumber);
    }

    [Fact]
    public void PickupsAndHazardsChangeTheCountsWithPopupsAndSounds()
    {
        var lines = StartSanta("hit Gift", "hit Gift", "hit Candy", "hit Bot", "frame", "gui", "show toycollection", "show candy");
        // The test expects a pickup to play its sound and destroy the gift first. Two gifts and
        // one Bot leave toycollection at 1.
        Assert.Equal(new[] { "PlayClipAtPoint collectSound", "Destroy Gift" }, lines.Take(2));
        Assert.Contains("PlayClipAtPoint santaCollide", lines);
        Assert.Contains("TextArea 700 240 50 50 \"+1\"", lines);
        Assert.Contains("TextArea 700 0 50 50 \"-1\"", lines);
        Assert.Contains("toycollection = 1", lines);
        Assert.Contains("candy = 1", lines);
        Assert.Null(GameObject.Find("Gift"));

        lines = Run("hit ExplosiveGift", "frame", "gui", "show toycollection", "hit Bot", "frame", "show toycollection");
        Assert.Equal(new[] { "PlayClipAtPoint blast", "Instantiate explosion(Clone)", "Destroy ExplosiveGift" }, lines.Take(3));
        Assert.Contains("TextArea 700 0 50 50 \"-2\"", lines);
        // An explosive gift shows "-2" but the count reads 0, not -1. A later Bot hit leaves it at
        // 0 too.
        Assert.Equal(new[] { "toycollection = 0", "toycollection = 0" }, lines.Where(line => line.StartsWith("toycollection")));
        Assert.NotNull(GameObject.Find("explosion(Clone)"));
    }

    [Fact]
    public void LevelCompleteSavesTheResultsOnceAndMainLoadsTheLoadScreen()
    {
        PlayerPrefs.SetInt("Gifts", 4);
        // The 4 saved gifts plus 2 collected are saved as 6, and 1 of 3 candies is saved for
        // Alice. The completion sound plays once over 5 frames.
        var lines = StartSanta("hit Gift", "hit Gift", "hit Candy", "hit Complete", "frame 5", "gui");
        Assert.Single(lines, "PlayClipAtPoint levelCompletedSound");
        Assert.Contains("Button 350 140 50 50 \": 2\"", lines);
        Assert.Contains("Button 350 240 50 50 \": 1 out of 3\"", lines);
        Assert.Equal(6, PlayerPrefs.GetInt("Gifts"));
        Assert.Equal(1, PlayerPrefs.GetInt("AliceCandy"));
        Assert.Equal(1, PlayerPrefs.GetInt("BenComplete"));
        Assert.Equal(100, PlayerPrefs.GetInt("ListTurns"));
        Assert.Equal("LoadLevel LoadScreen", Run("click 400 340", "frame").Last());

        Engine.Reset();
        // A saved candy count of 3 isn't lowered by a run that collects none.
        PlayerPrefs.SetInt("AliceCandy", 3);
        StartSanta("hit Complete", "frame");
        Assert.Equal(3, PlayerPrefs.GetInt("AliceCandy"));
    }

    [Fact]
    public void PauseStopsMovementUntilResumeAndOffersMainAndSound()
    {
        // The pause click sets timeScale to 0, so holding d doesn't move Santa.
        var paused = StartSanta("click 50 50", "frame", "key d", "frame", "show", "gui");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("position (0, 0, 0)", paused);
        Assert.Contains("Texture 200 40 400 400 pauseBg", paused);

        // The sound button mutes, and resume lets d move Santa -0.08 in one frame.
        Run("click 250 340", "frame");
        Assert.Equal(0, AudioListener.volume);
        Assert.Contains("position (-0.08, 0, 0)", Run("click 500 340", "frame", "key d", "frame", "show"));

        // Escape pauses again, and Main restores timeScale 1 while loading LoadScreen.
        Run("key escape", "frame");
        Assert.True(Script<MoveAhead>("Santa").paused);
        Assert.Equal("LoadLevel LoadScreen", Run("click 400 340", "frame").Last());
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void FallingBelowMinusTenEndsTheGameAndRetryReloadsTheLevel()
    {
        // y -9 isn't game over. At -11 the test expects y held at -10 and the game-over sound once
        // over 3 frames.
        StartSanta("pos 0 -9 0", "frame");
        Assert.False(Script<MoveAhead>("Santa").gameOver);
        var lines = Run("pos 0 -11 0", "frame 3", "show", "gui");
        Assert.Single(lines, "PlayClipAtPoint gameoversound");
        Assert.Contains("position (0, -10, 0)", lines);
        Assert.Contains("Texture 150 -10 500 500 gobg", lines);
        Assert.Equal("LoadLevel Alice", Run("click 400 260", "frame").Last());
        Assert.Equal("LoadLevel LoadScreen", Run("click 400 130", "frame").Last());
    }

    [Fact]
    public void BotTurnsAtBothEndsAndOnceTouchedRunsLeftAndIsRemoved()
    {
        // Starting at x 3.7 with speed 0.5 over area 2, the bot has turned to -0.5 after 3 frames
        // and back to 0.5 after 9 more.
        Run("new Bot", "pos 3.7 0 0", "add BotMove", "set speed 0.5", "set areacovered 2", "frame 3");
        var bot = Script<BotMove>("Bot");
        Assert.Equal(-0.5f, bot.speed);
        Run("frame 9");
        Assert.Equal(0.5f, bot.speed);

        // Once touched by the player, it runs left at -0.1 and is destroyed within 30 more frames.
        Run("hit Player", "frame 40");
        Assert.Equal(0, bot.evadeposx);
        Assert.Equal(-0.1f, bot.speed);
        Assert.NotNull(GameObject.Find("Bot"));
        Assert.Equal(new[] { "Destroy Bot" }, Run("frame 30"));
        Assert.Null(GameObject.Find("Bot"));
    }

    [Fact]
    public void CameraFollowsThePlayerAboveGroundUntilTheFall()
    {
        // The camera sits offset 2 to the right of Santa at x 5, so x is 7 and y follows to 3.
        // Below ground it stays at y 0, and at y -9.5 it stops following x.
        var lines = Run("new Santa", "pos 5 3 0", "new Cam", "add CameraFollow", "set player Santa", "set offset 2", "frame", "show");
        Assert.Contains("position (7, 3, 0)", lines);
        var santa = GameObject.Find("Santa").transform;
        santa.position = new Vector3(6, -3, 0);
        Assert.Contains("position (8, 0, 0)", Run("frame", "show"));
        santa.position = new Vector3(20, -9.5f, 0);
        Assert.Contains("position (8, 0, 0)", Run("frame", "show"));
    }

    [Fact]
    public void SantaAnimatesJumpAndWalkForTheSameInputAsMoveAhead()
    {
        // Three touches in one frame print one Jump2 and one WalkCyc.
        var lines = Run("new Santa", "add SantaAnimate", "key space", "frame", "key d", "frame", "touch 100 100", "touch 600 100", "touch 600 400", "frame");
        Assert.Equal(new[] { "Animation Jump2", "Animation WalkCyc", "Animation Jump2", "Animation WalkCyc" }, lines);
    }

    [Fact]
    public void GiftSpinsAboutUpExceptWhilePaused()
    {
        // One frame turns the gift to (0, 0.009, 0, 1); with timeScale 0 it stays there.
        Assert.Contains("rotation (0, 0.009, 0, 1)", Run("new Gift", "add RotateGift", "frame", "show"));
        Time.timeScale = 0;
        Assert.Contains("rotation (0, 0.009, 0, 1)", Run("frame", "show"));
    }

    [Fact]
    public void TextSlidesDownUntilYIsThirty()
    {
        // Starting at y 33, the text stops at 30 within 5 frames.
        Assert.Contains("position (0, 30, 0)", Run("new Title", "pos 0 33 0", "add TextEntry", "frame 5", "show"));
    }

    [Fact]
    public void PictureShowsUntilTapped()
    {
        Assert.Equal(new[] { "Button 30 30 800 480 onetime" }, Run("new Picture", "add OnlyOnce", "frame", "gui"));
        // After the click nothing more is drawn, even two frames later.
        Assert.Empty(Run("click 100 100", "frame", "frame", "gui"));
    }

    [Fact]
    public void FullscreenAdShowsOnStartAndItsCallbacksLog()
    {
        // The ad shows on the first frame, and its two callbacks each log one line.
        Assert.Equal(new[]
        {
            "Ad fullscreen YOUR_REVMOB_APP_ID",
            "Log [RevMob Sample App - JavaScript] Ad did received",
            "Log [RevMob Sample App - JavaScript] Ad displayed",
        }, Run("new RevShow", "add RevAdsImpl", "frame"));
    }
}
