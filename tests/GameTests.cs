/*
 * Checks both object state and the console lines that the stubs print. The constructor sends
 * console output to a StringWriter, registers the builders and loads level 5 to reset shared flags
 * and counters, so each test starts fresh and Count sees only its own lines. Helpers build
 * commands from object positions: DragOnto drops an object exactly on its target, while DrillRacks
 * and PlaceParts let frames run between drops.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine, GameManager and the scenes' counters are process-wide, as in Unity.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Plays each level from its start through the start program's builders and command reader.</summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Every line printed from here on is kept, because Count reads it.
		Console.SetOut(output);
		Host.Register();
		// A fresh game: level 5's own reset of GameManager's flags and the counters.
		Application.LoadLevel(5);
		GameObject.Find("Scene").SendMessage("resetGameManager");
	}

	static void Play(params string[] commands){ foreach (string command in commands) Host.Command(command); }
	static Vector3 At(string name){ return GameObject.Find(name).transform.position; }
	static tk2dSprite Sprite(string name){ return GameObject.Find(name).GetComponent<tk2dSprite>(); }
	static bool Enabled(string name){ return GameObject.Find(name).GetComponent<tk2dButton>().enabled; }
	static string Shown(string name){ return Sprite(name).Collection.spriteNames[Sprite(name).spriteId]; }
	/// <summary>
	/// Invariant formatting writes a point for decimals, matching the invariant parse in
	/// Host.Command, and the drag ends exactly on the target's position.
	/// </summary>
	static void DragOnto(string name, string target){ Play(FormattableString.Invariant($"drag {name} {At(target).x} {At(target).y}")); }
	/// <summary>
	/// Counts whole lines equal to the text, over all output since this test's constructor.
	/// </summary>
	int Count(string line){ return output.ToString().Split('\n').Count(l => l.Trim() == line); }

	static void DrillRacks(params string[] racks)
	{
		Play("click machine", "wait 2");
		foreach (string rack in racks) {
			DragOnto("machine2", rack);
			Play("wait 5");
		}
	}

	static void PlaceParts(int first, int last)
	{
		for (int i = first; i <= last; i++) {
			Play("wait 1.3");
			DragOnto("item" + i, "shadow" + i);
		}
	}

	[Fact]
	public void Level1KnocksTheHouseDown()
	{
		Application.LoadLevel(1);
		DrillRacks("c2", "c1", "c3");
		Assert.True(new[] { "c1", "c2", "c3" }.All(c => Sprite(c).color.a > 1));
		Play("wait 1.5");
		Assert.True(Enabled("boll"));
		Assert.NotEqual(1f, GameObject.Find("boll").transform.localScale.x);

		// The ball hits on every second swing, five times in all.
		Play("click boll", "wait 2", "click boll2", "wait 1.4");
		Assert.Equal(0f, Sprite("c10").color.a);
		Play("wait 1");
		Assert.Equal(0.2f, Sprite("c10").color.a, 3);
		Play("wait 11");
		Assert.Equal(1f, Sprite("c10").color.a, 3);
		Assert.Equal(5, Count("sound ballHiting plays"));
		Assert.True(Enabled("bomb"));

		Play("click bomb", "wait 5");
		Assert.True(Sprite("home").color.a < 0);
		Assert.Equal(1f, Sprite("home2").color.a);
		Assert.Equal(1, Count("ads: interstitial set up (no ad here)"));
		Assert.Equal(-3.39f, At("btnNext").x, 2);
		Play("click btnNext");
		Assert.NotNull(GameObject.Find("truck"));
	}

	[Fact]
	public void Level2LoadsTheTruck()
	{
		Application.LoadLevel(2);
		Play("wait 3");
		// Each drop lands exactly on the truck, inside the 1-unit reach, so every one counts.
		for (int i = 1; i <= 19; i++) DragOnto("item" + i, "truck");
		Play("wait 2.5");
		Assert.Equal(19, Count("sound particalsSound plays"));
		Assert.Equal(1, Count("sound greatSound plays"));
		Play("click btnNext");
		Assert.NotNull(GameObject.Find("shadow1"));
	}

	[Fact]
	public void Level3BuildsTheHouseAndHammersTheNails()
	{
		Application.LoadLevel(3);
		PlaceParts(1, 21);
		Play("wait 5");
		for (int n = 1; n <= 4; n++) {
			// The door opens only with the fourth nail.
			Assert.False(Enabled("item15a"));
			DragOnto("hammer", "nail" + n);
			Play("wait 8");
		}
		// Forty sounds means ten hammer sounds for each of the four nails.
		Assert.Equal(40, Count("sound hammerSound plays"));
		Assert.Equal("nail2", GameObject.Find("nail4").GetComponent<tk2dSpriteAnimator>().clipName);
		Assert.Equal(1, Count("ads: video ad asked for (no ad here)"));
		Assert.True(Enabled("item15a"));
		Assert.NotEqual(0f, GameObject.Find("item15a").transform.localRotation.eulerAngles.z);
		Play("click item15a");
		Assert.NotNull(GameObject.Find("table2"));
	}

	[Fact]
	public void Level4DecoratesTheRoomAndTheMirror()
	{
		Application.LoadLevel(4);
		PlaceParts(1, 15);
		Play("wait 1.5");
		Assert.True(Enabled("btnMiror"));
		Play("click btnMiror");
		Assert.Equal("miror-2", Shown("btnMiror"));
		// The count steps back from 16 to 15, so the mirror step starts at item16.
		Play("wait 1.3");
		Assert.Equal(3.48f, At("item16").x, 2);
		DragOnto("item16", "shadow16");
		PlaceParts(17, 22);
		Play("wait 2");
		Assert.Equal("miror-1", Shown("btnMiror"));
		Play("click btnNext");
		Assert.NotNull(GameObject.Find("btnReplay"));
	}

	[Theory]
	[InlineData("btnReplay", 1)]
	[InlineData("btnHome", 0)]
	public void Level5ResetsTheGameAndLoadsItsLevel(string button, int level)
	{
		GameManager g = GameManager.Instance;
		// The flags are cleared and the counters set to their full values, so only level 5's reset
		// can make them true and zero again.
		g.rack1 = g.rack2 = g.rack3 = g.nail1 = g.nail2 = g.nail3 = g.nail4 = false;
		S3_Making.placedItemsCounter = 21;
		S4_Interior.itemsCounter = 22;
		Application.LoadLevel(5);
		Play("wait 2", "click " + button);
		Assert.True(g.rack1 && g.rack2 && g.rack3 && g.nail1 && g.nail2 && g.nail3 && g.nail4);
		Assert.Equal(0, S3_Making.placedItemsCounter + S4_Interior.itemsCounter);
		Assert.Equal(1, Count("level " + level + " loaded"));
		// Only level 1's builder makes "machine", so its presence tells which level the button
		// loaded.
		Assert.Equal(level == 1, GameObject.Find("machine") != null);
	}

	[Fact]
	public void Level5RateUsAsksTheStore()
	{
		// No level is loaded here, because the constructor left level 5 in place.
		Play("wait 2", "click btnRateUs");
		Assert.Equal(1, Count("store: rating page asked for (no store here)"));
	}

	[Fact]
	public void ArrowsWheelsAndButtonsMove()
	{
		Application.LoadLevel(1);
		Play("wait 0.3");
		Assert.True(At("Arrow").x > -4.5f);
		Play("click machine", "wait 1.8");
		Assert.Equal(2.04f, At("Arrow").x, 2);
		Assert.InRange(At("Arrow").y, -0.96f, -0.77f);

		Application.LoadLevel(2);
		Play("wait 1");
		float turning = GameObject.Find("tayr1").transform.localRotation.eulerAngles.z;
		Assert.NotEqual(0f, turning);
		Play("wait 2");
		float parked = GameObject.Find("tayr1").transform.localRotation.eulerAngles.z;
		Play("wait 1");
		Assert.Equal(parked, GameObject.Find("tayr1").transform.localRotation.eulerAngles.z);
	}

	[Theory]
	[InlineData(1, "click machine", "machine2")]
	[InlineData(2, "wait 3", "item1")]
	[InlineData(3, "wait 1.3", "item1")]
	[InlineData(4, "wait 1.3", "item1")]
	public void ADropAwayFromTheTargetGoesBackAndCountsNothing(int level, string start, string name)
	{
		Application.LoadLevel(level);
		Play(start, "wait 2");
		Vector3 before = At(name);
		// The point (0.5, -0.5) lies away from each first target. In level 1 the nearest rack, c3,
		// is 1.41 units off, beyond the 1-unit reach.
		Play("drag " + name + " 0.5 -0.5");
		Assert.Equal(before, At(name));
		// A failed drop keeps the Drag, since only a good drop destroys it.
		Assert.NotNull(GameObject.Find(name).GetComponent<Drag>());
		Assert.Equal(0, Count("sound particalsSound plays") + Count("sound machineSound plays"));
	}

	[Fact]
	public void ADrilledRackOrAHammeredNailDoesNotCountAgain()
	{
		Application.LoadLevel(1);
		DrillRacks("c1");
		DragOnto("machine2", "c1");
		// Rack1's flag is already false, so the drop fails and machine2 goes back to where it was
		// picked up.
		Assert.Equal(1.8f, At("machine2").x, 2);
		Assert.Equal(1, Count("sound machineSound plays"));

		Application.LoadLevel(3);
		PlaceParts(1, 21);
		Play("wait 5");
		DragOnto("hammer", "nail1");
		Play("wait 8");
		DragOnto("hammer", "nail1");
		// Nail1's flag is already false, so the hammer goes back and no new hammering starts.
		Assert.Equal(0.19f, At("hammer").x, 2);
		Play("wait 6");
		Assert.Equal(10, Count("sound hammerSound plays"));
	}

	[Fact]
	public void ALockedButtonIgnoresClicks()
	{
		Application.LoadLevel(1);
		Play("wait 1", "click boll", "click bomb", "wait 2");
		// boll is still locked, so boll2 never moved from y 12 and the bomb click sent nothing.
		Assert.Equal(12f, At("boll2").y);
		Assert.Equal(0, Count("sound bombSound plays"));

		Application.LoadLevel(4);
		Play("wait 1", "click btnMiror");
		// btnMiror is locked at the start, so the click leaves its first sprite showing.
		Assert.Equal("miror-1", Shown("btnMiror"));
	}
}
