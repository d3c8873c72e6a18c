/*
 * Plays level 1 through Player commands and raw engine input. It checks the three bomb spawners,
 * dragging and flinging, blasts, breakable boxes and barrels, and the moving mechanisms. Objects
 * are reached by name, so spawned ones carry the "(Clone)" suffix. The score and the spawners'
 * counts are read from the drawn labels in order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	static PauseGame Pause { get { return Find("Pause").GetComponent<PauseGame>(); } }

	/// <summary>
	/// Throws rather than returning zero when no active object has that name, because Find then
	/// gives null.
	/// </summary>
	static Vector3 Velocity(string name)
	{
		return Find(name).GetComponent<Rigidbody>().velocity;
	}

	// Contacts that start in the same frame.
	static void Touch(string a, params string[] others)
	{
		foreach(string b in others)
			Engine.Touch(Find(a), Find(b), 1);
		Engine.Frame();
	}

	[Fact]
	public void SpawnerPlacesFourBombsAndThenReportsOut()
	{
		StartLevel();
		Near(new Vector3(-48, -12, 0), Find("Dyny(Clone)").transform.position);
		// The first label is the score; the Dyny spawner's count is the second, which falls to 3
		// after one bomb is spent.
		Assert.Equal(new[] { "0", "4", "4", "4" }, Drawn("label"));
		Do("drag Dyny(Clone) 0 0", "hit Dyny(Clone) Border");
		Assert.Equal(new[] { "0", "3", "4", "4" }, Drawn("label"));
		for(int i = 0; i < 3; i++)
			Do("drag Dyny(Clone) 0 0", "hit Dyny(Clone) Border");
		Assert.Null(Find("Dyny(Clone)"));
		Assert.False(Pause.dynyLeft);
		// With all four spent, the Dyny spawner's label is gone, leaving the score and the two
		// other counts.
		Assert.Equal(new[] { "0", "4", "4" }, Drawn("label"));
	}

	[Fact]
	public void DraggedBombFollowsThePointerAndIsFlungOnce()
	{
		StartLevel();
		GameObject dyny = Find("Dyny(Clone)");
		Do("drag Dyny(Clone) 0 0");
		Assert.Equal(0, dyny.transform.position.x, 0.01);
		Assert.Equal(0, dyny.transform.position.y, 0.01);
		// The last step, (4.8, 1.2) in a frame, times dragBoost 20, as a force for one frame.
		Assert.Equal(96, Velocity("Dyny(Clone)").x, 0.1);
		Assert.Equal(24, Velocity("Dyny(Clone)").y, 0.1);
		// A bomb that was already flung no longer follows a new drag.
		Do("drag Dyny(Clone) 10 10");
		Assert.Equal(0, dyny.transform.position.x, 0.01);
		// While paused, a drag leaves the Bomb at -16.
		Do("press pauseButton", "wait 0.1", "drag Bomb(Clone) 0 0");
		Assert.Equal(-16, Find("Bomb(Clone)").transform.position.x);
	}

	[Fact]
	public void DropZoneOrDraggingTooLowEndsTheDragWithTheFling()
	{
		StartLevel();
		Camera camera = Camera.main;
		// Grabbed off its centre, the bomb keeps that offset from the pointer.
		Engine.MouseDown(camera.WorldToScreenPoint(new Vector3(-47, -11, 0)));
		Engine.Frame();
		Engine.MouseMove(camera.WorldToScreenPoint(new Vector3(-44, -8, 0)));
		Engine.Frame();
		Engine.MouseMove(camera.WorldToScreenPoint(new Vector3(-40, -5, 0)));
		Engine.Frame();
		// Grabbed at (-47, -11), one unit right and up of the bomb at (-48, -12), so at the
		// pointer's (-40, -5) the bomb sits at (-41, -6).
		Near(new Vector3(-41, -6, 0), Find("Dyny(Clone)").transform.position);
		Touch("Dyny(Clone)", "DropZone");
		// The last pointer step, from (-44, -8) to (-40, -5), is (4, 3); times 20 it gives (80,
		// 60).
		Near(new Vector3(80, 60, 0), Velocity("Dyny(Clone)"));
		Engine.MouseMove(camera.WorldToScreenPoint(new Vector3(0, 0, 0)));
		Engine.Frame();
		Assert.Equal(-41, Find("Dyny(Clone)").transform.position.x, 0.01);
		Engine.MouseUp();
		Engine.Frame();
		Engine.MouseDown(camera.WorldToScreenPoint(new Vector3(-32, -12, 0)));
		Engine.Frame();
		foreach(float y in new[] { -11f, -10f, -20f })
		{
			Engine.MouseMove(camera.WorldToScreenPoint(new Vector3(-32, y, 0)));
			Engine.Frame();
		}
		// The pointer goes to -11 and -10, then drops to -20, which ends the drag. The bomb stays
		// at -10, and the last followed step of (0, 1) times 20 gives the velocity (0, 20).
		Near(new Vector3(-32, -10, 0), Find("CEEMAN(Clone)").transform.position);
		Near(new Vector3(0, 20, 0), Velocity("CEEMAN(Clone)"));
	}

	[Fact]
	public void BlastPushesAndHurtsWhatIsInRange()
	{
		StartLevel();
		Do("drag Dyny(Clone) 15 -6", "hit Dyny(Clone) ExBox");
		// The blast at (15, -6) hurts ExBox and the icicle and pushes Box to the left. Raft is not
		// moved, and a fresh Dyny waits at the spawner.
		Assert.Equal(1, Find("ExBox").GetComponent<ExplodingBoxScript>().health);
		Assert.Equal(2, Find("Icicle").GetComponent<jaapuikkoScript>().health);
		Assert.True(Velocity("Box").x < 0);
		Assert.Equal(Vector3.zero, Velocity("Raft"));
		Near(new Vector3(15, -6, 0), Find("Explosion(Clone)").transform.position);
		Near(new Vector3(-48, -12, 0), Find("Dyny(Clone)").transform.position);
		Do("wait 1");
		Assert.Null(Find("Explosion(Clone)"));
		Do("drag Bomb(Clone) 33 4", "hit Bomb(Clone) Box");
		Assert.Equal(-90, Find("Wheel").GetComponent<RotatingWheel>().rotationSpeed);
		Assert.Equal(Vector3.zero, Velocity("Barrel2"));
		Do("drag CEEMAN(Clone) 0 0", "hit CEEMAN(Clone) Box");
		// The CEEMAN's hit fires the fuse's "bum" trigger. Until it goes off, it lives beside the
		// new one from the spawner, and 2.1 s later only one is left.
		Assert.Equal(new[] { "bum" }, Find("Fuse").GetComponent<Animator>().triggers);
		Assert.Equal(2, Engine.Active().Count(o => o.name == "CEEMAN(Clone)"));
		Do("wait 2.1");
		Assert.Single(Engine.Active(), o => o.name == "CEEMAN(Clone)");
		Do("hit DynyBox Rock");
		Assert.Null(Find("DynyBox"));
		// ExBox's health falls from 1 to -3 once the rock breaks DynyBox.
		Assert.Equal(-3, Find("ExBox").GetComponent<ExplodingBoxScript>().health);
	}

	[Fact]
	public void BasicBombBranches()
	{
		StartLevel();
		Do("drag Dyny(Clone) 0 0", "hit Dyny(Clone) Trampoline", "drag Bomb(Clone) 0 0", "hit Bomb(Clone) Border");
		Assert.NotNull(Find("Dyny(Clone)"));
		Assert.Null(Find("Explosion(Clone)"));
		Assert.Equal(3, Find("SpawnBomb").GetComponent<newBomb>().amount);
		Touch("Dyny(Clone)", "Box", "SolidBox");
		// Two contacts in one frame make a single explosion and spend a single Dyny.
		Assert.Single(Engine.Active(), o => o.name == "Explosion(Clone)");
		Assert.Equal(3, Find("SpawnDyny").GetComponent<newBomb>().amount);
	}

	[Fact]
	public void TimeBombFuseStartsOnceRunsItsTimeAndSpawnsOnce()
	{
		StartLevel();
		Do("drag CEEMAN(Clone) 0 0", "hit CEEMAN(Clone) Box", "wait 1", "hit CEEMAN(Clone) Box", "wait 0.9");
		Assert.Equal(3, Find("SpawnCM").GetComponent<newBomb>().amount);
		// At 1.9 s after the first hit the bomb still sits at (0, 0). At 2.1 s Find gives a CEEMAN
		// at the spawner and an explosion exists, so the fuse counts from the first hit, not the
		// second.
		Near(new Vector3(0, 0, 0), Find("CEEMAN(Clone)").transform.position);
		Do("wait 0.2");
		Near(new Vector3(-32, -12, 0), Find("CEEMAN(Clone)").transform.position);
		Assert.NotNull(Find("Explosion(Clone)"));
		Do("drag CEEMAN(Clone) 0 0", "hit CEEMAN(Clone) SolidBox", "hit CEEMAN(Clone) Border");
		// A CEEMAN that hits SolidBox and then Border is spent without spawning twice: the count
		// drops to 2 and one clone remains.
		Assert.Equal(2, Find("SpawnCM").GetComponent<newBomb>().amount);
		Assert.Single(Engine.Active(), o => o.name == "CEEMAN(Clone)");
	}

	[Fact]
	public void BoxesBreakAndScore()
	{
		StartLevel();
		Do("hit Box Rock");
		Assert.NotNull(Find("Box"));
		Do("hit Box Rock");
		Assert.Null(Find("Box"));
		// The second rock hit breaks Box, leaves a Puff at (10, -10) and scores 100. SolidBox
		// survives six hits.
		Near(new Vector3(10, -10, 0), Find("Puff(Clone)").transform.position);
		Assert.Equal("100", Drawn("label")[0]);
		Do("hit SolidBox Rock", "hit SolidBox Rock", "hit SolidBox Rock", "hit SolidBox Rock", "hit SolidBox Rock", "hit SolidBox Rock");
		Assert.NotNull(Find("SolidBox"));
		Do("hit Rock Border");
		Assert.Null(Find("Rock"));
	}

	[Fact]
	public void ExBoxCutsItsJointsAndScoresOnce()
	{
		StartLevel();
		Do("hit DynyBox Raft", "drag Dyny(Clone) 15 -6", "hit Dyny(Clone) ExBox", "wait 0.1");
		// Checks ExBox itself and its children, so no joint may be left on either.
		Assert.Empty(Find("ExBox").GetComponentsInChildren<FixedJoint>());
		Assert.Equal("100", Drawn("label")[0]);
	}

	[Fact]
	public void BarrelsScoreTheirValueAndReachGold()
	{
		StartLevel();
		Do("hit Barrel1 Rock", "hit Barrel2 Rock");
		Assert.Null(Find("Barrel1"));
		Assert.Equal("500", Drawn("label")[0]);
		Do("wait 3");
		// Two barrels give 500 and no countdown even after 3 s; the third starts "Game ends in".
		Assert.DoesNotContain(Drawn("label"), l => l.StartsWith("Game ends in"));
		Do("hit Barrel3 Rock", "wait 2.5");
		Assert.Contains("Game ends in: 2", Drawn("label"));
	}

	[Fact]
	public void BarrelTouchedTwiceAtOnceCountsOnce()
	{
		StartLevel();
		Touch("Barrel1", "Rock", "Box");
		Do("hit Barrel2 Rock", "wait 3");
		// Had Barrel1 counted twice, three counts would give 750 and start the countdown, as three
		// barrels do.
		Assert.Equal("500", Drawn("label")[0]);
		Assert.DoesNotContain(Drawn("label"), l => l.StartsWith("Game ends in"));
	}

	[Fact]
	public void MechanismsMoveWhatTheyTouch()
	{
		StartLevel();
		Do("hit Rock Spring");
		// The spring's push depends on what lands on it: (0, 50) for the rock and (0, 30) for the
		// box.
		Assert.Equal(new Vector3(0, 50, 0), Velocity("Rock"));
		Do("hit Box Spring");
		Assert.Equal(new Vector3(0, 30, 0), Velocity("Box"));
		Do("hit Rock Portal", "hit Part1 Portal");
		// Part1 going through the portal brings ExBox to (45, 25) as well.
		Near(new Vector3(45, 25, 0), Find("Rock").transform.position);
		Near(new Vector3(45, 25, 0), Find("ExBox").transform.position);
		Do("hit Rock Conveyor 1");
		// 45 + 59 × 5 / 60 is about 49.92.
		Assert.Equal(45 + 59 * 5 / 60f, Find("Rock").transform.position.x, 0.01);
		Do("drag Bomb(Clone) 0 0", "hit Bomb(Clone) Wheel");
		Assert.Equal(-90, Find("Wheel").GetComponent<RotatingWheel>().rotationSpeed);
		Assert.NotEqual(0, Find("Gear").transform.eulerAngles.z);
		// The second press on the button frees the hatch's joint. The third icicle hit turns on
		// its gravity, and the fourth breaks it.
		Do("hit Button Rock", "hit Button Rock");
		Assert.Null(Find("Hatch").GetComponent<FixedJoint>());
		Do("hit Icicle Rock", "hit Icicle Rock", "hit Icicle Rock");
		Assert.True(Find("Icicle").GetComponent<Rigidbody>().useGravity);
		Do("hit Icicle Rock");
		Assert.Null(Find("Icicle"));
	}

	[Fact]
	public void BeltReleasesPiecesFromItsEnd()
	{
		StartLevel();
		Do("wait 1");
		GameObject piece = Find("Piece(Clone)");
		float x = piece.transform.position.x;
		// After 1 s a piece is near x -30 at y 28.5, and a second later it is 4 further right.
		Assert.Equal(-30, x, 0.5);
		Assert.Equal(28.5, piece.transform.position.y, 0.01);
		Do("wait 1");
		Assert.Equal(x + 4, piece.transform.position.x, 0.01);
	}
}
