/*
 * Checks the Menu scene: the sound and music toggles with their icons and saved keys, and the mute
 * state after a scene load. It also covers Play Games sign-in and sign-out kept across launches,
 * signing in through Achievements, and wiping saved data. Most tests drive the game in this
 * process through Program and the helpers of Play. One starts the built program as its own dotnet
 * process in an empty temporary folder and feeds it commands on standard input. That process
 * therefore begins with no playerprefs.txt, as a first launch.
 */
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void MusicPlaysAndTheMuteStateIsReappliedAfterALoad() {
        // Both keys are set to 0, yet after the load both show as off. Together with
        // SoundAndMusicToggleWithTheirIcons, which checks HasKey, this expects the key's presence,
        // not its value, to mean muted.
        PlayerPrefs.SetInt("SoundMuted", 0);
        PlayerPrefs.SetInt("MusicMuted", 0);
        SceneManager.LoadScene("Menu");
        Engine.Frame();
        var music = Get<AudioSource>("AudioPlayer");
        Assert.True(music.isPlaying);
        Assert.True(music.mute);
        Assert.Equal("sound off", Icon("Sound"));
        Assert.Equal("music off", Icon("Music"));
    }

    [Fact]
    public void MusicCanBeMutedInTheSceneThatTheGameStartsWith() {
        var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
        // A new temporary folder as the working directory means no playerprefs.txt from other
        // tests is read.
        start.WorkingDirectory = Directory.CreateTempSubdirectory().FullName;
        start.ArgumentList.Add(typeof(Program).Assembly.Location);
        var host = Process.Start(start);
        // The host gets "click Music" and then "show". Closing its input ends the command stream,
        // so ReadToEnd returns once the host exits.
        host.StandardInput.Write("click Music\nshow\n");
        host.StandardInput.Close();
        string output = host.StandardOutput.ReadToEnd();
        host.WaitForExit();
        Assert.Equal(0, host.ExitCode);
        // "show" lists each object with its icon in brackets, so the Music button must report the
        // off icon.
        Assert.Contains("Music [music off]", output);
    }

    [Fact]
    public void SoundAndMusicToggleWithTheirIcons() {
        Program.Click("Sound");
        Program.Click("Music");
        Assert.True(PlayerPrefs.HasKey("SoundMuted"));
        Assert.True(Get<AudioSource>("AudioPlayer").mute);
        Assert.Equal("sound off", Icon("Sound"));
        Assert.Equal("music off", Icon("Music"));
        Program.Click("Sound");
        Program.Click("Music");
        Assert.False(PlayerPrefs.HasKey("SoundMuted"));
        Assert.False(Get<AudioSource>("AudioPlayer").mute);
        Assert.Equal("sound on", Icon("Sound"));
        Assert.Equal("music on", Icon("Music"));
    }

    [Fact]
    public void SignInIsRememberedAndSignOutSignsOut() {
        Assert.Contains("LoggedIn", Printed(() => Program.Click("SignIn")));
        Assert.Equal("Sign Out", Text("Label"));
        // Signing out beneath the game keeps its saved sign-in choice, so the next launch signs in
        // again.
        GooglePlayGames.PlayGamesPlatform.Instance.SignOut();
        Program.Launch();
        Assert.True(Social.localUser.authenticated);
        Assert.Equal("Sign Out", Text("Label"));
        // Clicking SignIn while signed in signs out, and the next launch stays signed out.
        Program.Click("SignIn");
        Assert.False(Social.localUser.authenticated);
        Assert.Equal("Sign In", Text("Label"));
        Program.Launch();
        Assert.False(Social.localUser.authenticated);
    }

    [Fact]
    public void SignInFailsOffline() {
        // PLAYGAMES=offline makes sign-in fail. Play clears it again before the next test.
        System.Environment.SetEnvironmentVariable("PLAYGAMES", "offline");
        Assert.Contains("Login Failure", Printed(() => Program.Click("SignIn")));
        Assert.Equal("Sign In", Text("Label"));
        Assert.False(PlayerPrefs.HasKey("AutomatedSignIn"));
    }

    [Fact]
    public void AchievementsSignsInFirstThenShowsTheList() {
        // The first click only signs in, and that sign-in is not remembered for later launches.
        // The second click prints the list.
        Program.Click("Achievements");
        Assert.True(Social.localUser.authenticated);
        Assert.False(PlayerPrefs.HasKey("AutomatedSignIn"));
        Assert.Contains("Achievements:", Printed(() => Program.Click("Achievements")));
    }

    [Fact]
    public void WipeClearsTheSavedData() {
        PlayerPrefs.SetInt("Coins", 30);
        Program.Launch();
        Assert.Equal("30", Text("Coins"));
        // After Wipe, the next launch shows 0 coins and the key is gone.
        Program.Click("Wipe");
        Program.Launch();
        Assert.Equal("0", Text("Coins"));
        Assert.False(PlayerPrefs.HasKey("Coins"));
    }
}
