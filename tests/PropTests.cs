/*
 * Builds each level prop into a one-off scene named Level and drives it with Engine.Touch contacts
 * and fixed frames, asserting on the objects the prop switches, moves or frees. Level takes a
 * builder that creates the objects, then loads the scene; Body, Kinematic, Add and Wire are the
 * pieces the builders use. Coupling stands up the shared tractor-and-trailers scene for the
 * coupling scripts and hands back the script and the arrows holder. The tests capture objects
 * through locals set inside the builder and read them only after Level returns.
 */
using System;
using UnityEngine;
using UnityEngine.Playables;
using UnityEngine.SceneManagement;
using Xunit;

// The level props, each in a small scene that places it, run by frames and contacts as the engine
// would.
public class PropTests : GameTest
{
	/// <summary>
	/// Index-aligned with Trailers: the coupling at position i should only take the trailer tagged
	/// with Trailers[i].
	/// </summary>
	static readonly Type[] Couplings = { typeof(SetParent), typeof(SetParent1), typeof(SetParent2), typeof(SetParent3), typeof(SetParent4) };
	static readonly string[] Trailers = { "trally1", "trally2", "trally3", "trally4", "trally" };
	/// <summary>
	/// Index-aligned with the tags array in the arrow test: arrow points at EndPoint, arrow1 to
	/// arrow5 at the trailers in Trailers' order.
	/// </summary>
	static readonly Type[] Arrows = { typeof(arrow), typeof(arrow1), typeof(arrow2), typeof(arrow3), typeof(arrow4), typeof(arrow5) };

	static void Level(Action build)
	{
		// Each call registers a new builder under the same name, so a loop can build and load a
		// fresh scene on every pass.
		SceneManager.Register("Level", build);
		SceneManager.LoadScene("Level");
	}

	static GameObject Body(string name, bool trigger, string tag = "Untagged")
	{
		var o = new GameObject(name) { tag = tag };
		// The trigger flag decides whether contacts reach the script as trigger or collision
		// events.
		o.AddComponent<Collider>().isTrigger = trigger;
		return o;
	}

	static Rigidbody Kinematic(string name, string tag = "Untagged")
	{
		var body = Body(name, false, tag).AddComponent<Rigidbody>();
		body.isKinematic = true;
		return body;
	}

	/// <summary>
	/// Calls the generic AddComponent&lt;T&gt; through reflection so the component type can come
	/// from a runtime Type array.
	/// </summary>
	static Component Add(GameObject o, Type type) => (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);

