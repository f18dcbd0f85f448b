/*
 * Plays levels 9, 10 and 11 through Play and checks what carries between them: two tyres picked
 * and fitted, the bus sprayed and repainted, then the finished bus driving off. Each test first
 * writes the GameManager.Instance fields that earlier levels would leave, such as frontTyre,
 * backTyre, busColorNum or adcount. It then asserts on positions, sprite ids and alphas, on logged
 * event texts and their times, and on Application.loadedLevel. The waits are game time, so
 * changing a timed step in a level can break these checks.
 */
using UnityEngine;
using Xunit;

public class FinishTests
{
	[Fact]
	public void TwoTyresArePickedAndFittedFrontAndBackThenLoadingLeadsToPaint ()
	{
		// With adcount at 1, the loading level (12) reached at the end goes on to level 10. The
		// loading test shows it going to level 2 when adcount starts at 0.
		GameManager.Instance.adcount = 1;
		Play.Start (9, "wait 4.9", "click opener", "wait 4.5", "click 3", "wait 2.9", "press tyre0", "wait 0.1", "release", "wait 0.1");
		// A press and release on tyre0 with no move in between must not play pickSound.
		Assert.False (Play.Logged ("pickSound: AudioSource.Play"));
		Play.Do ("wait 0.1");
		Play.Drag ("tyre0", 2.298f, -1.899f);
		Play.Do ("wait 1.2");
		// frontTyre holds the name of the button clicked before the drag ("3"), not the name of
		// the dragged tyre0.
		Assert.Equal ("3", GameManager.Instance.frontTyre);
		Assert.False (Play.Find ("indicat0").GetComponent<MeshRenderer> ().enabled);
		Play.Do ("click 5", "wait 3.1");
		// The back slot mirrors the front one: the same y, with x near the front drop's x negated.
		Play.Drag ("tyre0", -2.263f, -1.899f);
		Play.Do ("wait 1");
		Assert.Equal ("5", GameManager.Instance.backTyre);
		Assert.True (Play.Logged ("Debug.Log back selection"));
		Transform front = null, back = null;
		// front keeps the first tyre-tagged sprite under the bus and back keeps the last, so the
		// test relies on the front tyre being found first.
		foreach (var tyre in Play.Find ("bus").transform.GetComponentsInChildren<tk2dSprite> ()) {
			if (tyre.CompareTag ("tyre")) {
				front = front ?? tyre.transform;
				back = tyre.transform;
			}
		}
		Play.Near (2.872362f, front.localPosition.x);
		Play.Near (-1.688637f, back.localPosition.x);
		Play.Near (-1.399148f, back.localPosition.y);
		// The back tyre's current sprite name, looked up through spriteId in its names list, must
		// be the chosen "5".
		Assert.Equal ("5", back.GetComponent<tk2dSprite> ().names [back.GetComponent<tk2dSprite> ().spriteId]);
		Play.Do ("click opener", "wait 5.1", "click nextButton", "wait 0.1");
		// The next button goes to the loading level (12) first, and 6.1 s later that level has
		// moved on to 10.
		Assert.Equal (12, Application.loadedLevel);
		Play.Do ("wait 6.1");
		Assert.Equal (10, Application.loadedLevel);
	}

	static float Alpha (string name)
	{
		return Play.Find (name).GetComponent<tk2dSprite> ().color.a;
	}

