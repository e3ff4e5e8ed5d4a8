/*
 * End-to-end xUnit tests that load the game's scenes and play them through a command-driven player
 * and a frame-stepping engine, then check scene, object and static state. The constructor sends
 * console output into a buffer so tests can look for sound cues, and starts the player before each
 * test. Helpers enter scenes, find components, spawn cars from a road's spawner and step frames
 * until a condition holds. Because the static state outlives each test, many tests set or read it
 * directly.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from the scenes that example/ builds and plays as the player does.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Holds every line written to Console.Out during one test; tests search it for cues such as
	/// "sound: start" or count occurrences of "sound: expo".
	/// </summary>
	StringWriter heard = new StringWriter ();

	/// <summary>
	/// xUnit builds a new instance for each test, so every test gets an empty buffer and a fresh
	/// call to Player.Begin.
	/// </summary>
	public GameTests ()
	{
		Console.SetOut (heard);
		Console.SetError (TextWriter.Null);
		Player.Begin (1);
	}

	/// <summary>
	/// Commands run in the given order, so "click light1", "wait 1" clicks first and then lets a
	/// second of play pass.
	/// </summary>
	static void Play (params string[] commands)
	{
		foreach (string command in commands)
			Player.Command (command);
	}

	/// <summary>
	/// Requests the load and then steps two frames before the test inspects the new scene.
	/// </summary>
	static void Enter (string scene)
	{
		SceneManager.LoadScene (scene);
		Engine.Frame ();
		Engine.Frame ();
	}

	static T Find<T> (string name = null) where T : Component
	{
		// A component matches on its own object's name or its parent's, so "road1" finds a spawner
		// placed under that object; First throws when nothing matches.
		return UnityEngine.Object.FindObjectsOfType<T> ().First (c => name == null || c.gameObject.name == name || c.transform.parent?.gameObject.name == name);
	}

	// Spawns a car of the kind (0 normal, 1 bus, 2 van, 3 truck) on a road and runs its Start.
	static Car Spawn (int road, int kind)
	{
		// The snapshot lets the new car be found by difference; Single throws if the spawner
		// reused a car that already existed or made more than one.
		Car[] before = UnityEngine.Object.FindObjectsOfType<Car> ();
		Find<Spawner> ("road" + road).pooledObj (kind);
		Engine.Frame ();
		return UnityEngine.Object.FindObjectsOfType<Car> ().Single (c => !before.Contains (c));
	}

	static void RunUntil (Func<bool> done, float seconds = 30)
	{
		// The frame budget is seconds divided by the step: with a step of 0.02, the default 30
		// seconds allows 1500 frames.
		for (int i = 0; i < seconds / Engine.Step && !done (); i++)
			Engine.Frame ();
		// Fails when the budget ran out before the condition held.
		Assert.True (done ());
	}

	static Skull Skull => Camera.main.GetComponent<Skull> ();

	/// <summary>
	/// Counts how many of the five skull images are active in the hierarchy.
	/// </summary>
	static int SkullsShown => new[] { Skull.skull1, Skull.skull2, Skull.skull3, Skull.skull4, Skull.skull5 }.Count (s => s.gameObject.activeInHierarchy);

	[Fact]
	public void SkippingTheIntroShowsTheLoadingBarAndLoadsMainPage ()
	{
		Loading intro = Find<Loading> ();
		Play ("button skip");
		Assert.False (intro.vdo.activeSelf);
		Assert.Contains ("sound: start", heard.ToString ());
		Play ("wait 2.1");
		Assert.True (intro.anim.activeSelf && intro.Img.gameObject.activeSelf);
		Play ("wait 2.5");
		Assert.Equal (1, intro.bar.fillAmount, 2);
		Assert.Equal ("MainPage", Engine.Scene);
		Assert.NotNull (GameObject.Find ("Sound"));
	}

	[Fact]
	public void ClickingStartLoadsGameplay ()
	{
		Enter ("MainPage");
		Play ("click start");
		Assert.Contains ("sound: start", heard.ToString ());
		Assert.Equal ("Gameplay", Engine.Scene);
	}

	[Fact]
	public void ANewGameResetsTheStateAndPlacesTheTiles ()
	{
		// Dirty values are set before entering so the test can see Gameplay reset count to 10,
		// Playing to true, the pool to empty and the ambient light to 1.5.
		StaticC.count = 3;
		StaticC.Playing = false;
		RenderSettings.ambientIntensity = 0.2f;
		Bin.NCar.Add (new GameObject ("old car"));
		Enter ("Gameplay");
		Assert.Equal (10, StaticC.count);
		Assert.True (StaticC.Playing);
		Assert.Empty (Bin.NCar);
		Assert.Equal (1.5f, RenderSettings.ambientIntensity);
		Assert.Equal (0, SkullsShown);
		Assert.False (Camera.main.GetComponent<Main> ().BG.gameObject.activeSelf);
		Assert.Equal ("(0.00, 17.56, 11.00)", Camera.main.transform.position.ToString ());
		Transform[] tiles = UnityEngine.Object.FindObjectsOfType<Transform> ().Where (t => t.gameObject.name == "plane(Clone)").ToArray ();
		// 49 distinct positions with x and z each between 0 and 6 at y 0 means one tile on every
		// point of a 7 by 7 grid.
		Assert.Equal (49, tiles.Select (t => t.position.ToString ()).Distinct ().Count ());
		Assert.All (tiles, t => Assert.True (t.position.x >= 0 && t.position.x <= 6 && t.position.y == 0 && t.position.z >= 0 && t.position.z <= 6));
	}

	[Fact]
	public void DraggingMovesTheCameraWithinItsBounds ()
	{
		Enter ("Gameplay");
		Transform cam = Camera.main.transform;
		Play ("drag 5 10");
		// Against the mouse, and vertical motion four times faster.
		Assert.Equal (-1, cam.position.x, 3);
		Assert.Equal (3, cam.position.z, 3);
		// After the drag, a press, a 200 pixel move and a release check that the camera keeps
		// moving after release: -20 while held, -19 one frame later, and near -10 after two
		// seconds.
		Engine.Press (0, null);
		Engine.Frame ();
		Engine.Move (200, 0);
		Engine.Frame ();
		Assert.Equal (-20, cam.position.x, 3);
		Engine.Release (0);
		Engine.Frame ();
		Assert.Equal (-19, cam.position.x, 3);
		Play ("wait 2");
		Assert.Equal (-10, cam.position.x, 1);
	}

	[Fact]
	public void TheSpawnerMakesANewCarOrReusesAPooledOne ()
	{
		Enter ("Gameplay");
		Car car = Spawn (1, 0);
		Assert.Equal ("normal", car.Name);
		car.canHit = true;
		car.canMove = false;
		car.addWay (GameObject.Find ("waypoint"));
		car.gameObject.SetActive (false);
		Bin.NCar.Add (car.gameObject);
		// The car was parked in the pool by hand, so this call must take it back out, reset its
		// flags and route, and place it at the road start rather than create a second car.
		Find<Spawner> ("road1").pooledObj (0);
		Assert.Empty (Bin.NCar);
		Assert.True (car.gameObject.activeSelf);
		Assert.True (car.canMove && !car.canHit && !car.go);
		Assert.Empty (car.allwaypoint);
		Assert.Equal ("(-30.00, 0.00, 0.00)", car.transform.position.ToString ());
		Assert.Single (UnityEngine.Object.FindObjectsOfType<Car> ());
	}

	[Fact]
	public void ACarFollowsItsRouteToAnEndPointThatPoolsIt ()
	{
		Enter ("Gameplay");
		// Turning light1 and waiting past its one-second yellow phase gives the bus a green light.
		Play ("click light1", "wait 1.1");
		Car car = Spawn (1, 1);
		car.haveGhost = true;
		int count = 0;
		RunUntil (() => {
			// Records the count from the last frame the car was active, so the final check proves
			// pooling added exactly one.
			count = car.gameObject.activeSelf ? StaticC.count : count;
			return !car.gameObject.activeSelf;
		});
		Assert.Equal (new[] { "waypoint", "change" }, car.allwaypoint.Take (2).Select (w => w.name));
		Assert.Contains (car.gameObject, Bin.BCar);
		Assert.Equal ("(100.00, 100.00, 100.00)", car.transform.position.ToString ());
		Assert.Equal (count + 1, StaticC.count);
		// The bus carried a ghost, so reaching its end point cost one skull.
		Assert.Equal (1, Skull.live);
	}

	[Fact]
	public void TheLightTurnsByClickAndHoldsCarsOnRed ()
	{
		Enter ("Gameplay");
		TrafficLight light = Find<TrafficLight> ("light1");
		Car car = Spawn (1, 0);
		Play ("wait 6");
		// Six seconds on red leave the car stopped before x -9.
		Assert.True (car.Speed < 0.1f && car.transform.position.x < -9);
		Play ("click light1");
		Assert.Equal (Color.yellow, light.pointLight.GetComponent<Light> ().color);
		// Just after the click the light is yellow but still counts as RED; it only becomes GREEN
		// a second later.
		Assert.Equal (Lights.RED, light._light);
		Play ("wait 1");
		Assert.Equal (Color.green, light.pointLight.GetComponent<Light> ().color);
		Assert.Equal (Color.green, light.aura.GetComponent<ParticleSystem> ().startColor);
		Assert.Equal (Lights.GREEN, light._light);
		Play ("wait 2");
		Assert.True (car.transform.position.x > -4);
		Play ("click light1", "wait 1");
		Assert.Equal (Color.red, light.pointLight.GetComponent<Light> ().color);
		Assert.Equal (Lights.RED, light._light);
	}

	[Fact]
	public void ACarSlowsBehindAnotherAndSpeedsUpOnceClear ()
	{
		Enter ("Gameplay");
		Car truck = Spawn (1, 3);
		Play ("wait 2");
		Car car = Spawn (1, 0);
		HitTest sensor = car.GetComponentsInChildren<HitTest> () [0];
		RunUntil (() => sensor.isHit);
		Assert.Equal (truck.gameObject, sensor.objHit);
		float slowest = car.Speed;
		RunUntil (() => {
			slowest = Math.Min (slowest, car.Speed);
			return !sensor.isHit;
		});
		// While the sensor held the truck the car's speed dropped below the truck's top speed, and
		// one frame after the sensor cleared it rose again.
		Assert.True (slowest < truck.MaxSpeed);
		Engine.Frame ();
		Assert.True (car.Speed > slowest);

		// A car ahead that is pooled leaves without OnTriggerExit, and the sensor lets go of it.
		RunUntil (() => sensor.isHit);
		// Deactivating the truck is how pooling removes it, so the sensor must drop its target
		// without a trigger exit.
		truck.gameObject.SetActive (false);
		Engine.Frame ();
		Assert.False (sensor.isHit);
		Assert.Null (sensor.objHit);
	}

	[Fact]
	public void RedHoldsACarThirteenSecondsAndOnlyTheIntersectionArmsCrashes ()
	{
		Enter ("Gameplay");
		Car car = Spawn (1, 0);
		car.haveGhost = false;
		// Twelve seconds on red keep the car waiting; it then moves without a click within the
		// ten-second budget, matching the thirteen-second hold.
		Play ("wait 12");
		Assert.True (car.transform.position.x < -9);
		bool armed = false;
		RunUntil (() => {
			// canHit is set only while the car crosses the intersection and cleared once it is
			// past, so the crash window opens and closes.
			armed |= car.canHit;
			return car.transform.position.x > 0 && car.transform.position.magnitude > 6;
		}, 10);
		Assert.True (armed);
		Assert.False (car.canHit);
		RunUntil (() => !car.gameObject.activeSelf);
		// With haveGhost false, reaching the end point adds no skull.
		Assert.Equal (0, Skull.live);
	}

	[Fact]
	public void CarsCrashOnlyInTheIntersection ()
	{
		Enter ("Gameplay");
		// Two cars on the same road do not crash: both still move after half a second and no skull
		// appears.
		Car first = Spawn (1, 0), second = Spawn (1, 0);
		Play ("wait 0.5");
		Assert.True (first.go && second.go);
		Assert.Equal (0, Skull.live);

		first.gameObject.SetActive (false);
		second.gameObject.SetActive (false);
		Play ("click light1", "click light2", "wait 1");
		Car one = Spawn (1, 0), two = Spawn (2, 0);
		RunUntil (() => {
			// Pinning count at 7 while the car moves makes the final 9 show that the crash added
			// exactly two.
			StaticC.count = one.go ? 7 : StaticC.count;
			return !one.go;
		});
		Assert.False (two.go);
		// Both cars feel the crash, but it counts once: one sound, two added to the count, a skull.
		Assert.Equal (2, heard.ToString ().Split ("sound: expo").Length);
		Assert.Single (one.GetComponentsInChildren<Transform> (), t => t.gameObject.name == "smoke(Clone)");
		Assert.Empty (one.GetComponentsInChildren<Light> ());
		Assert.Equal (9, StaticC.count);
		Assert.Equal (1, SkullsShown);
		Engine.Frame ();
		Vector3 shaken = Camera.main.transform.position - new Vector3 (0, 17.56f, 11);
		// One frame after the crash the camera sits away from its rest position (0, 17.56, 11) by
		// at most 0.2.
		Assert.True (shaken.magnitude > 0 && shaken.magnitude <= 0.2f);
		Play ("wait 4");
		// Unity's overloaded equality reports destroyed objects as null, so both crashed cars were
		// destroyed within four seconds.
		Assert.True (one == null && two == null);
	}

	[Fact]
	public void ClickingACarOpensTheViewerOnBothSides ()
	{
		Enter ("Gameplay");
		Car car = Spawn (1, 0);
		car.special = false;
		car.front = new Sprite { name = "front" };
		car.back = new Sprite { name = "back" };
		Main main = Camera.main.GetComponent<Main> ();
		Play ("show", "click 1");
		Assert.True (main.BG.gameObject.activeSelf);
		Assert.Same (car.front, main.img.sprite);
		// While the viewer is open the game runs at half speed and the camera cannot be dragged;
		// closing restores both.
		Assert.Equal (0.5f, Time.timeScale);
		Assert.False (Camera.main.GetComponent<Cam> ().canMove);
		Play ("button arrow");
		Assert.Same (car.back, main.img.sprite);
		Play ("button close");
		Assert.False (main.BG.gameObject.activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.True (Camera.main.GetComponent<Cam> ().canMove);

		car.special = true;
		// For a special car the arrow plays the scream cue and keeps the front picture.
		Play ("click 1", "button arrow");
		Assert.Contains ("sound: scream", heard.ToString ());
		Assert.Same (car.front, main.img.sprite);
	}

	[Fact]
	public void RiceCleansesAGhostCarAndIsWastedOnACleanOne ()
	{
		Enter ("Gameplay");
		ItemSelect item = Camera.main.GetComponent<ItemSelect> ();
		Car car = Spawn (1, 0);
		car.haveGhost = true;
		Play ("button rice");
		Assert.True (item.isRice && item.Select.gameObject.activeSelf);
		Play ("show", "click 1");
		// Rice on a ghost car clears both flags, swaps in clean pictures, spends the rice and
		// costs no skull; rice on a clean car costs one.
		Assert.False (car.haveGhost || car.special);
		Assert.StartsWith ("Normal_No", car.front.name);
		Assert.StartsWith ("Normal_NoB", car.back.name);
		Assert.NotNull (GameObject.Find ("effect(Clone)"));
		Assert.False (item.isRice || item.Select.gameObject.activeSelf);
		Assert.Contains ("sound: clean", heard.ToString ());
		Assert.Equal (0, Skull.live);

		Play ("button rice", "click 1");
		Assert.Equal (1, Skull.live);
		Assert.NotNull (GameObject.Find ("effect2(Clone)"));

		// A right click cancels a selected item.
		Play ("button rice", "rightclick");
		Assert.False (item.isRice || item.Select.gameObject.activeSelf);
	}

	[Fact]
	public void PictureRollsUseEveryPictureOfTheType ()
	{
		Enter ("Gameplay");
		ImageManeger images = Camera.main.GetComponent<ImageManeger> ();
		foreach (string type in new[] { "normal", "bus", "van", "truck" }) {
			string prefix = type.Substring (0, 1).ToUpper () + type.Substring (1) + "_";
			var seen = new System.Collections.Generic.HashSet<string> ();
			var clean = new System.Collections.Generic.HashSet<string> ();
			// 400 draws per type give every picture a chance to appear; TrimEnd removes the
			// trailing 1 or 2 so both numbered variants of a clean picture match one name.
			for (int i = 0; i < 400; i++) {
				Sprite[] s = images.Genarate (out bool ghost, out bool special, type);
				Assert.True (special ? s [0].name.StartsWith ("img_Special") : ghost == (s [0].name.Contains ("Ghost") || s [1].name.Contains ("Ghost")));
				seen.UnionWith (s.Select (p => p.name));
				s = images.GenarateClean (out ghost, out special, type);
				Assert.False (ghost || special);
				Assert.Equal (new[] { prefix + "No", prefix + "NoB" }, s.Select (p => p.name.TrimEnd ('1', '2')));
				clean.UnionWith (s.Select (p => p.name));
			}
			// Clean draws use exactly four pictures: the front and back, each in both numbered
			// variants.
			Assert.Equal (4, clean.Count);
			string[] all = { "Ghost", "GhostB", "No", "NoB" };
			// Regular draws together use all eight pictures of the type plus both special
			// pictures.
			Assert.Equal (all.SelectMany (a => new[] { prefix + a + "1", prefix + a + "2" }).Concat (new[] { "img_Special1", "img_Special2" }).OrderBy (n => n), seen.OrderBy (n => n));
		}
	}

	[Fact]
	public void FiveSkullsEndTheGame ()
	{
		Enter ("Gameplay");
		// Setting live shows that many skulls at once; at five the game stops, hides the canvas
		// and starts the camera's Down animation.
		Skull.live = 3;
		Assert.Equal (3, SkullsShown);
		Skull.live = 5;
		Assert.False (Camera.main.GetComponent<Main> ().canvas.gameObject.activeSelf);
		Assert.True (Skull.cam.gameObject.activeSelf && Skull.cam.GetComponent<Animator> ().GetBool ("Down"));
		Assert.False (StaticC.Playing);
		// 2.1 seconds later the light has dimmed to 0.5 while Gameplay is still loaded; two more
		// seconds reach MainPage.
		Play ("wait 2.1");
		Assert.Equal (0.5f, RenderSettings.ambientIntensity, 3);
		Assert.Equal ("Gameplay", Engine.Scene);
		Play ("wait 2");
		Assert.Equal ("MainPage", Engine.Scene);
	}

	[Fact]
	public void TheClockCountsAMinuteASecondAndAWaveAnHour ()
	{
		Enter ("Gameplay");
		timers clock = Find<timers> ();
		// The wave banner shows at the start and is gone after 8.1 seconds.
		Assert.True (clock.wave.activeSelf);
		Play ("wait 8.1");
		Assert.False (clock.wave.activeSelf);
		Assert.Equal ("05", clock.minute.text);
		// Forcing the minute to 59 makes the next second roll the hour, which starts wave 2 and
		// plays the banner's born animation.
		clock.minute.text = "59";
		Play ("wait 1");
		Assert.Equal ("2", clock.numwave.text);
		Assert.True (clock.wave.activeSelf && clock.wave.GetComponent<Animator> ().GetBool ("born"));
		Play ("wait 5");
		// The rollover gives minute 00 and hour 01, and five seconds later the banner is hidden
		// again.
		Assert.Equal ("00", clock.minute.text);
		Assert.Equal ("01", clock.hour.text);
		Assert.False (clock.wave.activeSelf);
	}
}
