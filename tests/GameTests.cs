using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Each test runs the example program as its own process, since the scripts' static state lives
/// for a whole process, and reads the lines it prints ("FRAME EVENT"). At the defaults the battle
/// loads at the end of frame 0 when Return is held there, the line starts at frame 121, sweep s
/// starts at frame 122 + 120s, a key at frame 127 + 120s + 15k lies in slot k and places or
/// breaks two frames later, and the match ends at frame 2042.
/// </summary>
public class GameTests
{
    private static string[] Run(string script)
    {
        ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"));
        info.RedirectStandardInput = true;
        info.RedirectStandardOutput = true;
        using Process process = Process.Start(info);
        process.StandardInput.Write(script);
        process.StandardInput.Close();
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output.Split('\n', StringSplitOptions.RemoveEmptyEntries);
    }

    // The lines of one kind of event, e.g. "scene" or "instantiate", frame numbers kept.
    private static string[] Events(string[] lines, string kind)
    {
        return lines.Where(line => line.Split(' ')[1] == kind).ToArray();
    }

    [Theory]
    [InlineData("Return")]
    [InlineData("Mouse0")]
    public void TitleGoesToBattleOnReturnOrClick(string key)
    {
        Assert.Equal(new[] { "0 scene Title", "3 scene Battle" }, Events(Run("1 Space\n3 " + key + "\n5\n"), "scene"));
    }

    [Fact]
    public void ResultButtonGoesBackToTitle()
    {
        string[] lines = Run("0 Return\n2045 Return\n2050 Mouse0\n2052\n");
        Assert.Equal(new[] { "0 scene Title", "0 scene Battle", "2042 scene Draw", "2050 scene Title" }, Events(lines, "scene"));
    }

    [Fact]
    public void MusicSurvivesLoadsAndItsLaterCopyRemovesItself()
    {
        string[] lines = Run("0 Return\n2050 Mouse0\n2060 Return\n2070\n");
        Assert.Equal(new[] { "2050 destroy BGM" }, lines.Where(line => line.EndsWith("destroy BGM")));
    }

    [Fact]
    public void MatchStartsOnceAndLaterGameManagerRemovesItself()
    {
        string[] lines = Run("0 Return\n2050 Mouse0\n2060 Return\n2070\n");
        Assert.Equal(new[] { "120 timeline play" }, Events(lines, "timeline"));
        Assert.Equal("129 log １拍目！", lines.First(line => line.EndsWith("拍目！")));
        Assert.Equal(new[] { "2060 destroy GameManager" }, lines.Where(line => line.EndsWith("destroy GameManager")));
    }

    [Fact]
    public void JudgeLineLogsFourBeatsASweepAndWraps()
    {
        string[] beats = Run("0 Return\n260\n").Where(line => line.EndsWith("拍目！")).ToArray();
        Assert.Equal(new[] { "129 log １拍目！", "159 log ２拍目！", "189 log ３拍目！", "219 log ４拍目！", "249 log １拍目！" }, beats);
    }

    [Fact]
    public void AttackPlacesTheFirstDirectionPressedInEachSlot()
    {
        string[] lines = Run("0 Return\n127 W\n142 RightArrow\n143 W\n157 S\n172 LeftArrow\n180\n");
        string[] expected = { "129 instantiate NoteUp(Clone)", "144 instantiate NoteRight(Clone)", "159 instantiate NoteDown(Clone)", "174 instantiate NoteLeft(Clone)" };
        Assert.Equal(expected, Events(lines, "instantiate"));
    }

    [Fact]
    public void BlockBreaksTheSameDirectionInTheSameSlot()
    {
        string[] lines = Run("0 Return\n142 UpArrow\n262 W\n330\n");
        string[] expected = { "144 instantiate NoteUp(Clone)", "264 instantiate Effect(Clone)", "264 destroy NoteUp(Clone)", "325 destroy Effect(Clone)" };
        Assert.Equal(expected, lines.Where(line => line.EndsWith("(Clone)")));
        Assert.Equal(new[] { "142 sound up", "262 sound up", "264 sound destroy" }, Events(lines, "sound"));
    }

