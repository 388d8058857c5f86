/*
 * Tests the weighted randomizer: each item is added with a count, a weight and a drop value, and
 * Initialize runs before any pick. PeekRandom picks without using anything up, while GetRandom
 * uses up one of the item's count.
 */
using System;
using System.Linq;
using Xunit;

public class ModularRandomizerTests
{
    [Fact]
    public void RemovedItemsLeaveTheOthersTheirShare()
    {
        var randomizer = new ModularRandomizer<string>();
        randomizer.Add("A", 1000, 1, 0);
        randomizer.Add("B", 1000, 1, 0);
        randomizer.Add("C", 1000, 2, 0);
        randomizer.Remove("C");
        randomizer.Initialize();
        // With C removed, A and B have equal weight, so B should come up near 1000 of the 2000
        // peeks.
        int b = Enumerable.Range(0, 2000).Count(_ => randomizer.PeekRandom() == "B");
        Assert.InRange(b, 850, 1150);
    }

    [Fact]
    public void PicksLowerTheChosenProbabilityAndUseUpCounts()
    {
        var randomizer = new ModularRandomizer<string>();
        // Peeking before Initialize throws.
        Assert.Throws<Exception>(() => randomizer.PeekRandom());
        randomizer.Add("once", 1, 1, 0.5f);
        // An item with a zero count is never picked, so the set is empty once "once" is taken.
        randomizer.Add("ignored", 0, 1, 0);
        randomizer.Initialize();
        Assert.Equal("once", randomizer.GetRandom());
        Assert.True(randomizer.IsEmpty());
        Assert.Null(randomizer.PeekRandom());
        Assert.Null(randomizer.GetRandom());
    }

    [Fact]
    public void ACountlessItemBelowItsDropGivesAwayItsWholeShare()
    {
        var randomizer = new ModularRandomizer<string>();
        randomizer.Add("countless", 5, 1, 0.6f, true);
        randomizer.Add("other", 1000, 1, 0);
        randomizer.Initialize();
        // The loop draws until countless comes up once, and afterwards it should never appear.
        while (randomizer.GetRandom() != "countless") { }
        Assert.Equal(0, Enumerable.Range(0, 200).Count(_ => randomizer.PeekRandom() == "countless"));
    }
}
