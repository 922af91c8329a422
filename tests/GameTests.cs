/*
 * Tests drive the host directly, loading scenes and stepping frames through Program, and read
 * results from the static game fields and from objects found by their scene paths. Every test
 * except the first enters play through Play, which starts from the title menu.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static UnityEngine.GameObject;

public class GameTests
{
	static void Steps(int frames, string key = null) { while (frames-- > 0) Program.Step(key); }

	/// <summary>
	/// The steps after the click let a requested scene load at the end of one frame and receive
	/// Start on the next.
	/// </summary>
	static GameObject Play()
	{
		Program.Load("Title");
		Find("/Menu").SendMessage("selectionClick", 1);
		Steps(2);
		return Find("/Player/Body");
	}

	[Fact]
	public void TitleOneResetsAndPlays()
	{
		Program.Load("Title");
		Find("/Menu").SendMessage("selectionClick", 2);
		Steps(1);
		// Choosing 2 leaves the title scene in place.
		Assert.NotNull(Find("/Menu"));
		(playerJump.isAlive, playerJump.gameOverCutscene, scores.score) = (false, true, 7);
		Assert.NotNull(Play());
		Assert.Equal((true, false, 0), (playerJump.isAlive, playerJump.gameOverCutscene, scores.score));
	}

	[Fact]
	public void LevelOneHasTwentyWallPairs()
	{
		Play();
		// The wall copies are the children of Map, in the order they were created.
		var at = scene.FindAll(g => g.transform.parent == Find("/Map").transform).ConvertAll(g => g.transform.position);
		Assert.Equal((40, 114f), (at.Count, generateLevel.lastWall));
		for (int i = 0; i < 40; i += 2) {
			// Walls come in pairs at x = 3·i. With gap = first y + 37, the second wall sits at gap
			// − 61, and each gap differs from the previous one by at least 1 unless it is at most
			// 1 or at least 3.
			float gap = at[i].y + 37, before = i > 0 ? at[i - 2].y + 37 : 0;
			Assert.True(at[i].x == i * 3 && at[i + 1].x == i * 3 && Mathf.Abs(gap - at[i + 1].y - 61) < 1e-4
				&& (Mathf.Abs(gap - before) >= 1 || gap <= 1 || gap >= 3));
		}
	}

	[Fact]
	public void LevelSetsHudAndRunSpeed()
	{
		var body = Play().transform;
		levels.ChangeLevel(7);
		Assert.Equal("Level 7", Find("/UI/CurrentLevel/Text").GetComponent<Text>().text);
		Steps(1);
		// Body starts at local x −12 under Player, so −11.52 means Player moved 0.48 in one 0.02 s
		// frame at level 7; the camera, at local 0, shows the same 0.48.
		Assert.Equal(-11.52f, body.position.x, 4);
		Assert.Equal(0.48f, Find("/Player/Camera").transform.position.x, 4);
	}

	[Fact]
	public void SpaceAndClickJumpWhileAlive()
	{
		var body = Play().GetComponent<Rigidbody2D>();
		Steps(1, "space");
		Steps(1, "mouse 0");
		Assert.Equal(11, body.velocity.y);
		playerJump.isAlive = false;
		Steps(1, "space");
		// The two live jumps make two sounds; the jump after death makes none.
		Assert.Equal(2, Find("/sfx_dames").GetComponent<AudioSource>().plays);
	}

	[Fact]
	public void WallOrLeavingScreenKills()
	{
		foreach (var at in new Vector3[] { new(-12, 14.5f, 0), new(-12, -8.5f, 0), new(0, 10, 0) }) {
			var body = Play().transform;
			body.localPosition = at;
			Steps(99);
			// After 99 frames (1.98 s) the body is grey, has moved only 0.08 in x, and one
			// coroutine is waiting; three more frames bring back the menu.
			Assert.Equal((new Color(0.4f, 0.4f, 0.4f, 1), at.x + 0.08f, 1), (body.GetComponent<SpriteRenderer>().color, body.position.x, MonoBehaviour.waiting.Count));
			Steps(3);
			Assert.NotNull(Find("/Menu"));
		}
	}

	[Fact]
	public void ScoreCountsWhileAlive()
	{
		Play();
		Steps(5);
		playerJump.isAlive = false;
		Steps(2);
		Assert.Equal("Score\n3", Find("/UI/Score").GetComponent<Text>().text);
	}

	[Fact]
	public void WallHueAndBackgroundTurn()
	{
		Play();
		Steps(48);
		// Setting the clock directly jumps the hue; (0.5, 0, 1) is the HSBColor result for hue
		// 0.75 at full saturation and brightness.
		Time.time = 6.25f;
		Steps(1);
		Assert.Equal(new Color(0.5f, 0, 1, 1), scene[^1].GetComponent<Renderer>().material.color);
		Assert.Equal(-6, Find("/Background").transform.eulerAngles.z, 3);
	}
}
