// The example host: it does the engine's part, building the scenes and running their frames.
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using static UnityEngine.GameObject;
using static UnityEngine.MonoBehaviour;

public static class Program
{
	static int level = 1;
	static int started;

	/// <summary>
	/// Creates the object with the given component types and, when a parent is given, hangs its
	/// transform under it; a null parent leaves the object at the root, so its path is "/" plus its
	/// name.
	/// </summary>
	static GameObject Make(string name, GameObject parent, params Type[] types) => new(name, types) { transform = { parent = parent?.transform } };

	/// <summary>
	/// Emptying the scene list and the pending coroutines drops the old scene entirely, and
	/// resetting started makes Step send Start to every object of the new one.
	/// </summary>
	public static void Load(string name)
	{
		scene.Clear();
		waiting.Clear();
		SceneManager.requested = null;
		started = 0;
		Console.WriteLine("Scene " + name);
		if (name == "Title") {
			Make("Menu", null, typeof(selection));
			return;
		}
		var player = Make("Player", null);
		Make("Camera", player);
		Make("Body", player, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(playerJump)).transform.localPosition = new(-12, 0, 0);
		Make("sfx_dames", null, typeof(AudioSource));
		var ui = Make("UI", null);
		Make("Text", Make("CurrentLevel", ui), typeof(Text));
		Make("Score", ui, typeof(Text), typeof(scores));
		Make("Background", null, typeof(rotate));
		// The wall is removed from the scene so it gets no messages and no collision checks;
		// copies made from it join the scene and keep its tag.
		var prefab = Make("Wall", null, typeof(Renderer), typeof(wall));
		scene.Remove(prefab);
		prefab.tag = "Wall";
		var generator = Make("Map", null, typeof(generateLevel)).GetComponent<generateLevel>();
		generator.MapParent = generator.transform;
		generator.prefab = prefab.transform;
		levels.ChangeLevel(level);
	}

	/// <summary>
	/// Each frame runs in this order: Start for objects not yet started, FixedUpdate, gravity and
	/// wall hits, Update, expired waits, clock advance, then any requested scene load.
	/// </summary>
	public static void Step(string key = null)
	{
		Input.key = key;
		// The count is read again on each pass, so objects created during a Start also get their
		// Start in the same frame.
		for (; started < scene.Count; started++)
			scene[started].SendMessage("Start");
		scene.ForEach(g => g.SendMessage("FixedUpdate"));
		if (Find("/Player/Body")?.GetComponent<Rigidbody2D>() is { } body) {
			// Gravity takes 9.81 × 0.02 = 0.1962 off the vertical speed each frame.
			body.velocity = new(body.velocity.x, body.velocity.y - 9.81f * Time.deltaTime);
			body.transform.Translate((Vector3)body.velocity * Time.deltaTime);
			// A wall is solid 1 wide, from 40 to 60 above its position.
			foreach (var wall in scene.FindAll(g => g.tag == "Wall")) {
				// This is the body's position relative to the wall.
				var at = body.transform.position + wall.transform.position * -1;
				if (Mathf.Abs(at.x) < 0.5f && at.y > 40 && at.y < 60)
					body.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(wall));
			}
		}
		scene.ForEach(g => g.SendMessage("Update"));
		// FindAll returns a new list, so finished routines can be removed while looping; every
		// yielded value is taken to be a WaitForSeconds.
		foreach (var routine in waiting.FindAll(r => ((WaitForSeconds)r.Current).until <= Time.time))
			if (!routine.MoveNext())
				waiting.Remove(routine);
		Time.time += Time.deltaTime;
		// Loading waits until the frame has finished, so no object sees the scene cleared in the
		// middle of a frame.
		if (SceneManager.requested != null)
			Load(SceneManager.requested);
	}

	public static void Main(string[] args)
	{
		if (args.Length > 0)
			level = int.Parse(args[0]);
		Load("Title");
		for (int frame = 1; ; frame++) {
			// Reads at most one key per frame without echoing it; '\0' means none.
			var typed = Console.KeyAvailable ? Console.ReadKey(true).KeyChar : '\0';
			if (char.IsDigit(typed))
				Find("/Menu")?.SendMessage("selectionClick", typed - '0');
			// Space counts as the space key and Enter as a left mouse click.
			Step(typed == ' ' ? "space" : typed == '\r' ? "mouse 0" : null);
			// At 20 ms per frame, a status line is printed about once a second.
			if (Find("/UI/Score") is { } score && frame % 50 == 0)
				Console.WriteLine($"{Find("/UI/CurrentLevel/Text").GetComponent<Text>().text}, {score.GetComponent<Text>().text.Replace('\n', ' ')}, height {Find("/Player/Body").transform.localPosition.y:0.0}");
			System.Threading.Thread.Sleep(20);
		}
	}
}
