/*
 * Tests the story controller through the player and also checks the story file directly. The
 * player tests cover the first page, titles, backgrounds, the saved page and visit flags, locked
 * choices and alternate pages. The file check requires every choice target to be a page and every
 * page to be reachable from 0001.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>loadText: the story controller and the story file it reads.</summary>
public class StoryTests
{
    [Fact]
    public void NewGameShowsTheFirstPageWithItsChoices()
    {
        Player player = Player.NewGame();
        player.AssertPage("0001");
        Assert.True(player.Shows("text locationName: Arrival"));
        Assert.True(player.Shows("button choice1 \"Go to 0002\""));
        Assert.Null(player.Line("button choice2"));
    }

    [Fact]
    public void ChoosingShowsTheTargetPageWithItsTitleAndBackgroundAndSavesIt()
    {
        Player player = Player.LoadGame("0008");
        player.Do("click choice1");
        player.AssertPage("0101");
        Assert.True(player.Shows("text locationName: Clayton Tavern"));
        Assert.True(player.Shows("image bg: Images/BG/BGTavern"));
        Assert.Equal("0101", UnityEngine.PlayerPrefs.GetString("pageNum"));
        Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("visited0101"));
    }

    [Fact]
    public void ALockedChoiceCannotBeClicked()
    {
        // visited0403 locks the choice leading to 0403. Clicking it only reports that it can't be
        // clicked, and choice2 still works.
        Player player = Player.LoadGame("0401", "visited0403");
        player.AssertPage("0401");
        Assert.True(player.Shows("button choice1 \"Go to 0403\" (can't be clicked)"));
        Assert.Equal(new[] { "choice1 can't be clicked" }, player.Do("click choice1"));
        player.Do("click choice2");
        player.AssertPage("0402");
    }

    [Fact]
    public void AskingAgainForAVisitedPageShowsItsAlternate()
    {
        // With 0101 already visited, the choice that leads to 0101 lands on 0111 instead.
        Player player = Player.LoadGame("0008", "visited0101");
        player.Do("click choice1");
        player.AssertPage("0111");
    }

    [Fact]
    public void EveryTargetIsAPageAndEveryPageIsReachable()
    {
        // Each line is tab-separated. Cell 0 is the page, and every cell from index 2 is a choice
        // whose target is the text before the first "|". A page listed twice would make
        // ToDictionary throw.
        Dictionary<string, string[]> story = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "story.txt"))
            .Select(line => line.Split('\t')).ToDictionary(cells => cells[0], cells => cells.Skip(2).Select(choice => choice.Split('|')[0]).ToArray());
        Assert.All(story.Values.SelectMany(targets => targets), target => Assert.True(story.ContainsKey(target), target));
        HashSet<string> reached = new HashSet<string>();
        Stack<string> next = new Stack<string>(new[] { "0001" });
        // This is a depth-first walk. A page newly added to reached is popped and its targets
        // pushed, and a page already reached is simply popped, so cycles end.
        while (next.Count > 0)
            if (reached.Add(next.Peek())) foreach (string target in story[next.Pop()]) next.Push(target);
            else next.Pop();
        Assert.Empty(story.Keys.Except(reached));
    }
}
