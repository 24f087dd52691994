/*
 * Drives the example's scenes through Program.Load and Program.Do just as typed lines would, then
 * reads the engine's objects, labels, positions, time scale, cursor and played clips to check the
 * game's rules. Most tests begin with Play, and some then use Place to put the four swimmers at
 * known spots. Frame counts become time at 1/60 s a frame, so 60 frames are one second.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The example's own scenes, driven by the host's typed lines; one class, so the tests that share
// the engine's static state never run in parallel.
public class GameTests
{
    /// <summary>
    /// Find searches all objects, hidden ones too, while Shown counts only those active in their
    /// hierarchy.
    /// </summary>
    static GameObject Find(string name) => Engine.objects.First(g => g.name == name);
    static bool Shown(string name) => Engine.Live().Any(g => g.name == name);
    static string Label(string name) => Find(name).GetComponent<Text>().text;
    static Vector3 At(string name) => Find(name).transform.position;
    static List<GameObject> Swimmers() => Engine.Live().Where(g => g.name == "Swimmer").ToList();

    /// <summary>
    /// The click runs one frame, which builds GAME from the pending load; clearing the played list
    /// afterwards keeps the menu's click sound out of the checks.
    /// </summary>
    static void Play()
    {
        Program.Load();
        Program.Do("click Play");
        AudioSource.played.Clear();
    }

    // Puts the swimmers on the x axis; the helicopter starts above the origin.
    static void Place(params float[] xs)
    {
        for (int i = 0; i < xs.Length; i++) Swimmers()[i].transform.position = new Vector3(xs[i], 0, 0);
    }

    [Fact]
    public void MenuButtonsSwitchPanelsAndClick()
    {
        Program.Load();
        Program.Do("click SettingsButton");
        Assert.True(Shown("Settings") && !Shown("Title"));
        Assert.Equal("click", AudioSource.played.Last());
        Program.Do("click BackToMenu");
        Assert.True(Shown("Title") && !Shown("Settings"));
        Program.Do("click TutorialToggle");
        Assert.True(Shown("HowToPlay") && !Shown("Title"));
    }

    [Fact]
    public void VolumeSetsMixerAndLabelAndIsKept()
    {
        Program.Load();
        Program.Do("slider Music 0.5");
        Program.Do("slider SFX 0.999");
        Program.MusicMixer.GetFloat("MusicVol", out float music);
        // -6.02 dB equals 20·log10(0.5).
        Assert.Equal(-6.02f, music, 0.01f);
        Assert.Equal("99%", Label("SFX %"));
        // Loading again rebuilds MainMenu, whose Bar starts full, so reading 0.5 shows the volume
        // is kept across scene builds.
        Program.Load();
        Assert.Equal(0.5f, Find("Music").GetComponent<Slider>().value);
        Assert.Equal("50%", Label("Music %"));
    }

    [Fact]
    public void PlayLoadsTheGame()
    {
        Play();
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(4, Swimmers().Count);
        Assert.All(Swimmers(), s => Assert.True(System.Math.Abs(s.transform.position.x) <= 30 && System.Math.Abs(s.transform.position.z) <= 30));
        Assert.Equal("0/4", Label("Rescued"));
        Assert.Equal(CursorLockMode.Locked, UnityEngine.Cursor.lockState);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void HelicopterFlies()
    {
        Play();
        Program.Do("60 Vertical=1");
        // Sixty frames are one second, so z near 5 means 5 units a second; the label named Y then
        // reads 5.
        Assert.InRange(At("Helicopter").z, 4.8f, 5.1f);
        Assert.Equal("Y: 5", Label("Y"));
    }

    [Fact]
    public void SpotlightTurnsWithinLimitsAndFollows()
    {
        Play();
        Program.Do("60 Vertical=1 Mouse_X=1 CameraVertical=-30");
        // The tilt ends at its 60 degree limit whatever CameraVertical asks, and Mouse X held for
        // a second turns it 5 degrees.
        Assert.Equal(new Vector3(60, 5, 0), Find("Spotlight").transform.localEulerAngles);
        Assert.Equal(At("Helicopter"), At("Spotlight"));
    }

    [Fact]
    public void RopeRescuesASwimmer()
    {
        Play();
        Place(5, -30, -30, 30);
        // Thirty frames at 5 units a second take x to 2.5; x still reads 2.5 after 60 more frames
        // with Horizontal held and the rope lowered, so the helicopter holds still while the rope
        // is down.
        Program.Do("30 Horizontal=1");
        Program.Do("60 Horizontal=1 Jump");
        Assert.InRange(At("Helicopter").x, 2.4f, 2.6f);
        Assert.True(Find("Helicopter").GetComponent<LineRenderer>().enabled);
        Assert.True(Swimmers()[0].GetComponentInChildren<Animator>().flags["Hang"]);
        // Two more seconds lift the swimmer aboard, and one second after that the rescued swimmer
        // is gone from the scene.
        Program.Do("120");
        Assert.Equal("1/4", Label("Rescued"));
        Assert.Equal("cheer", AudioSource.played.Single());
        Program.Do("60");
        Assert.Equal(3, Swimmers().Count);
    }

    [Fact]
    public void LastSwimmerAboardWins()
    {
        Play();
        Place(1, -1, 2, -2);
        // A single Jump press and four seconds rescue all four swimmers, which lie within 2 units
        // of the origin.
        Program.Do("240 Jump");
        Assert.True(Shown("WinPanel"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(CursorLockMode.None, UnityEngine.Cursor.lockState);
    }

    [Fact]
    public void FuelRunsOutAfterAMinute()
    {
        Play();
        // 3540 frames are 59 s, just under the Fuel bar's 60; 70 more take the total to about 60.2
        // s, past it.
        Program.Do("3540");
        Assert.False(Shown("GameOver"));
        Program.Do("70");
        Assert.True(Shown("GameOver"));
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(CursorLockMode.None, UnityEngine.Cursor.lockState);
    }

    [Fact]
    public void CancelPausesAndResumes()
    {
        Play();
        Program.Do("1 Cancel");
        Assert.True(Shown("PauseMenu") && AudioListener.pause && Find("Music").GetComponent<AudioSource>().ignoreListenerPause);
        Assert.Equal((0f, CursorLockMode.None), (Time.timeScale, UnityEngine.Cursor.lockState));
        Program.Do("1 Cancel");
        Assert.False(Shown("PauseMenu") || AudioListener.pause);
        Assert.Equal((1f, CursorLockMode.Locked), (Time.timeScale, UnityEngine.Cursor.lockState));
        Program.Do("1 Cancel");
        Program.Do("click UnPause");
        Assert.False(Shown("PauseMenu"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void RestartMenuAndQuit()
    {
        Play();
        Place(1, -30, -30, 30);
        Program.Do("240 Jump");
        Program.Do("1 Cancel");
        Program.Do("click Restart");
        Assert.Equal((1f, "0/4", 4), (Time.timeScale, Label("Rescued"), Swimmers().Count));
        Program.Do("click Menu");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Program.Do("click Quit");
        Assert.True(Application.quitRequested);
        // quitRequested is static and would stop Program.Main's loop, so it is put back.
        Application.quitRequested = false;
    }

    [Fact]
    public void BorderHoldsAndDiagonalsMoveAtSpeedFive()
    {
        Play();
        Program.Do("61 Horizontal=1 Vertical=1");
        // Moving diagonally covers 5 units, not about 7.07, so both axes together are no faster
        // than one.
        Assert.Equal(5f, Vector3.Distance(At("Helicopter"), new Vector3(0, 10, 0)), 0.01f);
        Program.Do("900 Horizontal=1 Vertical=1");
        Assert.Equal(new Vector3(35, 10, 35), At("Helicopter"));
        Program.Do("1200 Horizontal=-1 Vertical=-1");
        Assert.Equal(new Vector3(-35, 10, -35), At("Helicopter"));
    }

    [Fact]
    public void RopeReachAndWinWait()
    {
        Play();
        Place(1, -1, 2, 20);
        Program.Do("240 Jump");
        Assert.Equal("3/4", Label("Rescued"));
        Assert.Equal(new Vector3(20, 0, 0), Swimmers().Last().transform.position);
        Assert.False(Shown("WinPanel"));
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LiftingTheRopeDropsAHangingSwimmer()
    {
        Play();
        Place(1, -30, -30, 30);
        Program.Do("60 Jump");
        Assert.True(At("Swimmer").y > 1);
        // A second Jump raises the rope and drops the hanging swimmer; the third lowers it again
        // and completes the rescue.
        Program.Do("60 Jump");
        Assert.True(At("Swimmer").y < 0.2f);
        Assert.True(Swimmers()[0].GetComponentInChildren<Animator>().flags["Cancel"]);
        Program.Do("240 Jump");
        Assert.Equal("1/4", Label("Rescued"));
    }
}
