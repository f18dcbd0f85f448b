/*
 * Plays levels 4 to 8, where parts are dragged onto the bus, brought in by buttons and welded.
 * Each test ends by checking that the next level loads. OnBus checks a part's parent and its local
 * position; Play.Drag does the press, move and release. The test then waits for the level's
 * animation before checking the result. Most positions are checked to within 0.01, so moving a
 * slot or a drop point in a level means updating these numbers.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FittingTests
{
	/// <summary>
	/// Asserts that the named object is a direct child of "bus" and that its local x and y are each
	/// within 0.01 of the given values.
	/// </summary>
	static void OnBus (string name, float x, float y)
	{
		Transform part = Play.Find (name).transform;
		Assert.Equal ("bus", part.parent.name);
		Play.Near (x, part.localPosition.x);
		Play.Near (y, part.localPosition.y);
	}

	[Fact]
	public void PartsFramesWeldAndMirrorsAreFittedThenLevelFiveLoads ()
	{
		Play.Start (4, "wait 9.6");
		// At 9.6 s the bus is already placed under MirrorAdjustment.
		Assert.Equal ("MirrorAdjustment", Play.Find ("bus").transform.parent.name);
		// On part1's slot, which waits for part1, part0 misses.
		Play.Drag ("part0", -0.874f, 0.565f);
		// After the miss, part0 is back at x -3.44, with collider0 disabled and indicator 0 fully
		// transparent.
		Play.Near (-3.44f, Play.Find ("part0").transform.position.x);
		Assert.False (Play.Find ("collider0").GetComponent<BoxCollider2D> ().enabled);
		Assert.Equal (0, Play.Find ("indicat0").GetComponent<tk2dSprite> ().color.a);
		Play.Drag ("part0", -1.014f, -0.513f);
		Play.Do ("wait 3.6");
		OnBus ("part0", -0.5609676f, 0.3701867f);
		Play.Drag ("part1", -0.874f, 0.565f);
		Play.Do ("wait 3.6", "click frame0", "wait 7");
		// Checks frame0 to frame6 after one click on frame0: all seven frames end at local y
		// 0.366.
		for (int i = 0; i < 7; i++) {
			Play.Near (0.366f, Play.Find ("frame" + i).transform.localPosition.y);
		}
		OnBus ("frame6", -2.931215f, 0.366f);
		OnBus ("part1", -0.4213866f, 1.447561f);
		Play.Do ("click weldBtn", "wait 25");
		// The 25 s weld pass plays the weld particles six times and stops the welding sound six
		// times.
		Assert.Equal (6, Play.Count ("weldParticles: ParticleSystem.Play"));
		Assert.Equal (6, Play.Count ("weldingSound: AudioSource.Stop"));
		Play.Do ("click mirror0", "wait 5.5");
		OnBus ("mirror3", -0.5847844f, 0.393f);
		// Right after the last mirror is fitted the level is still 4; level 5 loads within the
		// next 0.2 s.
		Assert.Equal (4, Application.loadedLevel);
		Play.Do ("wait 0.2");
		Assert.Equal (5, Application.loadedLevel);
	}

	[Fact]
	public void BumpersAreDraggedFrontThenBackWithOneMissThenLevelSixLoads ()
	{
		Play.Start (5, "wait 1.6", "press part0", "wait 0.1");
		// Holding part0 shows its indicator at full alpha.
		Assert.Equal (1, Play.Find ("indicat0").GetComponent<tk2dSprite> ().color.a);
		// A drop at (0, 0) plays dropSound and sends the bumper back to x -4.2.
		Play.Do ("move 0 0", "wait 0.1", "release", "wait 0.1");
		Assert.True (Play.Logged ("dropSound: AudioSource.Play"));
		Play.Near (-4.2f, Play.Find ("part0").transform.position.x);
		Play.Drag ("part0", 2.95f, -1.7f);
		Play.Do ("wait 0.6");
		Assert.True (Play.Logged ("adjustSound: AudioSource.Play"));
		Assert.False (Play.Find ("collider0").GetComponent<BoxCollider2D> ().enabled);
		// Dropped at (2.95, -1.7), the bumper ends at local (2.95, -1.2) under bus.
		OnBus ("part0", 2.95f, -1.2f);
		Play.Do ("wait 3.1");
		Play.Drag ("part1", -2.95f, -1.7f);
		Play.Do ("wait 0.6");
		OnBus ("part1", -2.95f, -1.2f);
		Play.Do ("wait 1.5");
		Assert.Equal (6, Application.loadedLevel);
	}

	[Fact]
	public void FrontPartsComeByTheirButtonsInAnyOrderThenLevelSevenLoads ()
	{
		// btn2 brings the front, then btn0 the mirrors, btn3 the lights and btn1 the wipers, as
		// the drags after each click show.
		Play.Start (6, "wait 1.1", "click opener", "wait 3.2", "click btn2", "wait 4.5");
		Assert.True (Play.Logged ("ShowAds.ShowUnityAd"));
		Play.Drag ("front", -0.003653593f, -0.8495885f);
		Play.Do ("wait 1", "click btn0", "wait 4.5");
		OnBus ("front", -0.003653593f, -0.8495885f);
		Play.Drag ("mirror0", 0.8083146f, 0.6572359f);
		Play.Do ("wait 4.5");
		Play.Drag ("mirror1", -0.836417f, 0.6420537f);
		Play.Do ("wait 1", "click btn3", "wait 6");
		Play.Drag ("lights0", 1.521128f, -0.7014447f);
		Play.Do ("wait 6");
		Play.Drag ("lights1", -1.518872f, -0.7014447f);
		Play.Do ("wait 1", "click btn1", "wait 4.5");
		OnBus ("mirror1", -0.836417f, 0.6420537f);
		OnBus ("lights1", -1.518872f, -0.7014447f);
		Play.Drag ("wiper0", 0.65f, 0.17f);
		Play.Do ("wait 4.5");
		Play.Drag ("wiper1", -0.71f, 0.17f);
		OnBus ("wiper1", -0.71f, 0.17f);
		// Seven fits play adjustSound: the front, two mirrors, two lights and two wipers.
		Assert.Equal (7, Play.Count ("adjustSound: AudioSource.Play"));
		int trips = Play.Count ("hangerSound: AudioSource.Play");
		Play.Do ("click btn1", "wait 5");
		// Clicking btn1 again after its wipers are fitted starts no more hanger trips.
		Assert.Equal (trips, Play.Count ("hangerSound: AudioSource.Play"));
		Play.Do ("click opener", "wait 4.5");
		Assert.Equal (7, Application.loadedLevel);
	}

	[Fact]
	public void ArmFitsEngineMotorAndBatteryLabelAndBonutAreDraggedThenLevelEightLoads ()
	{
		Play.Start (7, "wait 1", "click opener", "wait 3.2", "click btn2", "wait 15");
		// The battery ends on the bus after btn2 and 15 s, with no drag.
		OnBus ("battery", 0.01664418f, -0.8407967f);
		Play.Do ("click btn2", "click btn3", "wait 3.5");
		// After btn2 and btn3 are clicked together, the engine is unparented 3.5 s later.
		Assert.Null (Play.Find ("engine").transform.parent);
		Play.Drag ("label", 0.028f, 1.507f);
		Play.Do ("wait 1", "click btn0", "wait 15", "click btn1", "wait 15");
		OnBus ("label", 0.02792329f, 1.507358f);
		OnBus ("engine", 0.47f, -0.91f);
		OnBus ("motor", -0.01060086f, -0.7295638f);
		Play.Do ("click opener", "wait 8");
		// Before its drag, the bonut hangs from machine0.
		Assert.Equal ("machine0", Play.Find ("bonut").transform.parent.name);
		Play.Drag ("bonut", 0.0132f, -0.2137f);
		// Drag ends with a 0.1 s wait, which is already enough for level 8 to load.
		Assert.Equal (8, Application.loadedLevel);
	}

	[Fact]
	public void FrontIsWeldedInTwoPassesThenNextLoadsLevelNine ()
	{
		// The clicks fall at 0, 2.2 and 5.2 s of the run. Below, the first weldParticles entry
		// must lie between 3.2 and 4.8 s.
		Play.Start (8, "click weldBtn", "wait 2.2", "click weldBtn", "wait 3", "click weldBtn", "wait 8");
		// By then machine0 has been destroyed and replaced by machine1.
		Assert.Null (Play.Find ("machine0"));
		Assert.NotNull (Play.Find ("machine1"));
		Assert.Equal (4, Play.Count ("weldParticles: ParticleSystem.Play"));
		Assert.InRange (Engine.log.First (e => e.text.StartsWith ("weldParticles")).time, 3.2, 4.8);
		Play.Do ("wait 3", "click weldBtn", "wait 12");
		// After the second pass, six weld particle stops are logged and the final particles play.
		Assert.Equal (6, Play.Count ("weldParticles: ParticleSystem.Stop"));
		Assert.True (Play.Logged ("finalParticles: ParticleSystem.Play"));
		Play.Do ("click nextButton", "wait 0.1");
		Assert.Equal (9, Application.loadedLevel);
	}
}
