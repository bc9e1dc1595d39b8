/*
 * Drives the level built by Play through Line and direct method calls, then checks object state
 * and counts of console text. xUnit makes a new instance for each test, so the constructor
 * redirects output to a fresh StringWriter and rebuilds the level every time. Build itself does
 * not reset static state such as Time.time, Time.timeScale or PlayerPrefs.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Play;

public class LevelTests
{
    StringWriter console = new();

    public LevelTests()
    {
        Console.SetOut(console);
        Build();
    }

    /// <summary>
    /// Counts occurrences of text: splitting "a paused b paused" on " paused" gives three pieces,
    /// so the count is two.
    /// </summary>
    int Count(string text) => console.ToString().Split(text).Length - 1;

    static string Coins() => PlayerPrefs.GetString("numberCoins");

    /// <summary>
    /// Stores 7 through ZPlayerPrefs and reads back its text, to compare with the numberCoins
    /// entry.
    /// </summary>
    static string SevenCoins()
    {
        ZPlayerPrefs.SetInt("seven", 7);
        return PlayerPrefs.GetString("seven");
    }

    [Fact]
    public void HoldingFOpensTheDoor()
    {
        Line("F x2");
        Line("");
        Assert.True(door.Camera2.activeSelf && !door.Camera1.activeSelf && !door.canvas.activeSelf);
        Assert.Equal(1, Count("plays creak"));
        // A point one unit from the hinge, turned 1.2 degrees, ends at z = -sin 1.2°, about
        // -0.0209.
        Assert.Equal(-Math.Sin(1.2 * Math.PI / 180), door.transform.position.Z, 4);
    }

    [Fact]
    public void EscapePausesAndLeavesAndEachButtonLoadsItsScene()
    {
        var ballCamera = pause.Camera.GetComponent<BallCamera>();
        Line("Escape");
        Line("");
        Assert.True(Time.timeScale == 0 && pause.menuPause.activeSelf && !pause.PanelGame.activeSelf && !ballCamera.enabled);
        pause.MenuPauseActivate();
        Assert.True(Time.timeScale == 1 && !pause.menuPause.activeSelf && pause.PanelGame.activeSelf && ballCamera.enabled);
        Assert.Equal(3, Count(" unpaused"));
        Line("Escape");
        Line("");
        Line("Escape");
        Line("");
        // The leading space keeps "unpaused" lines out of this count.
        Assert.Equal(6, Count(" paused"));
        Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(SevenCoins(), Coins());
        PlayerPrefs.SetString("numberCoins", "");
        Line("NextLevel Reload");
        Assert.Equal(SevenCoins(), Coins());
        // Build's own LoadScene(1) is one of the three.
        Assert.Equal(3, Count("loads scene 1"));
        PlayerPrefs.SetString("numberCoins", "");
        pause.PanelFin.SetActive(true);
        pause.gameObject.tag = "Untagged";
        Line("Reload RetourMenu");
        Assert.Equal("", Coins());
    }

    [Fact]
    public void HelpPanelsAndLanguages()
    {
        pause.Help();
        Assert.True(pause.help.activeSelf);
        pause.moreHelp();
        Assert.True(pause.MoreHelp.activeSelf && !pause.help.activeSelf);
        Line("Help UnHelp Cancel");
        Assert.False(pause.help.activeSelf || pause.MoreHelp.activeSelf);
        Line("moreHelp LanguageUK");
        Assert.False(pause.MoreHelp.activeSelf);
        Line("moreHelp LanguageFR");
        Assert.False(pause.MoreHelp.activeSelf);
        Assert.Contains("file:HELP\\English\nquits", console.ToString());
        Assert.Contains("file:HELP\\Français\nquits", console.ToString());
    }

    [Fact]
    public void TheSightHitsWithinAHundredUnits()
    {
        Line("");
        // At 150 the target lies beyond the hundred-unit range in the test's name, so only the
        // first frame's hit counts.
        target.transform.position = System.Numerics.Vector3.UnitZ * 150;
        Line("");
        Assert.Equal(1, Count("hit"));
    }

    [Fact]
    public void TheSpinnerTurns130DegreesASecond()
    {
        spinner.speed = 500;
        // Fifty frames of 0.02 s make one second. A quaternion's Z part is the sine of half the
        // turn about Z, so -sin 65° is a 130° turn.
        Line("x50");
        Assert.Equal(-Math.Sin(65 * Math.PI / 180), spinner.transform.rotation.Z, 3);
    }

    [Fact]
    public void TheFirstLessonPrints()
    {
        Line("");
        Assert.Contains("Bonjour\n10\nvie plus grand que 0\nla condition retourne vrai\n", console.ToString());
    }

    [Fact]
    public void AShotLocksTheSliderUntilTheBallStops()
    {
        var slider = shoot.slider;
        Line("50");
        Assert.Equal("50%", shoot.textePuissance.text);
        shoot.tir();
        Assert.True(shoot.texteNbCoupRestants.text == "6" && slider.value == 0);
        // The stub's AddForce adds force × 0.02, so a velocity of 20 means 1000 units of force
        // along Z in all.
        Assert.Equal(20, shoot.balle.GetComponent<Rigidbody>().velocity.Z, 3);
        Line("tir");
        Line("x11");
        Assert.False(slider.interactable || shoot.flechesDeTir.activeSelf);
        Line("tir x70");
        Assert.Equal(1, Count("Ball plays shot"));
        Assert.True(slider.interactable && shoot.flechesDeTir.activeSelf);
        shoot.nbreDeTirsRestants = 1;
        Line("tir x100");
        Assert.False(slider.interactable);
    }
}
