// Does the engine's part for the game's scripts, as Unity and the scene file do in the game: lays
// out the scene, starts the scripts, and plays frames from the player's moves on standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program {
	static readonly HashSet<GameObject> entered = new HashSet<GameObject>(); // those that reached the cage's trigger

	public static void Main() {
		Load();
		string line;
		// The loop stops at end of input or once Application.Quit has set quit, and it prints the
		// state after every move, including moves it does not recognise.
		while (!Application.quit && (line = Console.ReadLine()) != null) {
			Move(line);
			Print();
		}
	}

	public static void Load() {
		// The scene and the set are static, so every call to Load, including the one each test
		// makes, starts from nothing.
		GameObject.scene.Clear();
		entered.Clear();
		GameObject button = new GameObject("endbutton");
		button.AddComponent(typeof(endScript));
		GameObject.scene.Remove(button); // a prefab, out of the scene until Instantiate copies it in
		((entercage)new GameObject("cage").AddComponent(typeof(entercage))).newButton = button.transform;
		Type[] pulls = { typeof(bigboy), typeof(bigboy1), typeof(bigboy2), typeof(bigboy3), typeof(bigboy4), typeof(bigboy5), typeof(bigboy6), typeof(bigboy7) };
		for (int i = 0; i < pulls.Length; i++) {
			GameObject person = new GameObject(i == 0 ? "person" : "person" + i);
			// Person i stands 5 + i from the origin at i times 45 degrees, so person2, at radius 7
			// and 90 degrees, lands near (0, 0, 7).
			person.transform.position = new Vector3((5 + i) * MathF.Cos(i * MathF.PI / 4), 0, (5 + i) * MathF.Sin(i * MathF.PI / 4));
			person.AddComponent(typeof(Collider));
			person.AddComponent(pulls[i]);
		}
		foreach (string name in "spray pullingsound player endsound parent1 parent2 parent3 parent4 parent5 parent6 parent7".Split(' '))
			new GameObject(name).AddComponent(typeof(AudioSource));
		GameObject.Find("spray").AddComponent(typeof(particlecollide));
		new GameObject("baptor").transform.position = new Vector3(20, 0, 10);
		GameObject camera = new GameObject("camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent(typeof(lookat));
		// The loop runs over a copy of the scene, so a script that adds or removes objects while
		// it runs does not break it.
		foreach (GameObject thing in GameObject.scene.ToArray()) thing.SendMessage("Main");
	}

	public static void Frame() {
		// At 1/60 of a second a frame, a one-second sound counts as playing for 60 frames.
		Time.time += Time.deltaTime;
		foreach (GameObject thing in GameObject.scene.ToArray()) thing.SendMessage("Update");
		GameObject cage = GameObject.Find("cage");
		foreach (GameObject thing in GameObject.scene.ToArray()) {
			Collider body = thing.GetComponent<Collider>();
			Vector3 way = thing.transform.position - cage.transform.position;
			// Only objects with a Collider within 3 of the cage count. Add comes last, so an
			// object is marked only once it is really in reach, and HashSet.Add turns away any
			// repeat.
			if (body != null && Math.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z) <= 3 && entered.Add(thing))
				cage.SendMessage("OnTriggerEnter", body);
		}
		// OnGUI runs after Update and the trigger checks, while this frame's key and click are
		// still set.
		foreach (GameObject thing in GameObject.scene.ToArray()) thing.SendMessage("OnGUI");
		// A key or click lasts one frame, so it never carries into the next move.
		Input.held.Clear();
		Input.click = null;
	}

	// One of the player's moves: spray NAME N, wait N, key NAME or click X Y.
	public static void Move(string line) {
		string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		// A word that matches no case plays no frame.
		switch (word[0]) {
		case "spray":
			GameObject target = GameObject.Find(word[1]), spray = GameObject.Find("spray");
			// A name with no object behind it still plays one frame, with no collisions.
			for (int i = 0; target != null && i < int.Parse(word[2]); i++)
				spray.SendMessage("OnParticleCollision", target);
			Frame();
			break;
		case "wait":
			for (int i = 0; i < int.Parse(word[1]); i++) Frame();
			break;
		case "key":
			Input.held.Add(word[1]);
			Frame();
			break;
		case "click":
			Input.click = new Vector3(float.Parse(word[1]), float.Parse(word[2]), 0);
			Frame();
			break;
		}
	}

	static void Print() {
		Transform cage = GameObject.Find("cage").transform;
		// Only objects with a Collider are listed, which after Load are the eight persons. A
		// person is shown as caged when its parent is the cage's transform.
		foreach (GameObject thing in GameObject.scene.Where(thing => thing.GetComponent<Collider>() != null))
			Console.WriteLine($"{thing.name}: scale {thing.transform.localScale.x:0.00} at {Show(thing.transform.position)} {(thing.transform.parent == cage ? "caged" : "free")}");
		Console.WriteLine("camera: " + Show(GameObject.Find("camera").transform.eulerAngles));
		// The prefab is out of the scene, so only copies made by Instantiate are counted.
		Console.WriteLine("end buttons: " + GameObject.scene.Count(thing => thing.GetComponent<endScript>() != null));
	}

	static string Show(Vector3 at) {
		return $"({at.x:0.00}, {at.y:0.00}, {at.z:0.00})";
	}
}
