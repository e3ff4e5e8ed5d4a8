using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the editor: builds the objects of the scenes Loading, MainPage and Gameplay in
/// code, each field filled as the saved scene would hold it. Art and sound are named blanks.
/// </summary>
public static class Scenes
{
	// What each UI button of the scene does when pressed.
	public static Dictionary<string, (Button button, Action press)> Buttons = new Dictionary<string, (Button, Action)> ();

	public static void Build (string scene)
	{
		Buttons.Clear ();
		if (scene == "Loading")
			BuildLoading ();
		else if (scene == "MainPage")
			BuildMainPage ();
		else if (scene == "Gameplay")
			BuildGameplay ();
	}

	static GameObject Make (string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject obj = new GameObject (name);
		obj.transform.SetParent (parent);
		obj.transform.localPosition = new Vector3 (x, y, z);
		return obj;
	}

	static T Add<T> (string name, Transform parent = null) where T : Component, new()
	{
		return Make (name, parent).AddComponent<T> ();
	}

	static Collider Box (GameObject obj, float x, float y, float z)
	{
		Collider box = obj.AddComponent<Collider> ();
		box.size = new Vector3 (x, y, z);
		return box;
	}

	static Button Bind (string name, Transform parent, Action press)
	{
		Button button = Add<Button> (name, parent);
		Buttons [name] = (button, press);
		return button;
	}

	static GameObject Camera ()
	{
		GameObject camera = Make ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera> ();
		return camera;
	}

	static void BuildLoading ()
	{
		Camera ();
		GameObject sound = Make ("Sound");
		sound.AddComponent<AudioSource> ();
		SoundDont clips = sound.AddComponent<SoundDont> ();
		foreach (FieldInfo f in typeof(SoundDont).GetFields ())
			if (f.FieldType == typeof(AudioClip))
				f.SetValue (clips, new AudioClip { name = f.Name });

		Loading intro = Make ("intro").AddComponent<Loading> ();
		intro.can = Add<Canvas> ("Canvas");
		Transform ui = intro.can.transform;
		intro.vdo = Make ("vdo", ui);
		intro.vdo.AddComponent<Renderer> ().material = new Material { mainTexture = new MovieTexture { name = "intro" } };
		intro.btn = Bind ("skip", ui, intro.Skiped);
		intro.anim = Make ("anim", ui);
		intro.Img = Add<Image> ("Img", ui);
		intro.bar = Add<Image> ("bar", intro.Img.transform);
		intro.bar.fillAmount = 0;
	}

	static void BuildMainPage ()
	{
		Camera ();
		GameObject play = Make ("start");
		Box (play, 4, 1, 2);
		play.AddComponent<start> ();
	}

	static GameObject Prefab (string name)
	{
		return Engine.Prefab (new GameObject (name));
	}

