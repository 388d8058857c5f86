/*
 * Checks that an AnimationSequencer runs its steps in simulated engine time and fires its
 * callbacks at the right moments. The constructor gives each test a fresh sequencer whose
 * OnComplete and OnAllSequencesComplete handlers append the current Time.time to two lists, so
 * each test can assert when every callback fired.
 */
using System.Collections.Generic;
using UnityEngine;
using VELREVEL.Animation;
using Xunit;

public class AnimationSequencerTests : GameTest
{
    readonly AnimationSequencer sequencer;
    readonly List<float> completed = new List<float>(), allCompleted = new List<float>();

    public AnimationSequencerTests()
    {
        sequencer = new GameObject("Sequencer").AddComponent<AnimationSequencer>();
        sequencer.OnComplete = () => completed.Add(Time.time);
        sequencer.OnAllSequencesComplete = () => allCompleted.Add(Time.time);
    }

    [Fact]
    public void RunsSerialStepsAndNestedSequencesInSimulatedTime()
    {
        GameObject go = new GameObject("Tile");
        var sprite = Scenes.Add<SpriteRenderer>(go, ("color", new Color(1, 1, 1, 0)));
        TileView tile = Scenes.Add<TileView>(go, ("spriteRenderer", sprite));
        // The outer sequence is serial: a 0.3 s delay, then the spawn animation, then a parallel
        // step whose longest member is the nested 0.2 s delay. Completion is therefore expected
        // between 1 and 1.08 s.
        var parallel = new AnimationSequence(tile, true).Add(new DelayAnimation(0.1f)).Add(new AnimationSequence(tile).Add(new DelayAnimation(0.2f)));
        sequencer.RunSequence(new AnimationSequence(tile).Add(new DelayAnimation(0.3f)).Add(new TileSpawnAnimation()).Add(parallel));

        // At 0.25 s the first delay is still running, so the sprite keeps the zero alpha it was
        // created with.
        EngineLoop.Run(0.25f);
        Assert.Equal(0f, sprite.color.a);
        EngineLoop.Run(1f);
        Assert.Equal(1f, sprite.color.a);
        Assert.InRange(Assert.Single(completed), 1f, 1.08f);
        Assert.Equal(completed, allCompleted);
    }

    [Fact]
    public void AParallelStepWaitsForItsLongestAnimationAndAllCompleteWaitsForTheLastSequence()
    {
        var target = new GameObject("Target").AddComponent<TileView>();
        sequencer.RunSequence(new AnimationSequence(target).Add(new DelayAnimation(0.5f)));
        // This sequence is parallel, so it ends with its 1.2 s delay and not the 0.5 s one. The
        // all-complete callback fires only at that point.
        sequencer.RunSequence(new AnimationSequence(target, true).Add(new DelayAnimation(1.2f)).Add(new DelayAnimation(0.5f)));

        EngineLoop.Run(2f);
        Assert.Equal(2, completed.Count);
        Assert.InRange(completed[0], 0.5f, 0.55f);
        Assert.InRange(completed[1], 1.2f, 1.25f);
        Assert.Equal(completed[1], Assert.Single(allCompleted));
    }
}
