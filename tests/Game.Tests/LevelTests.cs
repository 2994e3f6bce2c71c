/*
 * Plays each level through Play's host commands: waits in seconds, clicks, drags to world x y and
 * scene loads. It checks the host's show lines and counts in the Engine.Events log. Each test
 * starts from Play.Boot or Play.Level, so it gets a new GameManager. Most tests end with
 * NextLoads, which checks that the level's last step opens the next scene index.
 */
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// The click must leave "level index" as the newest event, so the scene load is the last thing
	/// it logs. NoErrors then checks the whole log so far, not just this click.
	/// </summary>
	static void NextLoads(int index)
	{
		Play.Do("click next");
		Assert.Equal("level " + index, Engine.Events[Engine.Events.Count - 1]);
		Play.NoErrors();
	}

	[Fact]
	public void KnifeLevelCutsTwiceFillsTheBowlAndGoesOn()
	{
		Play.Boot();
		// After 3.1 s the menu has slid in. A drop at (5, 2) cuts nothing: the knife shows at
		// (3.66, -1.74), not at the drop point, and no cut sound plays.
		Play.Do("wait 3.1", "click play", "wait 2", "drag knife 5 2");
		Assert.StartsWith("knife at (3.66, -1.74)", Play.Show("knife"));
		Assert.Equal(0, Play.Count("sound cut"));
		Play.Do("drag knife 1.5 -1.5");
		Assert.Equal(1, Play.Count("sound cut"));
		Assert.Contains("alpha 0.00", Play.Show("t1"));
		Assert.Contains("alpha 1.00", Play.Show("t12"));
		// The 5 s wait lets the bowl reach (-3.38, -1.65), the drop point used below.
		Play.Do("wait 3", "drag knife -0.7 -1.4", "wait 5");
		Assert.Equal(2, Play.Count("sound cut"));
		Assert.StartsWith("bowl at (-3.38, -1.65)", Play.Show("bowl"));
		// A piece dropped away from the bowl is shown at (1.30, -1.50) rather than at (0, 2).
		Play.Do("drag t11 0 2");
		Assert.StartsWith("t11 at (1.30, -1.50)", Play.Show("t11"));
		// The four pieces dropped on the bowl become the four children of t, one task sound each.
		Play.Do("drag t11 -3.38 -1.65", "drag t12 -3.38 -1.65", "drag t21 -3.38 -1.65", "drag t22 -3.38 -1.65");
		Assert.Contains("children 4", Play.Show("t"));
		Assert.Equal(4, Play.Count("sound task"));
		Play.Do("wait 6");
		Assert.Contains("particles ends", Engine.Events);
		Assert.StartsWith("next at (3.79, -2.59)", Play.Show("next"));
		NextLoads(2);
	}

	[Fact]
	public void FryingLevelFriesTheEggThenThePattyAndGoesOn()
	{
		Play.Level(2);
		// After the oil pour and 9 s the pan shows ooo, with no burn sound yet.
		Play.Do("wait 2", "click b", "drag oil 2 0", "wait 9");
		Assert.Equal(0, Play.Count("sound burn"));
		Assert.Contains("alpha 1.00", Play.Show("ooo"));
		// Dropping the eggs logs a break sound and turns b on again.
		Play.Do("drag eggs 1 0.3", "wait 1");
		Assert.Contains("sound break", Engine.Events);
		Assert.Contains("button on", Play.Show("b"));
		Play.Do("click b", "wait 2.1");
		Assert.Contains("alpha 1.00 sprite Fried-Egg2", Play.Show("egg"));
		Play.Do("wait 7", "drag oil 2 0", "wait 9");
		Assert.Contains("alpha 1.00", Play.Show("oooo"));
		Play.Do("drag pati 2.5 -0.8", "click b", "wait 2.1");
		Assert.Contains("sprite bb2", Play.Show("pati"));
		Play.Do("wait 6");
		Assert.StartsWith("plates at (-2.29, -1.59)", Play.Show("plates"));
		NextLoads(3);
	}

	/// <summary>Presses b1..b6 in turn and drags each item onto its outline, 0.5 apart from x -2.42 at height y.</summary>
	static void PlaceSixItems(float y)
	{
		for (int n = 1; n <= 6; n++)
		{
			// Item n goes to x = -2.42 + 0.5(n - 1). Item 1 lands at -2.42, item 3 at -1.42 and
			// item 6 at 0.08, each 1.6 s after its button.
			Play.Do("click b" + n, "wait 1.6", "drag item" + n + " " + (-2.42f + 0.5f * (n - 1)) + " " + y);
			if (n == 3) Play.Do("wait 1.6");
		}
	}

	[Fact]
	public void PlatingLevelPlacesSixItemsWithTheBunsSwappingAndGoesOn()
	{
		Play.Level(3);
		// Pressing b2 before b1 must make no click sound.
		Play.Do("wait 3.2", "click b2");
		Assert.Equal(0, Play.Count("sound click"));
		PlaceSixItems(-1.55f);
		Assert.Equal(6, Play.Count("sound task"));
		Assert.Contains("alpha 1.00", Play.Show("item6a"));
		// Right after the sixth item bun1 is at (6.10, 1.65); bun2 reaches (-7.75, 1.65) only 6 s
		// later.
		Assert.StartsWith("bun1 at (6.10, 1.65)", Play.Show("bun1"));
		Play.Do("wait 6");
		Assert.StartsWith("bun2 at (-7.75, 1.65)", Play.Show("bun2"));
		Assert.Contains("sound end", Engine.Events);
		NextLoads(4);
	}

	[Fact]
	public void StageEightPlacesSixItemsWhileTheBubblesSwap()
	{
		// Scene index 10 runs the same placement at height -1.2, with bubble1 and bubble2 moving
		// where the buns did.
		Play.Level(10);
		Play.Do("wait 3.1");
		PlaceSixItems(-1.2f);
		Assert.StartsWith("bubble1 at (6.10, 1.65)", Play.Show("bubble1"));
		Play.Do("wait 2");
		Assert.StartsWith("bubble2 at (-7.75, 1.65)", Play.Show("bubble2"));
		Assert.Contains("alpha 1.00", Play.Show("item6a"));
		Play.NoErrors();
	}

	[Fact]
	public void CuttingLevelCutsInItsOwnZonesAndGoesOn()
	{
		Play.Level(4);
		// This level cuts at (1.6, -1.4) and (-0.8, -1.3), not at the knife level's points.
		Play.Do("wait 2", "drag knife 1.6 -1.4", "wait 3", "drag knife -0.8 -1.3", "wait 5");
		Assert.Equal(2, Play.Count("sound cut"));
		Play.Do("drag t11 -3.38 -1.65", "drag t12 -3.38 -1.65", "drag t21 -3.38 -1.65", "drag t22 -3.38 -1.65", "wait 6");
		Assert.Contains("children 4", Play.Show("t"));
		Assert.Contains("sound end", Engine.Events);
		NextLoads(5);
	}

	[Fact]
	public void BlenderLevelBlendsTheChosenShakeAndGoesOn()
	{
		Play.Level(5);
		Play.Do("wait 2", "click strawberry");
		Assert.Contains("sprite stabary-shake", Play.Show("shake"));
		Assert.Contains("sprite s1", Play.Show("t21"));
		Assert.Contains("sprite s2", Play.Show("t22"));
		Play.Do("wait 3.6", "drag bowl 2 0", "wait 9");
		Assert.StartsWith("i1 at (2.24, -0.25)", Play.Show("i1"));
		// Pressing b before the pieces are in makes no mi sound.
		Play.Do("drag milk 2 0", "wait 7.5", "click b");
		Assert.Equal(0, Play.Count("sound mi"));
		Play.Do("drag t21 2.1 0", "drag t22 2.1 0");
		Assert.Contains("children 2", Play.Show("t"));
		// The second b press shows the finished shake and a Unity ad.
		Play.Do("wait 3.5", "click b", "wait 2.1");
		Assert.Contains("alpha 1.00 sprite stabary-shake", Play.Show("shake"));
		Assert.Contains("ad unity shown", Engine.Events);
		Play.Do("wait 3");
		NextLoads(6);
	}

	[Fact]
	public void BlenderMangoChoiceSetsTheMangoSprites()
	{
		Play.Level(5);
		Play.Do("wait 2", "click mango");
		Assert.Contains("sprite mango-milk-shake", Play.Show("shake"));
		Assert.Contains("sprite mango-peace_2", Play.Show("t21"));
		Assert.Contains("sprite Mango-pece_1", Play.Show("t22"));
	}

	[Fact]
	public void KitchenLevelPoursMixesAndGoesOn()
	{
		Play.Level(6);
		Play.Do("wait 3.1", "drag milk 3 -1", "wait 6", "drag water 3 -1", "wait 6", "drag floor 3 -1", "wait 7");
		Assert.Contains("alpha 1.00", Play.Show("m"));
		Assert.Contains("alpha 1.00", Play.Show("w"));
		Assert.Contains("particles rrr", Engine.Events);
		// The mixer drop shows a with sprite a and hides f; 4 s later a shows sprite 55.
		Play.Do("drag mixer 3 -0.5", "wait 0.6");
		Assert.Contains("alpha 1.00 sprite a", Play.Show("a"));
		Assert.Contains("alpha 0.00", Play.Show("f"));
		Play.Do("wait 4");
		Assert.Contains("sprite 55", Play.Show("a"));
		Play.Do("wait 4");
		NextLoads(7);
	}

	[Fact]
	public void StageSevenCountsDownAfterThePieceIsPlacedAndGoesOn()
	{
		Play.Level(7);
		// The drop at (0, 0) misses: ca2 shows at (-2.18, -1.55) and no tick plays. The drop at
		// (2.5, 0.5) then shows border and ca2a22.
		Play.Do("wait 1.7", "click button", "drag ca2 0 0");
		Assert.Equal(0, Play.Count("sound tick"));
		Assert.StartsWith("ca2 at (-2.18, -1.55)", Play.Show("ca2"));
		Play.Do("wait 1", "drag ca2 2.5 0.5");
		Assert.Contains("alpha 1.00", Play.Show("border"));
		Assert.Contains("alpha 1.00", Play.Show("ca2a22"));
		// The timer text reads 1 at 5.8 s and 0 at 5.9 s, when ca22 turns to bbb and the end sound
		// plays.
		Play.Do("click button", "wait 5.8");
		Assert.Contains("text 1", Play.Show("time"));
		Play.Do("wait 0.1");
		Assert.Contains("text 0", Play.Show("time"));
		Assert.Contains("sprite bbb", Play.Show("ca22"));
		Assert.Contains("sound end", Engine.Events);
		Play.Do("wait 3.2");
		NextLoads(8);
	}

	[Fact]
	public void DecoratingCyclesTheToppingsAndGoesOn()
	{
		Play.Level(8);
		Play.Do("wait 3.1", "click cakebtn", "wait 3.1");
		Assert.StartsWith("cakebtn at (6.10, 1.65)", Play.Show("cakebtn"));
		Assert.StartsWith("serving at (3.96, 0.22)", Play.Show("serving"));
		Play.Do("click b1", "click b2");
		Assert.Contains("alpha 1.00 sprite p1", Play.Show("p"));
		Assert.Contains("alpha 1.00", Play.Show("d"));
		Assert.DoesNotContain("particles ends", Engine.Events);
		Play.Do("click b3", "wait 0.1");
		Assert.Contains("sprite c1", Play.Show("c"));
		Assert.Equal(1, Play.Count("sound end"));
		// b1 steps p through three sprites and wraps: after p1, two more clicks give p3 and a
		// third gives p1.
		Play.Do("click b1", "click b1");
		Assert.Contains("sprite p3", Play.Show("p"));
		Play.Do("click b1");
		Assert.Contains("sprite p1", Play.Show("p"));
		Play.Do("wait 3.2");
		NextLoads(9);
	}

	[Fact]
	public void EatingTapsNineTargetsThenTheEndScreenLeadsOn()
	{
		// Both cut values start at 1 so that the end screen can be seen clearing them to 0.
		GameManager.Instance.cut1 = GameManager.Instance.cut2 = 1;
		Play.Level(9);
		Play.Do("wait 0.1");
		Assert.StartsWith("i at (-4.00, 0.5", Play.Show("i"));
		// Tapping t2 before t1 plays no eat1 sound. The loop then taps t1 to t6 in order, t2
		// included.
		Play.Do("click t2");
		Assert.Equal(0, Play.Count("sound eat1"));
		for (int n = 1; n <= 6; n++)
			Play.Do("click t" + n);
		Play.Do("wait 0.1");
		// Six in-order taps move i from x -4 to 2 and play each eat sound twice.
		Assert.StartsWith("i at (2.00, 0.5", Play.Show("i"));
		Assert.Equal(new[] { 2, 2, 2 }, new[] { Play.Count("sound eat1"), Play.Count("sound eat2"), Play.Count("sound eat3") });
		Play.Do("wait 1.5");
		Assert.StartsWith("text at (7.00, 1.62)", Play.Show("text"));
		Assert.StartsWith("tt2 at (0.00, 1.62)", Play.Show("tt2"));
		// Tapping t7 to t9 shows a Chartboost ad.
		Play.Do("click t7", "click t8", "click t9", "wait 2");
		Assert.Contains("ad chartboost shown Default", Engine.Events);
		Assert.Equal(0, GameManager.Instance.cut1 + GameManager.Instance.cut2);
		Play.Do("click rate");
		Assert.Contains("open market://details?id=com.example.cooking", Engine.Events);
		Play.Do("click replay", "wait 0.1");
		Assert.Equal("level 1", Engine.Events[Engine.Events.Count - 1]);
		// Reloading scene 9 and tapping all nine targets reaches the end screen again, where home
		// opens scene 0.
		Play.Do("load 9", "wait 0.1", "click t1", "click t2", "click t3", "click t4", "click t5", "click t6", "click t7", "click t8", "click t9", "wait 2", "click home");
		Assert.Equal("level 0", Engine.Events[Engine.Events.Count - 1]);
		Play.NoErrors();
	}
}
