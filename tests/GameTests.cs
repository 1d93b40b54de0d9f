/*
 * Tests that drive the game through Program.Load and Program.Move, as the example's input would,
 * and then check the outcome. They read sounds, levels and quitting from the captured console
 * text, and positions, scales and flags from the scene and entercage's statics. Each test calls
 * Start before anything else, so the flags, Application state, console target and scene are fresh
 * before its first move.
 */
using System;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The scene and the engine's state are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the game's scripts, started as the example starts them, then the rules they rest on.
public class GameTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so this writer holds only that test's output, and
	/// a second Start within one test keeps appending to it.
	/// </summary>
	StringWriter output = new StringWriter();

	// entercage's flags are static and outlive a scene load, so each test starts with them reset.
	void Start() {
		// Only public static bool fields are reset, and fields of any other type keep their
		// values.
		foreach (FieldInfo flag in typeof(entercage).GetFields(BindingFlags.Public | BindingFlags.Static))
			if (flag.FieldType == typeof(bool)) flag.SetValue(null, false);
		Application.loadedLevelName = null;
		Application.quit = false;
		// The console is redirected before Load, so anything the scripts write from Main is
		// captured.
		Console.SetOut(output);
		Program.Load();
	}

	static Transform Find(string name) {
		return GameObject.Find(name).transform;
	}

	static float Distance(string name) {
		Vector3 way = Find(name).position - Find("cage").position;
		return MathF.Sqrt(way.x * way.x + way.y * way.y + way.z * way.z);
	}

	static void CageAll() {
		foreach (string person in "person person1 person2 person3 person4 person5 person6 person7".Split(' '))
			Program.Move("spray " + person + " 510");
		Program.Move("wait 40");
	}

	[Fact]
	public void Spray_grows_a_person_and_starts_the_spray_sound_but_nothing_else() {
		Start();
		// The cage and a missing name must neither grow nor start the spray sound.
		Program.Move("spray cage 5");
		Program.Move("spray nobody 5");
		Assert.Equal(1, Find("cage").localScale.x);
		Assert.DoesNotContain("sound: spray", output.ToString());

		Program.Move("spray person 3");
		Vector3 scale = Find("person").localScale;
		// The scales are compared within a tolerance, because float steps of 0.01 do not add up
		// exactly.
		Assert.Equal(new[] { 1.03f, 1.03f, 1.03f }, new[] { scale.x, scale.y, scale.z }, (a, b) => MathF.Abs(a - b) < 0.001f);
		Assert.Contains("sound: spray", output.ToString());
	}

	[Fact]
	public void Spray_stops_growing_a_person_past_6_1() {
		Start();
		// 600 sprays would reach 7.0 at 0.01 each, so a scale near 6.1 shows the growth has
		// stopped.
		Program.Move("spray person 600");
		Assert.InRange(Find("person").localScale.x, 6.09f, 6.11f);
	}

	[Fact]
	public void Pull_draws_a_grown_person_faster_each_frame_and_leaves_a_small_one() {
		Start();
		// Here 400 sprays take person1 only to 5.0, and it must stay at its starting distance of 5
		// + 1 = 6.
		Program.Move("spray person1 400");
		Program.Move("spray person 510");
		float before = Distance("person");
		Program.Move("wait 1");
		float middle = Distance("person");
		Program.Move("wait 1");
		// The second step closer must be larger than the first.
		Assert.True(Distance("person") - middle < middle - before && middle < before);
		Assert.Contains("sound: pullingsound", output.ToString());
		Assert.Equal(6, Distance("person1"), 3);

		for (int i = 2; i < 8; i++) {
			Program.Move("spray person" + i + " 510");
			Assert.Equal(i, entercage.whichPerson);
		}
	}

	[Fact]
	public void Cage_takes_a_person_once_with_its_voice_and_holds_its_rotation() {
		Start();
		Program.Move("spray person 510");
		Program.Move("wait 30");
		Assert.True(entercage.personarrivedcage);
		Assert.Same(Find("cage"), Find("person").parent);
		Assert.Contains("sound: parent1", output.ToString());

		Find("person").eulerAngles = new Vector3(0, 90, 0);
		Program.Move("wait 1");
		Assert.Equal(0, Find("person").eulerAngles.y);
		Assert.True(GameObject.Find("person").GetComponent<bigboy>().here);

		Program.Move("wait 60");
		// Calling the trigger directly gets past the host's once-only set, so the single voice
		// must come from the scripts themselves.
		GameObject.Find("cage").SendMessage("OnTriggerEnter", GameObject.Find("person").GetComponent<Collider>());
		Assert.Single(Regex.Matches(output.ToString(), "sound: parent1"));
	}

	[Fact]
	public void Voice_is_skipped_while_the_player_or_another_voice_sounds() {
		Start();
		// The player's clip lasts 60 frames, so it is still playing when the person arrives within
		// the 30 frames that follow.
		GameObject.Find("player").GetComponent<AudioSource>().Play();
		Program.Move("spray person 510");
		Program.Move("wait 30");
		Assert.True(entercage.personarrivedcage);
		Assert.DoesNotContain("sound: parent", output.ToString());

		// The earlier part found no voice in the shared writer, so counting exactly one afterwards
		// is valid.
		Start();
		Program.Move("spray person 510");
		Program.Move("spray person1 510");
		Program.Move("wait 30");
		Assert.True(entercage.personarrivedcage && entercage.person1arrivedcage);
		Assert.Single(Regex.Matches(output.ToString(), "sound: parent"));
	}

	[Fact]
	public void End_sound_waits_for_the_voices_and_the_button_comes_when_all_are_caged() {
		Start();
		Program.Move("spray person 510");
		Program.Move("wait 40");
		Assert.Null(GameObject.Find("endbutton(Clone)"));

		CageAll();
		Assert.NotNull(GameObject.Find("endbutton(Clone)"));
		Assert.DoesNotContain("sound: endsound", output.ToString());
		Program.Move("wait 60");
		Assert.Contains("sound: endsound", output.ToString());
		Assert.Single(GameObject.scene, thing => thing.name == "endbutton(Clone)");
	}

	[Fact]
	public void Click_on_the_end_button_loads_blackfile_but_not_before_the_end_or_off_screen() {
		Start();
		Program.Move("click 10 10");
		CageAll();
		// An x of 5000 lies beyond the 1024-wide screen.
		Program.Move("click 5000 10");
		Assert.Null(Application.loadedLevelName);
		Program.Move("click 10 10");
		Assert.Equal("blackfile", Application.loadedLevelName);
	}

	[Fact]
	public void Escape_quits_and_ends_the_game() {
		Start();
		// Main stops reading after the escape, before "wait 1", so the state is printed only once.
		Console.SetIn(new StringReader("key escape\nwait 1\n"));
		Program.Main();
		Assert.True(Application.quit);
		Assert.Single(Regex.Matches(output.ToString(), "end buttons"));
	}

	[Fact]
	public void Camera_keeps_facing_the_baptor() {
		Start();
		Program.Move("wait 1");
		// The camera at (0, 0, -10) sees the baptor 20 along x and 20 along z, and Atan2(20, 20)
		// is 45 degrees. From (-10, 0, -20) the offset is (-10, 0, -10), which gives -135 degrees.
		Assert.Equal(45, Find("camera").eulerAngles.y, 3);
		Find("baptor").position = new Vector3(-10, 0, -20);
		Program.Move("wait 1");
		Assert.Equal(-135, Find("camera").eulerAngles.y, 3);
	}
}
