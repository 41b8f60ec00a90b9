/*
 * Drives the host through typed control lines and checks the screen text and the Manager's
 * category lists after each step. Each test builds its own Host with seven categories and captures
 * console output in a StringWriter, so warnings and debug lines can be compared as text. Run feeds
 * its lines through Control, one frame per line, and then returns the Screen string. Headers and
 * FirstRow pull the header labels and the first tile row out of that state.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// Each test loads a fresh scene; the tests share one class so they run one at a time.
public class GameTests
{
    readonly StringWriter output = new StringWriter();
    readonly Host host;

    public GameTests()
    {
        // Output is redirected before the Host is built, so anything printed during Awake or Start
        // also lands in output.
        Console.SetOut(output);
        // Seven categories is one more than the six headers, which is why exactly one category is
        // expected to remain after the first deal.
        host = new Host(new[] { "History", "Science", "Art", "Music", "Sports", "Movies", "Food" });
    }

    string Run(params string[] lines)
    {
        foreach (string line in lines)
        {
            host.Control(line);
        }
        return host.Screen();
    }

    string[] Headers() => host.headers.Select(header => header.butt.label).ToArray();

    string FirstRow(params string[] lines) => Run(lines).Split('\n')[1];

    [Fact]
    public void StartListsTheGivenCategories()
    {
        Assert.Equal("Categories: History, Science, Art, Music, Sports, Movies, Food", host.Screen());
    }

    [Fact]
    public void AddPutsTheNewestOnTopAndWarnsOnEmptyOrDuplicate()
    {
        Assert.StartsWith("Categories: Geography, History,", Run("type Geography", "add"));
        Assert.Equal("", host.categoryManager.field.text);
        Run("add", "type History", "add");
        Assert.Equal("Input field is empty\nCategory already exists\n", output.ToString());
        Assert.Equal(8, host.manager.Categories.Count);
    }

    [Fact]
    public void DeleteRemovesTheEntryAndItsCategory()
    {
        Assert.Equal("Categories: History, Science, Music, Sports, Movies, Food", Run("delete Art"));
        Assert.DoesNotContain("Art", host.manager.Categories);
    }

    [Fact]
    public void ClearEmptiesTheListAndThePool()
    {
        Assert.Equal("Categories: ", Run("clear"));
        Assert.Empty(host.manager.Categories);
    }

    [Fact]
    public void NewBoardDealsDifferentCategoriesThenFillsWithXThenIsDone()
    {
        Run("new");
        Assert.Equal(host.manager.UsedCategories, Headers());
        Assert.Equal(6, Headers().Distinct().Count());
        string last = Assert.Single(host.manager.Categories);
        Run("new");
        // With a single category left, the remaining five headers are expected to read X, and the
        // deal after that is expected to reach the done screen.
        Assert.Equal(new[] { last, "X", "X", "X", "X", "X" }, Headers());
        Assert.Equal("Done: no category is left", Run("new"));
    }

    [Fact]
    public void CtrlRDealsABoardAgainAfterTheDoneScreenAndReset()
    {
        Run("ctrl+r");
        Assert.Equal(6, host.manager.UsedCategories.Count);
        Assert.Equal(host.manager.UsedCategories, Headers());
        // The first of these two deals uses up the seventh category and the second reaches the
        // done screen, which reset then leaves again.
        Assert.StartsWith("Done", Run("ctrl+r", "ctrl+r"));
        Run("reset", "ctrl+r");
        Assert.Equal(6, host.manager.UsedCategories.Count);
    }

    [Fact]
    public void TileHighlightsThenRetiresAndANewBoardRestoresIt()
    {
        Assert.Equal("* o o o o o", FirstRow("new", "press 1"));
        Assert.Equal("* o o o o o", FirstRow("press 2"));
        Assert.Equal("- o o o o o", FirstRow("press 1"));
        Assert.Equal("o o o o o o", FirstRow("new"));
    }

    [Fact]
    public void ResetShowsThePreGameScreenWithEveryCategoryBack()
    {
        Assert.StartsWith("Categories:", Run("new", "reset"));
        Assert.Equal(7, host.manager.Categories.Count);
        Assert.Empty(host.manager.UsedCategories);
    }

    [Fact]
    public void ExitQuits()
    {
        Run("exit");
        Assert.True(host.quit);
    }

    [Fact]
    public void ScrollMovesTheList()
    {
        Run("scroll 0.5");
        Assert.Equal(-500, host.scrolling.target.transform.localPosition.y);
    }

    [Fact]
    public void DebugPrintsCalled()
    {
        Run("debug");
        Assert.Equal("CALLED\n", output.ToString());
    }
}