	[Fact]
	public void BusIsPaintedThenRepaintedWithTheChosenColours ()
	{
		GameManager.Instance.frontTyre = "3";
		GameManager.Instance.backTyre = "5";
		Play.Start (10, "wait 4.1");
		// The tyre names kept from level 9 come back as sprite ids: "3" gives id 3 and "5" gives
		// id 5.
		Assert.Equal (3, Play.Find ("frontTyre").GetComponent<tk2dSprite> ().spriteId);
		Assert.Equal (5, Play.Find ("backTyre").GetComponent<tk2dSprite> ().spriteId);
		Play.Do ("click btn3", "wait 0.5", "press colorMachine", "wait 0.1", "move 0 0", "wait 0.1");
		// After a move to (0, 0), the machine's x is still about 4.877, so it does not follow the
		// pointer to that point.
		Play.Near (4.87713f, Play.Find ("colorMachine").transform.position.x);
		Play.Do ("move 2 -0.5", "wait 1", "release", "wait 0.1");
		Assert.True (Play.Logged ("paint3: ParticleSystem.Stop"));
		// About one second of spraying stops the paint particles and leaves bus3 only part faded
		// in, with alpha between 0.2 and 0.3.
		Assert.InRange (Alpha ("bus3"), 0.2f, 0.3f);
		Play.Do ("press colorMachine", "wait 0.1", "move 2 -0.5", "wait 3.5", "release");
		// A further 3.5 s of spraying completes the coat: busColorNum becomes 3, bus3 is opaque
		// and bus10 is hidden.
		Assert.Equal (3, GameManager.Instance.busColorNum);
		Assert.True (Alpha ("bus3") > 0.99f && Alpha ("bus10") < 0.01f);
		Play.Do ("wait 2", "click btn7", "wait 0.5", "press colorMachine", "wait 0.1", "move 2 -0.5", "wait 4.5", "release");
		Assert.Equal (7, GameManager.Instance.busColorNum);
		// Repainting with btn7 swaps the visible body: bus7 becomes opaque and bus3 is hidden.
		Assert.True (Alpha ("bus7") > 0.99f && Alpha ("bus3") < 0.01f);
		Play.Do ("wait 1.1", "click nextButton", "wait 0.1");
		Assert.Equal (11, Application.loadedLevel);
	}

	[Fact]
	public void ChosenBusDrivesOffOnItsTyresAndTheBellToggles ()
	{
		GameManager.Instance.frontTyre = "3";
		GameManager.Instance.backTyre = "5";
		GameManager.Instance.busColorNum = 7;
		Play.Start (11, "wait 5.1");
		Assert.True (Play.Logged ("ShowAds.ShowChartboost"));
		Assert.Equal (1, Alpha ("bus7"));
		// Only the chosen colour's body is shown, and the tyres ride under it as children of bus7.
		Play.Near (9.21f, Play.Find ("bus7").transform.localPosition.x);
		Transform front = Play.Find ("frontTyre").transform;
		Assert.Equal ("bus7", front.parent.name);
		Assert.Equal (3, front.GetComponent<tk2dSprite> ().spriteId);
		Assert.Equal (5, Play.Find ("backTyre").GetComponent<tk2dSprite> ().spriteId);
		// The precision argument rounds both times to two places, so busStopSound must start at
		// 5.00 s and stop, below, at 7.00 s.
		Assert.Equal (5, Play.At ("busStopSound: AudioSource.Play"), 2);
		float turned = front.localRotation.eulerAngles.z;
		Play.Do ("wait 2", "click bell", "wait 0.1");
		// After the bell click the front tyre's z angle no longer changes, so the wheels have
		// stopped turning.
		Assert.Equal (turned, front.localRotation.eulerAngles.z);
		Assert.Equal (7, Play.At ("busStopSound: AudioSource.Stop"), 2);
		Assert.False (Play.Find ("schoolBellSound").GetComponent<AudioSource> ().isPlaying);
		float bell = Play.Find ("bell").transform.localRotation.eulerAngles.z;
		Play.Do ("wait 0.3");
		// The first bell click neither plays schoolBellSound nor swings the bell; only the second
		// click does both.
		Assert.Equal (bell, Play.Find ("bell").transform.localRotation.eulerAngles.z);
		Play.Do ("click bell", "wait 0.3");
		Assert.True (Play.Find ("schoolBellSound").GetComponent<AudioSource> ().isPlaying);
		Assert.NotEqual (bell, Play.Find ("bell").transform.localRotation.eulerAngles.z);
		Play.Do ("click rateBtn", "click replay", "wait 0.1");
		Assert.Contains (Engine.log, e => e.text.StartsWith ("OpenURL https://"));
		Assert.Equal (1, Application.loadedLevel);
		// Play.Start builds a new host, so the home button is tried on a fresh level 11 and loads
		// level 0.
		Play.Start (11, "click home", "wait 0.1");
		Assert.Equal (0, Application.loadedLevel);
	}
}