	static void BuildGameplay ()
	{
		GameObject camera = Camera ();
		Main main = camera.AddComponent<Main> ();
		Cam cam = camera.AddComponent<Cam> ();
		cam.maxLeft = -20;
		cam.maxRight = 20;
		cam.maxDown = -10;
		cam.maxUp = 30;
		cam.canLeft = -10;
		cam.canRight = 10;
		cam.canDown = 0;
		cam.canUp = 20;
		ItemSelect item = camera.AddComponent<ItemSelect> ();
		Skull skull = camera.AddComponent<Skull> ();
		ImageManeger images = camera.AddComponent<ImageManeger> ();
		foreach (FieldInfo f in typeof(ImageManeger).GetFields ())
			if (f.FieldType == typeof(Sprite[]))
				f.SetValue (images, new[] { new Sprite { name = f.Name + "1" }, new Sprite { name = f.Name + "2" } });

		main.canvas = Add<Canvas> ("Canvas");
		Transform ui = main.canvas.transform;
		skull.skull1 = Add<Image> ("skull1", ui);
		skull.skull2 = Add<Image> ("skull2", ui);
		skull.skull3 = Add<Image> ("skull3", ui);
		skull.skull4 = Add<Image> ("skull4", ui);
		skull.skull5 = Add<Image> ("skull5", ui);
		timers clock = Add<timers> ("timers", ui);
		clock.hour = Add<Text> ("hour", ui);
		clock.minute = Add<Text> ("minute", ui);
		clock.hour.text = clock.minute.text = "00";
		clock.numwave = Add<Text> ("numwave", ui);
		clock.numwave.text = "1";
		clock.wave = Make ("wave", ui);
		clock.wave.AddComponent<Animator> ();

		main.BG = Add<Image> ("BG", ui);
		main.img = Add<Image> ("viewer", main.BG.transform);
		ImageSlider slider = main.img.gameObject.AddComponent<ImageSlider> ();
		slider.right = Bind ("arrow", main.img.transform, slider.Change);
		Bind ("close", main.BG.transform, slider.Closed);

		item.yun = Bind ("yun", ui, item.SelectYun);
		item.yun.transform.localPosition = new Vector3 (-100, -200, 0);
		item.rice = Bind ("rice", ui, item.SelectRice);
		item.rice.transform.localPosition = new Vector3 (100, -200, 0);
		item.Select = Add<Image> ("Select", ui);
		item.Select.gameObject.SetActive (false);
		item.effect = Prefab ("effect");
		item.effect2 = Prefab ("effect2");

		GameObject over = Make ("GameOver Camera");
		skull.cam = over.AddComponent<Camera> ();
		over.AddComponent<Animator> ();
		over.SetActive (false);

		main.road1 = Prefab ("road1");
		main.road2 = Prefab ("road2");
		main.line = Prefab ("line");
		main.plane = Prefab ("plane");

		GameObject smoke = Prefab ("smoke");
		GameObject[] normal = Cars ("normal", 5, 6, smoke), bus = Cars ("bus", 2, 4, smoke);
		GameObject[] van = Cars ("van", 3, 5, smoke), truck = Cars ("truck", 2, 3.5f, smoke);
		Box (Make ("Intersection"), 8, 2, 8).gameObject.AddComponent<Intersection> ();
		// Road 1 runs east along z = 0 and turns north; road 2 runs north along x = 0 and turns west.
		foreach (int road in new[] { 1, 2 }) {
			GameObject way = Make ("road" + road);
			way.transform.rotation = Quaternion.Euler (new Vector3 (0, road == 1 ? 90 : 0, 0));
			Spawner spawner = Make ("spawner", way.transform, 0, 0, -30).AddComponent<Spawner> ();
			spawner.isSpawn = true;
			spawner.NormalCar = normal;
			spawner.BusCar = bus;
			spawner.Van = van;
			spawner.Truck = truck;
			StartWayPoint first = Point<StartWayPoint> ("start", way, 0, -30);
			WayPoint next = Point<WayPoint> ("waypoint", way, 0, -22);
			ChangeWayPoint change = Point<ChangeWayPoint> ("change", way, 0, -14);
			WayPoint turn = Point<WayPoint> ("turn", way, -1.5f, 3);
			first.Nextpoint = next.transform;
			next.Nextpoint = change.transform;
			change.cWay = new[] { Point<EndPoint> ("end", way, 0, 30).transform, turn.transform };
			turn.Nextpoint = Point<EndPoint> ("end", way, -30, 3).transform;

			StopWayPoint stop = Point<StopWayPoint> ("stop", way, 0, -8);
			stop.traffic = Make ("light" + road, way.transform, 3, 0, -8);
			Box (stop.traffic, 1, 3, 1);
			TrafficLight light = stop.traffic.AddComponent<TrafficLight> ();
			light.pointLight = Make ("pointLight", stop.traffic.transform);
			light.pointLight.AddComponent<Light> ().color = Color.red;
			light.aura = Make ("aura", stop.traffic.transform);
			light.aura.AddComponent<ParticleSystem> ().startColor = Color.red;
		}
	}

	// A trigger on the road, at x across it and z along it.
	static T Point<T> (string name, GameObject road, float x, float z) where T : Component, new()
	{
		GameObject point = Make (name, road.transform, x, 0, z);
		Box (point, 0.5f, 1, 0.5f);
		return point.AddComponent<T> ();
	}

	static GameObject[] Cars (string type, int count, float speed, GameObject smoke)
	{
		GameObject[] cars = new GameObject[count];
		for (int i = 0; i < count; i++) {
			cars [i] = Prefab (type + (i + 1));
			cars [i].tag = "Car";
			Box (cars [i], 1, 1, 2);
			Make ("headlight", cars [i].transform, 0, 0.5f, 1).AddComponent<Light> ();
			// The sensor ahead of the car that sees the car in front.
			GameObject hit = Make ("Hit", cars [i].transform, 0, 0, 2);
			hit.tag = "Hit";
			Box (hit, 0.8f, 1, 1);
			hit.AddComponent<HitTest> ();
			Car car = cars [i].AddComponent<Car> ();
			car.Name = type;
			car.MaxSpeed = speed;
			car.smoke = smoke;
		}
		return cars;
	}
}
