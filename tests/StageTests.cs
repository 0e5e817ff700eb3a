/*
 * Plays Stage1 with both players, sunny on the arrow keys and moony on WASD, checking walking,
 * single jumps, deadly water, per-player coins, the day-night button, the door, moving tiles and
 * wind, then Stage4's star grading. Sound counts restart at each Play.Load, while PlayerPrefs
 * values carry over between loads.
 */
using UnityEngine;
using Xunit;

public class StageTests
{
    private static Vector3 At(string name) => Play.Get(name).transform.position;

    [Fact]
    public void PlayersWalkFaceAndJumpOnceUntilLanding()
    {
        // The key bindings match the ones Play.WalkTo picks for each player.
        foreach ((string name, KeyCode left, KeyCode right, KeyCode up) in new[]
        {
            ("sunny", KeyCode.LeftArrow, KeyCode.RightArrow, KeyCode.UpArrow), ("moony", KeyCode.A, KeyCode.D, KeyCode.W),
        })
        {
            Play.Load("Stage1");
            SpriteRenderer sprite = Play.Get(name).GetComponent<SpriteRenderer>();
            float start = At(name).x;
            // Twenty frames of left move over one unit and flip the sprite; right unflips it.
            Play.Frames(20, left);
            Assert.True(At(name).x < start - 1 && sprite.flipX);
            Play.Frames(20, right);
            Assert.False(sprite.flipX);

            // Thirty idle frames let the player settle. The second up press, ten frames into the
            // air, must not jump again, so the jump sound is counted once.
            Play.Frames(30);
            Play.Frames(1, up);
            Play.Frames(10);
            Play.Frames(1, up);
            Assert.True(At(name).y > 1);
            Assert.Equal(1, Play.Printed("sound: " + name + "Jump"));
            // After 100 frames the player rests at height 0.4, to two decimals, and may jump
            // again.
            Play.Frames(100);
            Assert.Equal(0.4f, At(name).y, 2);
            Play.Frames(1, up);
            Assert.Equal(2, Play.Printed("sound: " + name + "Jump"));
        }
    }

    [Fact]
    public void OtherWaterAndGreenWaterKillOwnWaterSoundsAndGameOverOpensOnce()
    {
        Play.Load("Stage1");
        // Both walk left for at most 400 frames, until sunny passes -10; moony must then be
        // playing its dead animation.
        for (int i = 0; i < 400 && At("sunny").x > -10; i++)
        {
            Engine.RunFrame(KeyCode.LeftArrow, KeyCode.A);
        }
        Assert.True(Play.Get("moony").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("dead"));
        // Forty frames later both are hidden, and gameOver! is printed once although both died.
        Play.Frames(40);
        Assert.False(Play.Get("sunny").activeSelf || Play.Get("moony").activeSelf);
        Assert.True(Play.Get("GameOverPanel").activeSelf);
        Assert.Equal(1, Play.Printed("gameOver!"));
        Assert.True(Play.Printed("sound: sunnyUnderwater") >= 1);
    }

    [Fact]
    public void EachPlayerTakesOnlyItsCoinsAndTheDoorWaitsForAll()
    {
        Play.Load("Stage1");
        // Sunny takes both of its coins on the way. Moony at -3 presses the day-night button,
        // which shows its coins, and sunny walks back across them without taking any.
        Play.WalkTo("sunny", 9);
        Assert.False(Play.Get("sunnyCoin1").activeSelf || Play.Get("sunnyCoin2").activeSelf);
        Assert.Equal(2, Play.Printed("sound: sunnyCoin"));
        Play.WalkTo("moony", -3);
        Assert.True(Play.Get("moonyCoin1").activeSelf && Play.Get("moonyCoin2").activeSelf);
        Play.WalkTo("sunny", 5);
        Assert.True(Play.Get("moonyCoin1").activeSelf && Play.Get("moonyCoin2").activeSelf);
        Assert.False(Play.Get("Door").activeSelf);

        // The door stays hidden after moony's first coin and appears with the fourth.
        Play.WalkTo("moony", 7);
        Assert.False(Play.Get("moonyCoin1").activeSelf);
        Assert.False(Play.Get("Door").activeSelf);
        Play.WalkTo("moony", 9);
        Assert.Equal(2, Play.Printed("sound: moonyCoin"));
        Assert.True(Play.Get("Door").activeSelf);
    }

    [Fact]
    public void DayNightButtonFlipsCoinsAndBackgroundAtEachStep()
    {
        Play.Load("Stage1");
        // Sunny takes only sunnyCoin1 on the way to 6. The button flips once per arrival, so moony
        // steps off to -1 and back to flip it again; sunnyCoin1 stays taken.
        Play.WalkTo("sunny", 6);
        Play.WalkTo("moony", -3);
        Assert.Equal(1, Play.Printed("sound: dayNightChange"));
        Assert.False(Play.Get("sunnyCoin2").activeSelf || Play.Get("DayBackground").activeSelf);
        Assert.True(Play.Get("moonyCoin1").activeSelf && Play.Get("moonyCoin2").activeSelf);

        Play.WalkTo("moony", -1);
        Play.WalkTo("moony", -3);
        Assert.Equal(2, Play.Printed("sound: dayNightChange"));
        Assert.True(Play.Get("sunnyCoin2").activeSelf && Play.Get("DayBackground").activeSelf);
        Assert.False(Play.Get("sunnyCoin1").activeSelf || Play.Get("moonyCoin1").activeSelf || Play.Get("moonyCoin2").activeSelf);
    }

