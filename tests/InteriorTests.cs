/*
 * Plays levels 1 to 3: six chairs dragged into the bus, a weld sweep over its seams, and a frame
 * welded and carried off on a hanger. The tests check parents, local positions, removed colliders
 * and hidden indicators, and read Engine.log for the order and times of sound and particle events.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InteriorTests
{
	[Fact]
	public void SixChairsGoIntoTheBusOneMissGoesBackThenLoadingLeadsToWelding ()
	{
		// Local x of each seat, indexed by chair number; every chair sits at local y -1.08.
		float[] seats = { -3.09f, -2.138613f, -1.037587f, -0.241f, 1.087012f, 2.607805f };
		Play.Start (1, "wait 12");
		Assert.Equal ("bus", Play.Find ("frame").transform.parent.name);
		Play.Drag ("chair0", 0, 0);
		// A drop at (0, 0) misses, and chair0 returns to (3.57, 1.2).
		Play.Near (3.57f, Play.Find ("chair0").transform.position.x);
		Play.Near (1.2f, Play.Find ("chair0").transform.position.y);
		for (int i = 0; i < 6; i++) {
			Play.Drag ("chair" + i, seats [i], -1.58f);
			Play.Do ("wait 0.6");
			Transform chair = Play.Find ("chair" + i).transform;
			Assert.Equal ("bus", chair.parent.name);
			Play.Near (seats [i], chair.localPosition.x);
			Play.Near (-1.08f, chair.localPosition.y);
			// A fitted chair loses its BoxCollider2D and its indicator turns transparent.
			Assert.Null (chair.GetComponent<BoxCollider2D> ());
			Assert.Equal (0, Play.Find ("indicat" + i).GetComponent<tk2dSprite> ().color.a);
			Play.Do ("wait 4");
		}
		Assert.Equal (6, Play.Count ("attachmentSound: AudioSource.Play"));
		// After six chairs the loading level 12 is requested, and 6 s later level 2 is loaded.
		Assert.True (Play.Logged ("load level 12"));
		Play.Do ("wait 6");
		Assert.Equal (2, Application.loadedLevel);
	}

	[Fact]
	public void WeldSweepSparksWhileOnEachSeamThenNextLoadsLevelThree ()
	{
		Play.Start (2, "click nextButton", "wait 1", "click weldBtn", "wait 1", "click weldBtn", "wait 20");
		// The first click on nextButton, made before welding, leaves level 2 in place.
		Assert.Equal (2, Application.loadedLevel);
		var sparks = Engine.log.Where (e => e.text.StartsWith ("weldParticles") || e.text.StartsWith ("weldingSound")).ToList ();
		// 16 entries make four seams of four events each, in the order play sound, play particles,
		// stop sound, stop particles.
		Assert.Equal (16, sparks.Count);
		for (int i = 0; i < sparks.Count; i += 4) {
			Assert.Equal ("weldingSound: AudioSource.Play", sparks [i].text);
			Assert.Equal ("weldParticles: ParticleSystem.Play", sparks [i + 1].text);
			Assert.Equal ("weldingSound: AudioSource.Stop", sparks [i + 2].text);
			Assert.Equal ("weldParticles: ParticleSystem.Stop", sparks [i + 3].text);
			Assert.InRange (sparks [i].time, 2.7, 17.7);
		}
		Play.Do ("wait 3");
		Assert.Equal (1, Play.Count ("finalSound: AudioSource.Play"));
		// After the sweep, finalSound plays once and nextButton becomes fully opaque.
		Assert.Equal (1, Play.Find ("nextButton").GetComponent<tk2dSprite> ().color.a);
		Play.Do ("click nextButton", "wait 0.1");
		Assert.Equal (3, Application.loadedLevel);
	}

	[Fact]
	public void FrameIsWeldedInThreePassesAndRidesAwayOnTheHanger ()
	{
		Play.Start (3, "wait 9.6");
		// At 9.6 s the frame is not yet hung; 0.2 s later it is a child of hanger.
		Assert.NotEqual ("hanger", Play.Find ("frame").transform.parent?.name);
		Play.Do ("wait 0.2");
		Transform frame = Play.Find ("frame").transform, hanger = Play.Find ("hanger").transform;
		Assert.Equal ("hanger", frame.parent.name);
		Vector3 hanging = frame.position - hanger.position;
		Play.Do ("wait 6");
		// While riding, the frame keeps its offset from the hanger to within 0.01 and ends past x
		// 6.
		Play.Near (hanging.x, frame.position.x - hanger.position.x);
		Play.Near (hanging.y, frame.position.y - hanger.position.y);
		Assert.True (frame.position.x > 6);
		var welds = Engine.log.Where (e => e.text.StartsWith ("weldParticles0")).Select (e => e.time).ToArray ();
		// The weldParticles0 events, rounded to whole seconds, come at 0, 2, 3, 10 and 11.
		Assert.Equal (new[] { 0, 2, 3, 10, 11 }, welds.Select (t => (int)System.Math.Round (t)));
		Play.Do ("wait 0.6");
		// Rounded to one place, level 4 is requested at 16.3 s.
		Assert.Equal (16.3, Play.At ("load level 4"), 1);
	}
}
