/*
 * Drives the game through text commands and checks scene objects, static engine values and saved
 * prefs after each step. Every test starts from a freshly begun program and steps frames by
 * command. Run sends commands in order, and Output also captures what they print. The O, Shown and
 * At helpers look objects up by name in the live object list. Play and PickUp string together the
 * clicks, moves, triggers and frame steps that the gameplay tests share, so the order of calls
 * matters: a level must be loaded before its stops are driven to.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in keeps static state (scene, time scale, prefs): no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A test for each thing the game does, then the rules they rest on; each through the start's commands
// on the scenes as the start builds them, beginning from a freshly loaded main menu.
public class GameTests {
    /// <summary>
    /// xUnit builds a new instance for each test, so this setup runs before every one of them.
    /// </summary>
    public GameTests() {
        // Silences error output so that expected engine warnings don't clutter the test log.
        Console.SetError(TextWriter.Null);
        // Volume and pause live in static engine fields that some tests change, such as the 0.5
        // volume and the forced pause below. They are reset here before the program begins again.
        AudioListener.volume = 1;
        AudioListener.pause = false;
        Program.Begin();
    }

    static void Run(params string[] commands) {
        foreach (var c in commands) Program.Execute(c);
    }

    /// <summary>
    /// Output captures only what these commands print.
    /// </summary>
    static string Output(params string[] commands) {
        var was = Console.Out;
        var text = new StringWriter();
        Console.SetOut(text);
        // The finally block restores the real writer even when a command throws, so later tests
        // don't write into a discarded StringWriter.
        try { Run(commands); } finally { Console.SetOut(was); }
        return text.ToString();
    }

    /// <summary>
    /// First throws when no live object has the name; with duplicate names the earliest in the list
    /// wins.
    /// </summary>
    static GameObject O(string name) => PlayerLoop.objects.First(o => o.name == name);
    /// <summary>
    /// activeSelf is the object's own flag, not whether its parents are active too.
    /// </summary>
    static bool Shown(string name) => O(name).activeSelf;
    static Vector3 At(string name) => O(name).transform.position;

    /// <summary>
    /// The extra frame lets anything queued for the end of the frame run before a test looks at the
    /// level. One example is a load that LoadScene only records as pending.
    /// </summary>
    static void Play(int level) => Run("click Menu Onlvlslction " + level, "frames 1");

    // Drives to each stop of the level in turn and lets its passenger board.
    static void PickUp(int level, params int[] stops) {
        // Relies on the level showing exactly one of the two cars.
        var car = Shown("Limo") ? "Limo" : "Hummer";
        foreach (int k in stops) {
            // Stop k lies at x = 30·k, so stop 2 puts the car at (60, 0, 0). Triggering the stop
            // starts the passenger walking, and 300 frames give it time to reach the car.
            Run("move " + car + " " + 30 * k + " 0 0", "trigger " + car + " Stop" + k + "-" + level, "frames 300");
            // Boarding is a collision, which only counts once the stop has enabled the passenger's
            // collider.
            Run("collide " + car + " Passenger" + k + "-" + level);
        }
    }

    [Fact]
    public void MenuPanelsOpenAndClose() {
        Run("click Menu OnPlay");
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("MainmenuPanel"));
        Run("click Menu OnBack", "click Menu OnSeeting");
        Assert.True(Shown("Settings"));
        Run("click Menu OnBack");
        Assert.True(Shown("MainmenuPanel"));
        Assert.False(Shown("Settings") || Shown("LevelSelection"));
        Run("click Menu OnQuit");
        Assert.True(Shown("QuitPanel"));
        Run("click Menu OnNo");
        Assert.False(Shown("QuitPanel"));
        Assert.True(Shown("MainmenuPanel"));
        // OnYes and OnMore each print one OpenURL line with an https link, so exactly two such
        // lines are expected.
        Assert.Equal(2, Output("click Menu OnYes", "click Menu OnMore").Split('\n').Count(l => l.StartsWith("OpenURL https://")));
        bool quit = false;
        Action onQuit = () => quit = true;
        // The handler is removed again right after the click, so it can't fire in later tests.
        Application.quitting += onQuit;
        Run("click Menu OnExit");
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void SteeringChoiceTakesOnlyItsAllowedSteps() {
        var s = RCC_Settings.instance;
        // OnTilt clears both flags, and the following OnAccelerator changes neither of them.
        Run("click Menu OnTilt", "click Menu OnAccelerator");
        Assert.False(s.useSteeringWheelForSteering || s.useAccelerometerForSteering);
        Run("click Menu OnSteering");
        Assert.True(s.useSteeringWheelForSteering);
        Assert.False(s.useAccelerometerForSteering);
        // After a wheel choice, OnAccelerator then OnSteering switches to the accelerometer and
        // clears the wheel.
        Run("click Menu OnAccelerator", "click Menu OnSteering");
        Assert.False(s.useSteeringWheelForSteering);
        Assert.True(s.useAccelerometerForSteering);
        Run("click Menu OnTilt");
        Assert.False(s.useSteeringWheelForSteering || s.useAccelerometerForSteering);
    }

    [Fact]
    public void LevelSelectionLoadsGameplayWithTheLevel() {
        var loading = O("Loading");
        // No frame is stepped here. Both the loading screen and the chosen level number are
        // expected right after the click.
        Run("click Menu Onlvlslction 7");
        Assert.True(loading.activeSelf);
        Assert.Equal(7, MainmenuScript.Currentlvl);
        Assert.Equal("Gameplays", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LevelSetUpShowsTheLevelWithItsStopsClosed() {
        Play(11);
        Assert.True(Shown("Level-11"));
        Assert.False(Shown("Level-10"));
        // Only the first stop is open at the start; each later stop, and the end stop, waits for a
        // pickup.
        Assert.True(Shown("Stop1-11"));
        Assert.False(Shown("Stop2-11") || Shown("Stop3-11") || Shown("Stop4-11") || Shown("EndStop-11"));
        foreach (var p in new[] { "Passenger1-11", "Passenger2-11", "Passenger3-11", "Passenger4-11" }) {
            // Passengers idle with their colliders off until their stop is reached.
            Assert.Equal("maleIdle", O(p).GetComponent<Animation>().playing);
            Assert.False(O(p).GetComponent<BoxCollider>().enabled);
        }
    }

    [Theory]
    [InlineData(4, "Limo", 0f, 0f, "LimoTexture1", null)]
    [InlineData(5, "Hummer", 5f, 0f, "LimoTexture2", null)]
    [InlineData(9, "Limo", 0f, -20f, "LimoTexture2", null)]
    [InlineData(13, "Hummer", 10f, -20f, "LimoTexture2", "Gate3")]
    [InlineData(14, "Hummer", 10f, -20f, "LimoTexture2", "Gate2")]
    [InlineData(15, "Hummer", 10f, -20f, "LimoTexture2", "Gate1")]
    public void EachLevelPicksItsCarStartTextureAndOpenGate(int level, string car, float x, float z, string texture, string hiddenGates) {
        Play(level);
        var other = car == "Limo" ? "Hummer" : "Limo";
        Assert.True(Shown(car) && Shown(car + "Cam"));
        Assert.False(Shown(other) || Shown(other + "Cam"));
        // Only x and z are compared, so the car's start height is not checked.
        Assert.Equal((x, z), (At(car).x, At(car).z));
        // The Limo's renderer texture is checked even on Hummer levels.
        Assert.Equal(texture, O("Limo").GetComponent<Renderer>().material.mainTexture.name);
        // hiddenGates names the gate pair expected to have at least one half hidden. With null, no
        // name matches, so all four pairs must show; level 13 hides Gate3.
        for (int k = 1; k <= 4; k++)
            Assert.Equal("Gate" + k != hiddenGates, Shown("Gate" + k + "a") && Shown("Gate" + k + "b"));
    }

    [Fact]
    public void TimerCountsAfterOkAndFailsAtZero() {
        Play(2);
        // Before OK the timer does not run, so after 120 frames Count still holds level 2's full
        // 75.
        Run("frames 120");
        Assert.Equal(75, TimerScript.Count);
        // With the timer running, the display drops from 1:15 to 1:14 within 29 frames.
        Run("click Functions OnOk", "frames 29");
        Assert.False(Shown("StartPanel"));
        Assert.True(Shown("Gameplay"));
        Assert.Equal("1:14", O("Timer").GetComponent<Text>().text);
        // 4440 more frames run the clock down to "0", which fails the level.
        Run("frames 4440");
        Assert.Equal("0", O("Timer").GetComponent<Text>().text);
        Assert.True(Shown("LevelFail"));
        Assert.False(Shown("Gameplay"));
        // The fail screen slows time almost to a stop rather than setting it to zero.
        Assert.Equal(0.00001f, Time.timeScale);
    }

    [Theory]
    [InlineData(1, 60)]
    [InlineData(6, 125)]
    [InlineData(7, 90)]
    [InlineData(14, 190)]
    [InlineData(15, 210)]
    public void EachLevelHasItsTime(int level, float seconds) {
        Play(level);
        // Count is set when the level loads, before OK is pressed.
        Assert.Equal(seconds, TimerScript.Count);
    }

    [Fact]
    public void PauseMutesSoundAndResumeRestoresIt() {
        Play(1);
        Run("click Functions OnOk", "click Functions OnPause");
        Assert.True(Shown("PausePanel"));
        Assert.False(Shown("Gameplay"));
        // Pause uses a time scale of 0.001, while a fail uses 0.00001.
        Assert.Equal(0.001f, Time.timeScale);
        Assert.True(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Run("click Functions OnResume");
        Assert.False(Shown("PausePanel"));
        Assert.True(Shown("Gameplay"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void PauseAndResumeLeaveAPlayersMuteAlone() {
        Play(1);
        // Sound_On is the mute button here. Once a player has muted, pausing must not set
        // AudioListener.pause.
        Run("click Sound Sound_On", "click Functions OnPause");
        Assert.False(AudioListener.pause);
        // The forced pause shows that resume, too, leaves the listener alone after a player's
        // mute.
        AudioListener.pause = true;
        Run("click Functions OnResume");
        Assert.True(AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
    }

    [Fact]
    public void RestartNextAndHomeLoadTheirSceneAndUndoThePausesMute() {
        Play(3);
        var limo = O("Limo");
        Run("click Functions OnPause", "click Functions OnRestart", "frames 1");
        // A destroyed object compares false, so this shows that the restart rebuilt the scene
        // rather than reusing it.
        Assert.False(limo);
        Assert.Equal("Gameplays", SceneManager.GetActiveScene().name);
        Assert.Equal(3, MainmenuScript.Currentlvl);
        Assert.False(AudioListener.pause);
        // OnNext returns to the menu with level selection open and restores the sound pref that
        // the pause cleared.
        Run("click Functions OnPause", "click Functions OnNext", "frames 1");
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Assert.True(Shown("LevelSelection"));
        Assert.False(Shown("MainmenuPanel"));
        Play(3);
        Run("click Functions OnPause", "click Functions OnHome", "frames 1");
        Assert.False(AudioListener.pause);
        Assert.True(Shown("MainmenuPanel"));
        Assert.False(Shown("LevelSelection"));
    }

    [Fact]
    public void ControlSwitchCyclesLeftRightSteeringTilt() {
        // The in-game switch starts from whichever control the menu chose, here the tilt button's
        // RightLeft sprite.
        Run("click Menu OnTilt");
        Play(1);
        var image = O("ControlSwitch").GetComponent<Image>();
        var s = RCC_Settings.instance;
        Assert.Equal("RightLeft", image.sprite.name);
        // Each press advances one step of the cycle RightLeft → Steering → Tilt → RightLeft and
        // sets the matching flags.
        Run("click Functions controlSwitch");
        Assert.Equal(("Steering", true, false), (image.sprite.name, s.useSteeringWheelForSteering, s.useAccelerometerForSteering));
        Run("click Functions controlSwitch");
        Assert.Equal(("Tilt", false, true), (image.sprite.name, s.useSteeringWheelForSteering, s.useAccelerometerForSteering));
        Run("click Functions controlSwitch");
        Assert.Equal(("RightLeft", false, false), (image.sprite.name, s.useSteeringWheelForSteering, s.useAccelerometerForSteering));
    }

    [Fact]
    public void PassengerWalksToTheHeldCarBoardsAndTheEndStopSendsThemToTheTarget() {
        Play(3);
        // Before its stop is reached the passenger's collider is off, so contact prints "no
        // contact".
        Assert.Contains("no contact", Output("collide Limo Passenger1-3"));
        O("Limo").GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 5);
        Run("move Limo 30 0 0", "trigger Limo Stop1-3");
        Assert.Equal("maleWalk", O("Passenger1-3").GetComponent<Animation>().playing);
        Assert.True(Shown("CutInCam") && Shown("Stop2-3"));
        // Reaching the stop zeroes the car's velocity, here 5 along z.
        Assert.Equal(0, O("Limo").GetComponent<Rigidbody>().velocity.z);
        // After 59 frames the walking passenger is expected at x = 32.2, to three places.
        Run("frames 59");
        Assert.Equal(32.2f, At("Passenger1-3").x, 3);
        Run("collide Limo Passenger1-3");
        Assert.False(Shown("Passenger1-3") || Shown("CutInCam") || O("Stop1-3").GetComponent<BoxCollider>().enabled);
        // Once the pickup is done the stop's collider is off, so a second trigger finds no
        // contact.
        Assert.Contains("no contact", Output("trigger Limo Stop1-3"));
        PickUp(3, 2);
        Assert.True(Shown("EndStop-3"));
        // The saved level is set below the one played: the end stop raises it from 2 to 3.
        PlayerPrefs.SetInt("lvl", 2);
        Run("move Limo 150 0 0", "trigger Limo EndStop-3", "frames 60");
        Assert.Equal(3, PlayerPrefs.GetInt("lvl"));
        Assert.True(O("Limo").GetComponent<Rigidbody>().isKinematic);
        // Two passengers boarded, so only the first two seats get out at the end stop.
        Assert.True(Shown("LimoPassenger1") && Shown("LimoPassenger2"));
        Assert.False(Shown("LimoPassenger3"));
        Assert.True(Vector3.Distance(At("LimoPassenger1"), At("Target-3")) < 4);
        // The second passenger is still walking toward the target while the unused third stays
        // where it was placed.
        Assert.True(At("LimoPassenger2").x < 152);
        Assert.Equal(153, At("LimoPassenger3").x);
    }

    [Theory]
    [InlineData(1, new int[0], 5)]
    [InlineData(4, new[] { 2, 3 }, 5)]
    [InlineData(5, new[] { 2 }, 5)]
    [InlineData(6, new[] { 2, 3 }, 6)]
    [InlineData(15, new[] { 2, 3, 4 }, 15)]
    public void EachPickupOpensTheNextStopUpToTheEndStopAndTheSavedLevelOnlyRises(int level, int[] stops, int saved) {
        // A saved level of 5 tests both directions: levels 1, 4 and 5 leave it at 5, while levels
        // 6 and 15 raise it to their own number.
        PlayerPrefs.SetInt("lvl", 5);
        Play(level);
        PickUp(level, 1);
        // stops lists the level's later stops. Level 4 has stops 2 and 3 after stop 1, so three
        // pickups happen before the end stop opens.
        foreach (int k in stops) {
            Assert.False(Shown("EndStop-" + level));
            Assert.True(Shown("Stop" + k + "-" + level));
            PickUp(level, k);
        }
        Assert.True(Shown("EndStop-" + level));
        Run("trigger " + (Shown("Limo") ? "Limo" : "Hummer") + " EndStop-" + level);
        Assert.Equal(saved, PlayerPrefs.GetInt("lvl"));
        // Exactly as many passengers get out as were picked up, stops.Length + 1; level 15 uses
        // all four.
        for (int i = 1; i <= 4; i++)
            Assert.Equal(i <= stops.Length + 1, Shown("LimoPassenger" + i));
    }

    [Fact]
    public void PassengerAtTheTargetCompletesTheLevel() {
        Play(1);
        PickUp(1, 1);
        // The car must first stop at the end stop and let the passenger walk for 400 frames before
        // the passenger meets the target.
        Run("move Limo 150 0 0", "trigger Limo EndStop-1", "frames 400", "trigger LimoPassenger1 Target-1");
        Assert.True(Shown("LevelComplete"));
        Assert.False(Shown("Gameplay") || Shown("LimoPassenger1"));
    }

    [Fact]
    public void CivilianContactFailsTheLevel() {
        Play(1);
        Run("click Functions OnOk", "collide Bumper Pedestrian");
        Assert.True(Shown("LevelFail"));
        Assert.False(Shown("Gameplay"));
        Assert.Equal(0.00001f, Time.timeScale);
    }

    [Fact]
    public void OnlyThePlayerInTheWaterFailsTheLevel() {
        Play(1);
        // A pedestrian entering the water leaves the level running; only the player's car fails
        // it.
        Run("click Functions OnOk", "trigger Pedestrian Water");
        Assert.False(Shown("LevelFail"));
        Run("trigger Limo Water");
        Assert.True(Shown("LevelFail"));
        Assert.False(Shown("Gameplay"));
    }

    [Fact]
    public void GatesOpenOnlyWhileTheCarIsNearAndStopAtTheirTargets() {
        Play(1);
        // With the car far away, ten frames leave Gate1a at its closed x of −2.
        Run("frames 10");
        Assert.Equal(-2, At("Gate1a").x);
        // Nine frames near the gate open it by 0.6, to −2.6.
        Run("move Limo 0 0 28", "frames 9");
        Assert.Equal(-2.6f, At("Gate1a").x, 3);
        // Moving away stops the gate where it is, without closing it again.
        Run("move Limo 0 0 0", "frames 10");
        Assert.Equal(-2.6f, At("Gate1a").x, 3);
        // Given 100 frames, Gate3's halves stop at their targets, −5 and 5, instead of
        // overshooting.
        Run("move Limo 0 0 118", "frames 100");
        Assert.Equal((-5f, 5f), (At("Gate3a").x, At("Gate3b").x));
    }

    [Fact]
    public void CoinsCountTwoEachAndAreDestroyed() {
        Play(1);
        // Each coin adds 2 to the displayed count but 1 to the saved coin pref, and the coin is
        // removed from the live objects.
        Run("trigger Limo Coin1");
        Assert.Equal("2", O("Coins").GetComponent<Text>().text);
        Assert.Equal(1, PlayerPrefs.GetInt("coin"));
        Assert.DoesNotContain(PlayerLoop.objects, o => o.name == "Coin1");
        Run("trigger Limo Coin2");
        Assert.Equal("4", O("Coins").GetComponent<Text>().text);
    }

    [Fact]
    public void GateContactFreezesThatGate() {
        Play(1);
        // Only the gate that was touched becomes kinematic; its partner keeps moving.
        Run("collide GateStop Gate1b");
        Assert.True(O("Gate1b").GetComponent<Rigidbody>().isKinematic);
        Assert.False(O("Gate1a").GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void SoundToggleSwapsIconsAndPref() {
        Run("click Sound OnSound");
        Assert.True(AudioListener.pause);
        Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Run("click Sound OnSound");
        Assert.False(AudioListener.pause);
        Assert.True(Shown("SoundOn") && !Shown("SoundOff"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        // A pause outlives a return to the menu, and its icon shows.
        Run("click Sound OnSound");
        Play(2);
        Run("click Functions OnHome", "frames 1");
        Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
    }

    [Fact]
    public void MuteSetsVolumeAndARepeatDoesNothing() {
        Play(1);
        Run("click Sound Sound_On");
        Assert.Equal(0, AudioListener.volume);
        Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
        // A second mute while already muted leaves the volume alone, even when the volume is not
        // zero.
        AudioListener.volume = 0.5f;
        Run("click Sound Sound_On");
        Assert.Equal(0.5f, AudioListener.volume);
        Run("click Sound Sound_Off");
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("SoundOn") && !Shown("SoundOff"));
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        // A mute outlives a restart, and unmuting still works.
        Run("click Sound Sound_On", "click Functions OnRestart", "frames 1");
        Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
        Run("click Sound Sound_Off");
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void RestartBecomesInteractableWithTheBlackFailPanel() {
        Play(1);
        Assert.False(O("Restart").GetComponent<Button>().interactable);
        // The restart button becomes usable one frame after a fail, when the black fail panel is
        // up.
        Run("collide Bumper Pedestrian", "frames 1");
        Assert.True(O("Restart").GetComponent<Button>().interactable);
    }

    [Fact]
    public void MenuCameraTurnsAboutItsTargetEachFrame() {
        Run("frames 10");
        // Ten frames give 5°, that is 0.5° per frame on a radius of 8 about the origin. That puts
        // the camera near x = −0.697, z = −7.970.
        float a = 5 * MathF.PI / 180;
        Assert.Equal(-8 * MathF.Sin(a), At("MenuCam").x, 3);
        Assert.Equal(-8 * MathF.Cos(a), At("MenuCam").z, 3);
    }

    [Fact]
    public void CameraTransitionRunsOnceAndEndsAtStartPos() {
        Play(1);
        // isLerp is static and so starts the transition directly.
        lerp_cam.isLerp = true;
        Run("frames 105");
        Assert.Equal(6.5f, At("CutInCam").y, 0.1f);
        Run("frames 95");
        Assert.NotEqual(At("LerpStart").y, At("CutInCam").y);
        Run("frames 20");
        Assert.Equal(At("LerpStart").y, At("CutInCam").y);
        // A camera moved away afterwards stays put, which shows that the transition ran once and
        // did not restart.
        Run("move CutInCam 0 0 0", "frames 220");
        Assert.Equal(0, At("CutInCam").y);
    }

    [Fact]
    public void ReleasingRReloadsTheScene() {
        Play(2);
        var limo = O("Limo");
        // The reload happens on release of the key, and the new Limo starts back at x = 0.
        Run("key R", "frames 1");
        Assert.False(limo);
        Assert.Equal("Gameplays", SceneManager.GetActiveScene().name);
        Assert.Equal(0, At("Limo").x);
    }

    [Fact]
    public void GizmosDrawEachBrakeZoneAsATranslucentRedCube() {
        Play(1);
        var cubes = Output("gizmos").Split('\n', StringSplitOptions.RemoveEmptyEntries);
        // Level 1 has two brake zones, so exactly two cubes are drawn, in order.
        Assert.Equal(2, cubes.Length);
        Assert.All(cubes, c => Assert.Contains("color=RGBA(1.000, 0.000, 0.000, 0.250) center=(0.00, 0.00, 0.00)", c));
        // The first cube's line includes its transform's first matrix row, with an offset of 20.
        Assert.Contains("1.00 0.00 0.00 20.00", cubes[0]);
        Assert.EndsWith("size=(4.00, 2.00, 6.00)", cubes[0].Trim());
        Assert.EndsWith("size=(8.00, 2.00, 12.00)", cubes[1].Trim());
    }
}