    [Fact]
    public void DoorOpensOnlyWithBothInsideAndSavesStars()
    {
        // Zeroing the saved score makes the later 3 come from this clear.
        PlayerPrefs.SetInt("Stage1", 0);
        Play.Load("Stage1");
        Play.WalkTo("sunny", 9.5f);
        StageManager manager = Play.Get("StageManager").GetComponent<StageManager>();
        // Sunny's own two coins plus two signals bring the count to four, activating the door,
        // which stays shut with sunny alone.
        manager.CollectCoinSignal(2);
        manager.CollectCoinSignal(2);
        Play.Frames(5);
        Assert.Equal(1, Play.Printed("sound: activeDoor"));
        Door door = Play.Get("Door").GetComponent<Door>();
        Assert.False(door.isOpen);

        // Moony arriving opens the door, clears the stage and saves 3 stars; moony leaving shuts
        // it.
        Play.WalkTo("moony", 10.5f);
        Assert.True(door.isOpen);
        Assert.Equal(1, Play.Printed("sound: openDoor"));
        Assert.True(Play.Get("StageClearPanel").activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Stage1"));
        Play.WalkTo("moony", 8);
        Assert.False(door.isOpen);

        Play.Load("stageSelect");
        Assert.True(Play.Get("Stage1").transform.Find("activatedStar3").gameObject.activeSelf);
    }

    [Fact]
    public void TilesMoveWithTheirButtonsAndHeldOnesWaitForTheLastPlayerToLeave()
    {
        Play.Load("Stage1");
        // Each tile rests at (x, 4) and moves by (dx, dy) when both players stand on its button.
        // It returns only after the last player leaves. The sound plays once per tile, since Load
        // ran only once.
        foreach ((float x, string tile, float dx, float dy, string sound) in new[]
        {
            (13f, "leftRightTile", 2f, 0f, "rightTile"), (15f, "upDownTile", 0f, 2f, "upTile"),
            (17f, "openCloseDoor", 0f, 2f, "openCloseDoor"), (19f, "stage5RedTile", -2f, 0f, "stage5RedTile"),
        })
        {
            Play.WalkTo("sunny", x);
            Play.WalkTo("moony", x);
            Play.Frames(250);
            Assert.Equal(x + dx, At(tile).x, 2);
            Assert.Equal(4 + dy, At(tile).y, 2);
            Assert.Equal(1, Play.Printed("sound: " + sound));
            Play.WalkTo("sunny", x + 1);
            Play.Frames(250);
            Assert.Equal(x + dx, At(tile).x, 2);
            Assert.Equal(4 + dy, At(tile).y, 2);
            Play.WalkTo("moony", x + 1);
            Play.Frames(250);
            Assert.Equal(x, At(tile).x, 2);
            Assert.Equal(4, At(tile).y, 2);
        }
        // Here sunny alone crossing the button moves the tile, which stays moved off the button
        // until sunny crosses back; both moves play the sound.
        foreach ((float x, string tile, float dx, float dy, string sound) in new[]
        {
            (21f, "Stage5PurpleTile", 2.2f, 0f, "purpleTile"), (23f, "Stage5YellowTile", -2f, 0f, "yellowTile"),
            (25f, "stage5GreenTile", 0f, -2f, "greenTile"),
        })
        {
            Play.WalkTo("sunny", x);
            Play.WalkTo("sunny", x + 1);
            Play.Frames(250);
            Assert.Equal(x + dx, At(tile).x, 2);
            Assert.Equal(4 + dy, At(tile).y, 2);
            Play.WalkTo("sunny", x);
            Play.Frames(250);
            Assert.Equal(x, At(tile).x, 2);
            Assert.Equal(4, At(tile).y, 2);
            Assert.Equal(2, Play.Printed("sound: " + sound));
        }
    }

    [Fact]
    public void WindLiftsAPlayerInside()
    {
        Play.Load("Stage1");
        Play.WalkTo("moony", 31);
        // The peak is tracked, so a lift that rises and falls still passes above 2.
        float top = 0;
        for (int i = 0; i < 50; i++)
        {
            Play.Frames(1);
            top = System.Math.Max(top, At("moony").y);
        }
        Assert.True(top > 2);
    }

    [Fact]
    public void StarsFollowTheTimeLimitBoundsAndAnUnreadableTimeSavesNothing()
    {
        Play.Load("Stage4");
        StageManager manager = Play.Get("StageManager").GetComponent<StageManager>();
        // Bounds are inclusive: 01:12 earns 3 and 01:30 earns 2, and one second more drops a star.
        foreach ((string time, int stars) in new[] { ("01:12", 3), ("01:13", 2), ("01:30", 2), ("01:31", 1) })
        {
            manager.timerText.text = time;
            manager.StageClear(true);
            Assert.Equal(stars, PlayerPrefs.GetInt("Stage4"));
        }

        // The reload keeps the saved 1, which an unreadable time must leave unchanged without
        // opening the clear panel.
        Play.Load("Stage4");
        manager = Play.Get("StageManager").GetComponent<StageManager>();
        foreach (string time in new[] { "72", "1:2:3", "ab:cd" })
        {
            manager.timerText.text = time;
            manager.StageClear(true);
            Assert.Equal(1, PlayerPrefs.GetInt("Stage4"));
            Assert.False(Play.Get("StageClearPanel").activeSelf);
        }
    }
}
