/*
 * Loads menu and stage scenes through Play and checks the behaviour that needs no walking: the
 * scene switcher, story slides, saved stars, timer text, pop-up panels with restart and exit, and
 * the daytime start. Play.Click sends a message to a named object, and Play.Printed counts printed
 * sound lines since the last load.
 */
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SceneTests
{
    [Fact]
    public void SwitcherPlaysClickThenLoadsItsScene()
    {
        string[] scenes = { "MainScene", "stageSelect", "Stage1", "Stage2", "Stage3", "Stage4", "Stage5" };
        for (int dest = 0; dest < scenes.Length; dest++)
        {
            Play.Load("MainScene");
            // destScene indexes the scenes array above, so 0 reloads MainScene and 6 reaches
            // Stage5.
            Play.Get("StartButton").GetComponent<SceneSwitcher>().destScene = dest;
            Play.Click("StartButton", "SwitchToStageSelectScene");
            Assert.Equal(1, Play.Printed("sound: buttonClick"));
            // The click sound is still playing nine frames later, and the new scene is expected
            // only two frames after that.
            Play.Frames(9);
            Assert.True(Play.Get("StartButton").GetComponent<AudioSource>().isPlaying);
            Play.Frames(2);
            Assert.Equal(scenes[dest], SceneManager.GetActiveScene().name);
        }
    }

    [Fact]
    public void StoryShowsEachSlideForFiveSecondsThenHides()
    {
        Play.Load("MainScene");
        GameObject canvas = Play.Get("StoryCanvas");
        Assert.False(canvas.activeSelf);

        Play.Click("Story", "ActivateCanvas");
        Assert.True(canvas.activeSelf);
        for (int slide = 1; slide <= 3; slide++)
        {
            Assert.Equal("storyText" + slide, Play.Get("storyText").GetComponent<Image>().sprite.name);
            Assert.Equal("storyImage" + slide, Play.Get("storyImage").GetComponent<Image>().sprite.name);
            // Each slide survives 249 frames and changes on the 250th; after slide 3 the canvas
            // closes.
            Play.Frames(249);
            Assert.Equal("storyText" + slide, Play.Get("storyText").GetComponent<Image>().sprite.name);
            Play.Frames(1);
        }
        Assert.False(canvas.activeSelf);

        // Reopening restarts at slide 1, and InactivateCanvas closes the canvas early.
        Play.Click("Story", "ActivateCanvas");
        Assert.Equal("storyText1", Play.Get("storyText").GetComponent<Image>().sprite.name);
        Play.Click("Story", "InactivateCanvas");
        Assert.False(canvas.activeSelf);
    }

    [Fact]
    public void StageSelectShowsSavedStars()
    {
        // Values 0 to 3 all appear, each checked against the count of active activatedStar
        // children.
        int[] saved = { 0, 3, 1, 2, 0 };
        for (int stage = 1; stage <= 5; stage++)
        {
            PlayerPrefs.SetInt("Stage" + stage, saved[stage - 1]);
        }
        Play.Load("stageSelect");
        for (int stage = 1; stage <= 5; stage++)
        {
            Transform button = Play.Get("Stage" + stage).transform;
            int shown = 0;
            for (int star = 1; star <= 3; star++)
            {
                shown += button.Find("activatedStar" + star).gameObject.activeSelf ? 1 : 0;
            }
            Assert.Equal(saved[stage - 1], shown);
        }
    }

    [Fact]
    public void TimerWritesMinutesAndSeconds()
    {
        Play.Load("Stage1");
        // With Load's two frames, 176 frames must read as three whole seconds.
        Play.Frames(174);
        Assert.Equal("00:03", Play.Get("Timer").GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void PopupsPauseResumeRestartAndExit()
    {
        Play.Load("Stage2");
        Play.Click("popUp", "ShowPopup", 1);
        Assert.True(Play.Get("PausePanel").activeSelf);
        // After 0, 2 and Resume, only the stage-clear panel stays open.
        Play.Click("popUp", "ShowPopup", 0);
        Play.Click("popUp", "ShowPopup", 2);
        Play.Click("popUp", "Resume");
        Assert.False(Play.Get("PausePanel").activeSelf);
        Assert.False(Play.Get("GameOverPanel").activeSelf);
        Assert.True(Play.Get("StageClearPanel").activeSelf);

        // Running frames first moves the timer off 00:00, so the later 00:00 proves a reset. A
        // destroyed coin compares equal to null, so Restart must rebuild the scene, including a
        // new background instance.
        Play.Frames(100);
        GameObject oldCoin = Play.Get("sunnyCoin1");
        DayBackgroundController oldBackground = DayBackgroundController.Instance;
        Play.Click("popUp", "Restart");
        Play.Frames(2);
        Assert.Equal("Stage2", SceneManager.GetActiveScene().name);
        Assert.True(oldCoin == null);
        Assert.True(Play.Get("sunnyCoin1").activeInHierarchy);
        Assert.Equal("00:00", Play.Get("Timer").GetComponent<TextMeshProUGUI>().text);
        Assert.True(DayBackgroundController.Instance != null);
        Assert.NotSame(oldBackground, DayBackgroundController.Instance);

        Play.Click("popUp", "Exit");
        Play.Frames(1);
        Assert.Equal("stageSelect", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void StageStartsByDay()
    {
        // Sunny's coins and the day background start shown, and moony's coins hidden.
        Play.Load("Stage3");
        Assert.True(Play.Get("sunnyCoin1").activeSelf && Play.Get("sunnyCoin2").activeSelf);
        Assert.False(Play.Get("moonyCoin1").activeSelf || Play.Get("moonyCoin2").activeSelf);
        Assert.True(Play.Get("DayBackground").activeSelf);
    }
}
