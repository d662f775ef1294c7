/*
 * Drives the driving-exam menu and exam scenes frame by frame and checks what each maneuver shows
 * and plays. The shared helpers reach the menu, narration, model and its animator through scene
 * lookups, so every test starts from scene loads in the constructor or in the test itself. The
 * narration clip in the main test runs 90 seconds, so one second of play moves normalized time by
 * about 1/90. Scrubbing pauses, then sets the slider.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ExamTests : SceneTest
{
    /// <summary>
    /// xUnit builds a fresh instance per test, so every test starts on the menu after one frame,
    /// with its objects already created.
    /// </summary>
    public ExamTests()
    {
        Scenes.Register();
        SceneManager.LoadScene("menu");
        Host.Run(Host.Frame);
    }

    static changeSence Menu => Find<changeSence>("Menu");
    static testvoice Voice => Find<testvoice>("Voice");
    static Animator Animation => Find<Animator>("Tracy1");
    static float NormalizedTime => Animation.GetCurrentAnimatorStateInfo(0).normalizedTime;

    /// <summary>Presses the menu button of maneuver N and waits until it plays.</summary>
    static void Press(int maneuver)
    {
        // Index 0 is maneuver 1, so maneuver must be 1 to 5 or the lookup throws.
        Action[] buttons = { Menu.sceneOne, Menu.sceneTwo, Menu.sceneThree, Menu.sceneFour, Menu.sceneFive };
        buttons[maneuver - 1]();
        // Gives the button's scene change and animation start time to take effect before the
        // caller asserts.
        Host.Run(0.2f);
    }

    /// <summary>Pauses and moves the slider, as a drag on it does.</summary>
    static void Scrub(float value)
    {
        Voice.slider.value = value;
        // Lets the slider's change reach the animator, audio and step text before asserting.
        Host.Run(0.1f);
    }

    [Fact]
    public void ReverseParkingPlaysWithItsStepsCamerasAndMarkers()
    {
        Press(1);
        Assert.Equal("倒车入库驾考规则", Sence.msence.title.text);
        Assert.StartsWith("1.考试过程中", Sence.msence.Rulestxt[0].text);
        Assert.Equal(Animator.StringToHash("carback"), Animation.GetCurrentAnimatorStateInfo(0).fullPathHash);
        Assert.True(Voice.GetComponent<AudioSource>().isPlaying);
        // 27 seconds of a 90-second clip is 0.3 normalized, which the range brackets and
        // "00:27/01:30" prints.
        Host.Run(27);
        Assert.InRange(NormalizedTime, 0.2911f, 0.3038f);
        Assert.StartsWith("步骤二", Voice.txt.text);
        Assert.True(Sence.msence.mCamera[2].activeSelf);
        // Step two also switches the view to another camera, so the main camera must be off.
        Assert.False(mTrigger.instance.Main[0].GetComponent<Camera>().enabled);
        Assert.True(mTrigger.instance.D_sign[2].activeSelf && mTrigger.instance.D_sign[3].activeSelf);
        Assert.True(Sence.msence.ChangeWinColor[0].activeSelf);
        Assert.Equal("00:27/01:30", Voice.audioTimeText.text);
        // The slider follows playback, matching the animation to two decimals.
        Assert.Equal(NormalizedTime, Voice.slider.value, 2);
    }

    [Fact]
    public void SceneLoadShowsProgressThenSwitches()
    {
        Menu.loadlevel(1);
        // Progress is already shown before any further frame runs.
        Assert.Equal("95%", Menu.progressText.text);
        Assert.Equal(0.947f, Menu.progressSlider.value, 3);
        // A single loop step completes the switch to the exam scene.
        PlayerLoop.Step(Host.Frame);
        Assert.Equal("exam", SceneManager.activeScene);
        Assert.False(GameObject.Find("Menu"));
        Assert.True(GameObject.Find("Tracy1"));
    }

    [Fact]
    public void PauseLetsTheSliderDriveAnimationAndNarration()
    {
        Press(1);
        AudioSource music = Voice.GetComponent<AudioSource>();
        // The first call pauses; the second call below resumes.
        Voice.animatorstop();
        Scrub(0.5f);
        Assert.Equal(0.5f, NormalizedTime);
        // Scrubbing to 0.5 seeks the narration to 0.5 × 90 = 45 seconds while audio stays
        // disabled.
        Assert.Equal(45, music.time, 3);
        Assert.False(music.enabled);
        Assert.StartsWith("步骤四", Voice.txt.text);
        Assert.Equal(Voice.start_end[0], Voice.StartandEnd.sprite);
        Voice.animatorstop();
        Host.Run(1);
        Assert.True(music.enabled);
        Assert.Equal(Voice.start_end[1], Voice.StartandEnd.sprite);
        // One second after resuming from 0.5 gives about 0.5 + 1/90 ≈ 0.511.
        Assert.InRange(NormalizedTime, 0.51f, 0.52f);
        Assert.Equal(NormalizedTime * 90, music.time, 0);
        Assert.Equal(NormalizedTime, Voice.slider.value, 2);

        // A scrub between eventtest and eventtest2 also moves the animation; after eventtest2, one
        // second moves 0.2 to about 0.211.
        Voice.eventtest();
        Scrub(0.2f);
        Assert.Equal(0.2f, NormalizedTime);
        Voice.eventtest2();
        Host.Run(1);
        Assert.InRange(NormalizedTime, 0.205f, 0.215f);
    }

    [Fact]
    public void ExamSceneBeaconPoseAndJump()
    {
        SceneManager.LoadScene("exam");
        Host.Run(Host.Frame);
        Transform pos = GameObject.Find("Pos").transform;
        // The marker is still unparented on the first frame and only attaches to ic later.
        Assert.Null(pos.parent);
        Host.Run(0.1f);
        Assert.Equal(Sence.msence.ic.transform, pos.parent);
        // Positions are compared as printed text, so only their rounded form must match.
        Assert.Equal(Sence.msence.ic.transform.position.ToString(), pos.position.ToString());
        Sence.msence.OnTracyNav();
        // The navigation call places the scene object at a fixed position and heading.
        Assert.Equal("(-370.63, 48.90, -90.88)", Sence.msence.transform.position.ToString());
        Assert.Equal(148.435f, Sence.msence.transform.eulerAngles.y, 2);
        // Jumping leaves the exam scene, so its model no longer exists.
        Sence.msence.tiaozhuan();
        Assert.Equal("001", SceneManager.activeScene);
        Assert.False(GameObject.Find("Tracy1"));
    }

    [Fact]
    public void EachManeuverHasItsTitleTriggerAndClip()
    {
        string[] titles = { "倒车入库驾考规则", "侧方停车驾考规则", "坡道定点停车和起步驾考规则", "曲线行驶驾考规则", "直角转弯驾考规则" };
        // Maneuvers 3 and 4 use clips 3 and 2, so clip order differs from button order there.
        int[] clips = { 0, 1, 3, 2, 4 };
        for (int maneuver = 1; maneuver <= 5; maneuver++)
        {
            // Reloading the menu each time keeps one maneuver's state from reaching the next.
            SceneManager.LoadScene("menu");
            Host.Run(Host.Frame);
            Press(maneuver);
            Assert.Equal(titles[maneuver - 1], Sence.msence.title.text);
            Assert.Equal(Animator.StringToHash(Scenes.States[maneuver - 1]), Animation.GetCurrentAnimatorStateInfo(0).fullPathHash);
            Assert.Equal(Voice.mclip[clips[maneuver - 1]], Voice.GetComponent<AudioSource>().clip);
        }
    }

    [Fact]
    public void TimesOutsideEveryStepKeepWhatWasShown()
    {
        Press(4);
        Voice.animatorstop();
        Scrub(0.3f);
        Assert.StartsWith("步骤二", Voice.txt.text);
        // 0.18 matches no step, so the step-two text from 0.3 stays.
        Scrub(0.18f);
        Assert.StartsWith("步骤二", Voice.txt.text);
        Scrub(0.1f);
        // At 0.1 the text is cleared, and 0.283 keeps it empty.
        Assert.Equal(string.Empty, Voice.txt.text);
        Scrub(0.283f);
        Assert.Equal(string.Empty, Voice.txt.text);
    }
}