	// Every object field gets an object of its own, as the editor would wire it; animators start off.
	static Component Wire(Component script)
	{
		// Only public fields are filled; fields of any other type keep their defaults.
		foreach (var field in script.GetType().GetFields())
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, new GameObject(field.Name));
			else if (field.FieldType == typeof(PlayableDirector))
				field.SetValue(script, new GameObject(field.Name).AddComponent<PlayableDirector>());
			else if (field.FieldType == typeof(Animator))
			{
				var animator = new GameObject(field.Name).AddComponent<Animator>();
				animator.enabled = false;
				field.SetValue(script, animator);
			}
		return script;
	}

	/// <summary>
	/// Passes when the two vectors are within 0.001 of each other in length.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);

	// A tractor tagged gadi whose first child carries the arrows (all off), an end point, the five
	// trailers, and a loader with the coupling script.
	static Component Coupling(Type type, out Transform pointer)
	{
		Component coupler = null;
		Transform arrows = null;
		Level(() =>
		{
			var tractor = new GameObject("Tractor") { tag = "gadi" };
			arrows = new GameObject("Arrows").transform;
			arrows.parent = tractor.transform;
			foreach (var arrowType in Arrows)
				((Behaviour)Add(arrows.gameObject, arrowType)).enabled = false;
			// Placed 50 units ahead on z, away from the origin where the other objects sit.
			new GameObject("Finish") { tag = "EndPoint" }.transform.position = new Vector3(0, 0, 50);
			foreach (var tag in Trailers)
				Body(tag, true, tag);
			var loader = Body("Loader", false);
			loader.AddComponent<Rigidbody>();
			// The loader gets a non-kinematic Rigidbody, so the cutscene test can see the coupling
			// make it kinematic and later release it.
			coupler = Wire(Add(loader, type));
		});
		// Three 1/30 s frames, so the coupler reacts to the scene it was placed in before any
		// assertion.
		Wait(0.1f);
		pointer = arrows;
		return coupler;
	}

	[Fact]
	public void CouplingRunsItsCutsceneAt5And14And16Seconds()
	{
		// With Vehicle set to 3 the coupling should show hero3 and hide the other four models.
		PlayerPrefs.SetInt("Vehicle", 3);
		var coupler = (SetParent)Coupling(typeof(SetParent), out var arrows);
		Assert.True(coupler.hero3.activeSelf);
		Assert.False(coupler.hero1.activeSelf || coupler.hero2.activeSelf || coupler.hero4.activeSelf || coupler.hero5.activeSelf);
		Assert.Equal(PlayState.Paused, coupler.playable.state);
		arrows.GetComponent<arrow1>().enabled = true;
		var body = coupler.GetComponent<Rigidbody>();
		var trailer = GameObject.Find("trally1");
		Engine.Touch(coupler.gameObject, trailer);
		Assert.Same(coupler.transform, trailer.transform.parent);
		Assert.True(body.isKinematic && arrows.GetComponent<arrow>().enabled && coupler.cam1.activeSelf);
		Assert.False(arrows.GetComponent<arrow1>().enabled || coupler.cam.activeSelf);
		Assert.Equal(PlayState.Playing, coupler.playable.state);
		// Wait rounds seconds × 30 to whole frames, so 4.9 s is 147 frames; with the next 0.2 s
		// the cutscene check brackets 5 s after contact, 4.9 versus 5.1.
		Wait(4.9f);
		Assert.Equal(PlayState.Paused, coupler.playable1.state);
		Wait(0.2f);
		Assert.Equal(PlayState.Playing, coupler.playable1.state);
		// Brackets 14 s: 4.9 + 0.2 + 8.8 = 13.9 s before and 14.1 s after.
		Wait(8.8f);
		Assert.False(coupler.anim.enabled);
		Wait(0.2f);
		Assert.True(coupler.anim.enabled);
		// Brackets 16 s: 15.9 s with the loader still kinematic and fenced, 16.1 s with both
		// released and the camera switched back.
		Wait(1.8f);
		Assert.True(body.isKinematic && coupler.fence.activeSelf);
		Wait(0.2f);
		Assert.False(body.isKinematic || coupler.fence.activeSelf || coupler.cam1.activeSelf);
		Assert.True(coupler.cam.activeSelf);
	}

	[Fact]
	public void EachCouplingAnswersOnlyItsOwnTrailerTag()
	{
		for (int i = 0; i < Couplings.Length; i++)
		{
			var coupler = Coupling(Couplings[i], out var arrows);
			for (int j = 0; j < Trailers.Length; j++)
			{
				var trailer = GameObject.Find(Trailers[j]);
				Engine.Touch(coupler.gameObject, trailer);
				// Only the matching tag should reparent, and a wrong trailer touched earlier must
				// not stop the right one from coupling later.
				Assert.Equal(i == j, trailer.transform.parent == coupler.transform);
			}
			// After the match the coupling turns on the end-point arrow, which every coupling type
			// must do.
			Assert.True(arrows.GetComponent<arrow>().enabled);
		}
	}

	[Fact]
	public void AnimalSwapsShowTheChildModelOnAnyContact()
	{
		foreach (var type in new[] { typeof(GoatChild), typeof(GoatChild1), typeof(Sheepchild), typeof(Sheepchild1), typeof(StagChild), typeof(cooowchild), typeof(NewBehaviourScript) })
		{
			Component swap = null;
			GameObject grown = null, child = null;
			Level(() =>
			{
				swap = Wire(Add(Body("Animal", true), type));
				var fields = type.GetFields();
				// Takes the first public field as the grown model and the second as the child, so
				// each swap script must declare them in that order.
				grown = (GameObject)fields[0].GetValue(swap);
				child = (GameObject)fields[1].GetValue(swap);
				// Wire leaves the child active, so it is hidden here to make the swap visible.
				child.SetActive(false);
				Body("Tractor", false);
			});
			Engine.Touch(GameObject.Find("Tractor"), swap.gameObject);
			Assert.False(grown.activeSelf);
			Assert.True(child.activeSelf);
		}
	}

	[Fact]
	public void ArrowsFaceTheirTaggedTargetEveryFrame()
	{
		var tags = new[] { "EndPoint", "trally1", "trally2", "trally3", "trally4", "trally" };
		for (int i = 0; i < Arrows.Length; i++)
		{
			Transform pointer = null, target = null;
			Level(() =>
			{
				pointer = Add(new GameObject("Arrow"), Arrows[i]).transform;
				target = new GameObject("Target") { tag = tags[i] }.transform;
				target.position = new Vector3(0, 3, 4);
			});
			Wait(0.1f);
			// (0, 3, 4) has length 5, so looking from the origin gives the unit forward (0, 0.6,
			// 0.8).
			Near(new Vector3(0, 0.6f, 0.8f), pointer.forward);
			// Moving the target checks that the arrow turns again on later frames and not only
			// once.
			target.position = new Vector3(-2, 0, 0);
			Wait(0.1f);
			Near(new Vector3(-1, 0, 0), pointer.forward);
		}
	}

	[Fact]
	public void ReleasesHandBottlesAndBallsToPhysics()
	{
		Rigidbody foot1 = null, foott = null, grouped = null;
		Level(() =>
		{
			Body("BottleTrigger", true).AddComponent<bottlle>();
			Body("Bottle", false, "bottle");
			Body("FootTrigger", true).AddComponent<foot>();
			Body("FootballsTrigger", true).AddComponent<footballs>();
			foot1 = Kinematic("Ball1", "foot1");
			foott = Kinematic("Ball2", "foott");
			Body("Helicopter", true).AddComponent<helicopterhurdle>();
			grouped = Kinematic("Ball3");
			grouped.transform.parent = Body("Balls", false, "balls").transform;
		});
		Wait(0.1f);
		Engine.Touch(GameObject.Find("BottleTrigger"), GameObject.Find("Bottle"));
		// Contact with the bottle trigger should give the bottle a Rigidbody of mass 3.
		Assert.Equal(3, GameObject.Find("Bottle").GetComponent<Rigidbody>().mass);
		Engine.Touch(GameObject.Find("FootTrigger"), GameObject.Find("Bottle"));
		Assert.False(foot1.isKinematic);
		// The foot trigger frees only the foot1-tagged ball; the foott ball waits for the
		// footballs trigger.
		Assert.True(foott.isKinematic);
		Engine.Touch(GameObject.Find("FootballsTrigger"), GameObject.Find("Bottle"));
		Assert.False(foott.isKinematic);
		// The helicopter is touched by the parent tagged balls, and the untagged child ball must
		// be freed.
		Engine.Touch(GameObject.Find("Helicopter"), GameObject.Find("Balls"));
		Assert.False(grouped.isKinematic);
	}

	[Fact]
	public void ItemsReleaseAFootballFromThePlayerOrAMovingBodyOnly()
	{
		Level(() =>
		{
			Body("Player", true, "Player").AddComponent<items>();
			foreach (var name in new[] { "Still", "Moving" })
			{
				var holder = Kinematic(name);
				// Still stays kinematic and Moving becomes dynamic, giving the two kinds of
				// non-player holder.
				holder.isKinematic = name == "Still";
				holder.GetComponent<Collider>().isTrigger = true;
				holder.gameObject.AddComponent<items>();
			}
			Kinematic("Ball1", "football");
			Kinematic("Ball2", "football");
		});
		Rigidbody ball1 = GameObject.Find("Ball1").GetComponent<Rigidbody>(), ball2 = GameObject.Find("Ball2").GetComponent<Rigidbody>();
		Engine.Touch(GameObject.Find("Still"), ball1.gameObject);
		// A contact from a kinematic non-player holder leaves the ball held.
		Assert.True(ball1.isKinematic);
		Engine.Touch(GameObject.Find("Player"), ball1.gameObject);
		Assert.False(ball1.isKinematic);
		Engine.Touch(GameObject.Find("Moving"), ball2.gameObject);
		Assert.False(ball2.isKinematic);
	}

	[Fact]
	public void SpinnersTurnAndMoversMoveEachFrame()
	{
		FanRotation fan = null;
		Component[] spinners = null;
		movingscript mover = null;
		Level(() =>
		{
			fan = new GameObject("Fan").AddComponent<FanRotation>();
			fan.speed = 3;
			spinners = new Component[] { new GameObject("FanY").AddComponent<FanRotationnn>(), new GameObject("Finish").AddComponent<finishrotation>(), new GameObject("Turbine").AddComponent<turbinerotation>(), new GameObject("Turbine2").AddComponent<turbinerotation2>() };
			mover = new GameObject("Cow").AddComponent<movingscript>();
			mover.transform.rotation = Quaternion.Euler(0, 90, 0);
		});
		Engine.Frame(0.1f);
		// Set only after the first frame, so the cow can move during the second frame alone; it is
		// static, so it stays set for later tests.
		movingscript.cowww = true;
		Engine.Frame(0.1f);
		var v = new Vector3(1, 2, 3);
		// With speed 3, two 0.1 s frames should turn the fan 6 degrees about z; comparing rotated
		// vectors avoids quaternion sign ambiguity.
		Near(Quaternion.Euler(0, 0, 6) * v, fan.transform.rotation * v);
		var turns = new[] { Quaternion.Euler(0, 10, 0), Quaternion.Euler(0, 4, 0), Quaternion.Euler(0, 0, -4), Quaternion.Euler(0, 0, 4) };
		for (int i = 0; i < spinners.Length; i++)
			Near(turns[i] * v, spinners[i].transform.rotation * v);
		// After its 90-degree yaw the cow faces +x and should cover 1 unit in that single frame.
		Near(new Vector3(1, 0, 0), mover.transform.position);
	}

	[Fact]
	public void ParachuteTurnsWithTheAxisBoostsWhileBIsHeldAndDriftsForward()
	{
		Parachutecontrol chute = null;
		Level(() =>
		{
			chute = new GameObject("Parachute").AddComponent<Parachutecontrol>();
			chute.rb = chute.gameObject.AddComponent<Rigidbody>();
		});
		Engine.Frame(0.1f);
		Assert.Equal(500, chute.rb.mass);
		Assert.True(chute.rb.drag == 2.5f && chute.rb.angularDrag == 2.5f && chute.rb.useGravity);
		// With no input, one frame should drift it 0.1 forward on z.
		Near(new Vector3(0, 0, 0.1f), chute.transform.position);
		Input.SetAxis("Horizontal", 1);
		Engine.Frame(0.1f);
		Input.SetAxis("Horizontal", 0);
		Input.SetKey(KeyCode.B, true);
		Engine.Frame(0.1f);
		Input.SetKey(KeyCode.B, false);
		// One forward drift after a 10-degree turn to the right, which the axis frame and the B
		// frame each add.
		var step = Quaternion.Euler(0, 10, 0) * new Vector3(0, 0, 0.1f);
		// The B frame should add (0, 0.1, 0.1) on top of the first drift and the two turned steps.
		Near(new Vector3(0, 0.1f, 0.2f) + step + step, chute.transform.position);
	}
}