    [Fact]
    public void BlockLeavesAnotherDirectionOrSlotAndTheNotesScore()
    {
        string[] lines = Run("0 Return\n142 UpArrow\n172 RightArrow\n262 DownArrow\n307 RightArrow\n2045\n");
        Assert.DoesNotContain(lines, line => line.EndsWith("sound destroy"));
        Assert.Equal(new[] { "362 destroy NoteUp(Clone)", "362 destroy NoteRight(Clone)" }, Events(lines, "destroy").Where(line => line.EndsWith("(Clone)")));
        Assert.Contains("2042 scene WinRed", lines);
    }

    [Fact]
    public void TurnsAlternateAndTheAttackerSwapsAfterTheChangeover()
    {
        // Red attacks in sweep 0, sweep 1 is a block, the note left scores as sweep 2 starts;
        // sweep 6 is the changeover and blue attacks from sweep 8.
        string[] lines = Run("0 Return\n142 W\n277 W\n1087 W\n1330\n");
        Assert.Equal(new[] { "144 instantiate NoteUp(Clone)", "1089 instantiate NoteUp(Clone)" }, Events(lines, "instantiate"));
        Assert.Equal(new[] { "362 destroy NoteUp(Clone)", "1322 destroy NoteUp(Clone)" }, Events(lines, "destroy").Where(line => line.EndsWith("(Clone)")));
    }

    [Fact]
    public void KeysOutsideASlotBeforeTheLineMovesOrInTheChangeoverPlaceNothing()
    {
        string[] lines = Run("0 Return\n60 W\n135 W\n862 W\n1000\n");
        Assert.Empty(Events(lines, "instantiate"));
    }

    [Theory]
    [InlineData("142 W\n", "WinRed")]
    [InlineData("1087 W\n", "WinBlue")]
    [InlineData("", "Draw")]
    public void MatchEndsBySignOfThePoints(string notes, string scene)
    {
        string[] lines = Run("0 Return\n" + notes + "2045\n");
        Assert.Equal(new[] { "0 scene Title", "0 scene Battle", "2042 scene " + scene }, Events(lines, "scene"));
    }

    [Fact]
    public void HudShowsImageBannerAndCountdownAndTurnsTheBoard()
    {
        string[] lines = Run("0 Return\n1685\n");
        string[] expected =
        {
            "842 show Image", "842 show TextRed", "962 hide TextRed", "969 show Count0", "999 hide Count0",
            "999 show Count1", "1029 hide Count1", "1029 show Count2", "1059 hide Count2", "1059 show Count3",
            "1082 hide Image", "1082 hide Count3", "1562 show Image", "1562 show TextBlue", "1682 hide TextBlue",
        };
        // On frame 1 the scripts hide every image and text, as the engine shows them at first.
        Assert.Equal(expected, lines.Where(line => line.Contains(" show ") || line.Contains(" hide ")).Skip(7));
        Assert.Equal(new[] { "1 rotate NotesControler (0, 180, 0)", "962 rotate NotesControler (0, 0, 0)", "1682 rotate NotesControler (0, 180, 0)" }, Events(lines, "rotate"));
    }

    [Fact]
    public void EachDirectionKeyPlaysItsSound()
    {
        string[] lines = Run("0 Return\n5 UpArrow W\n6 UpArrow\n7 DownArrow S\n8 LeftArrow A\n9 RightArrow D\n");
        string[] expected =
        {
            "5 sound up", "5 sound up", "7 sound down", "7 sound down",
            "8 sound left", "8 sound left", "9 sound right", "9 sound right",
        };
        Assert.Equal(expected, Events(lines, "sound"));
    }

    [Fact]
    public void SpacePlaysTheFlash()
    {
        Assert.Equal(new[] { "5 vfx OnPlay", "8 vfx OnPlay" }, Events(Run("0 Return\n5 Space\n6 Space\n8 Space\n"), "vfx"));
    }
}
