using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static, so every test stays in this one class.
public class ScriptTests
{
	[Fact]
	public void InvertCameraMirrorsEachFrameAndInvertsCullingOnlyWhileRendering ()
	{
		Screen.width = 800;
		Screen.height = 480;
		GameObject cameraObject = new GameObject();
		Camera camera = cameraObject.AddComponent<Camera>();
		InvertCamera invert = cameraObject.AddComponent<InvertCamera>();
		camera.ResetProjectionMatrix();
		Matrix4x4 plain = camera.projectionMatrix;
		// Two frames show the mirror is rebuilt each frame rather than flipped again, since a
		// second flip would restore the plain sign.
		for (int frame = 0; frame < 2; frame++) {
			invert.OnPreCull();
			for (int i = 0; i < 16; i++)
				Assert.Equal(i == 0 ? -plain[0, 0] : plain[i / 4, i % 4], camera.projectionMatrix[i / 4, i % 4]);
			invert.OnPreRender();
			Assert.True(GL.invertCulling);
			invert.OnPostRender();
			Assert.False(GL.invertCulling);
		}
	}

	static SmoothFollowOld Follow (RuntimePlatform platform, int width = 800, int height = 480)
	{
		Screen.width = width;
		Screen.height = height;
		Time.deltaTime = 1 / 60f;
		Application.platform = platform;
		SmoothFollowOld follow = new GameObject().AddComponent<SmoothFollowOld>();
		follow.Start();
		follow.SetTarget(new GameObject().transform);
		return follow;
	}

	// One frame with pointers at x, y pairs, the first also the left mouse button; with none, nothing is held.
	static void Frame (SmoothFollowOld follow, TouchPhase phase, params float[] xy)
	{
		Input.touches = xy.Chunk(2).Select(p => new Touch { position = new Vector2(p[0], p[1]), phase = phase }).ToArray();
		// With no pointers the default Touch puts the mouse at 0, 0.
		Input.mousePosition = Input.touches.FirstOrDefault().position;
		Input.buttonsDown[0] = phase == TouchPhase.Began;
		Input.buttonsHeld[0] = phase != TouchPhase.Ended;
		// Only a frame with a pointer reports a release, so Drag's idle Ended frames hold and
		// release nothing.
		Input.buttonsUp[0] = xy.Length > 0 && phase == TouchPhase.Ended;
		follow.Update();
		follow.LateUpdate();
	}

	// A press at the first x, y and a move to the second, if given, then frames with nothing held.
	static Transform Drag (SmoothFollowOld follow, params float[] drag)
	{
		if (drag.Length > 0) {
			Frame(follow, TouchPhase.Began, drag[0], drag[1]);
			Frame(follow, TouchPhase.Moved, drag[2], drag[3]);
		}
		// 300 frames of 1/60 s give five seconds of simulated time for the damping to settle.
		for (int i = 0; i < 300; i++)
			Frame(follow, TouchPhase.Ended);
		return follow.transform;
	}

	[Fact]
	public void FollowsDistanceBehindTheTargetLookingAtItAndHoldsStillWhilePaused ()
	{
		SmoothFollowOld follow = Follow(RuntimePlatform.WindowsEditor);
		Transform target = new GameObject().transform;
		target.position = new Vector3(10, 2, 5);
		follow.SetTarget(target);
		Transform camera = Drag(follow);
		// The camera settles 15 above and 15 behind the target, so looking down a 15 drop over 15
		// ahead gives pitch 45 and yaw 0.
		Assert.Equal(new double[] { 10, 17, -10, 0, 45 }, new[] { camera.position.x, camera.position.y, camera.position.z, camera.eulerAngles.y, camera.eulerAngles.x }.Select(v => Math.Round(v, 2)));
		follow.isPaused = true;
		target.position = new Vector3(0, 0, 0);
		Assert.Equal(-10, Drag(follow, 400, 240, 440, 240).position.z, 2);
	}

	[Fact]
	public void MouseDragTurnsByHalfThePixelsMovedAndMovesTheHeightWithinItsBounds ()
	{
		SmoothFollowOld follow = Follow(RuntimePlatform.OSXEditor);
		Drag(follow, 400, 240, 407, 240);
		Transform camera = Drag(follow, 400, 240, 401, 240);
		Assert.Equal(new double[] { 3, 4.5 }, new[] { camera.eulerAngles.y, camera.position.y }.Select(v => Math.Round(v, 2)));
		Assert.Equal(-1, Drag(follow, 400, 201, 400, 330).position.y, 2);
		Frame(follow, TouchPhase.Ended, 400, 240);
		Assert.Equal(new float[] { 2, 2 }, new[] { follow.rotationDamping, follow.heightDamping });
	}

	[Fact]
	public void DragsInTheReservedAreasScaledToTheScreenOrUnderCraneControlTurnNothing ()
	{
		SmoothFollowOld follow = Follow(RuntimePlatform.WindowsEditor, 1600, 960);
		Drag(follow, 800, 900, 840, 900);
		Drag(follow, 800, 100, 840, 100);
		Drag(follow, 1300, 480, 1340, 480);
		follow.inCraneControl = true;
		// A yaw still at 0 here means none of the four drags since Follow turned the camera.
		Assert.Equal(0, Drag(follow, 800, 480, 840, 480).eulerAngles.y, 2);
		follow.inCraneControl = false;
		// The 20-pixel move turns 10 degrees, half the pixels.
		Assert.Equal(10, Drag(follow, 1500, 480, 1520, 480).eulerAngles.y, 2);
	}

	[Fact]
	public void OneFingerTurnsOnADeviceAndTwoDoNotAndTheHeightStaysWithinZeroToFourAndAHalf ()
	{
		SmoothFollowOld follow = Follow(RuntimePlatform.Android);
		Drag(follow, 650, 240, 690, 240);
		Frame(follow, TouchPhase.Began, 400, 240, 500, 240);
		Frame(follow, TouchPhase.Moved, 440, 240, 540, 240);
		Transform camera = Drag(follow, 400, 330, 410, 201);
		// The expected 5 degrees is half of only the last drag's 10 pixels, so the drag at x 650
		// and the two-finger move turned nothing.
		Assert.Equal(new double[] { 5, 4.5 }, new[] { camera.eulerAngles.y, camera.position.y }.Select(v => Math.Round(v, 2)));
		Assert.Equal(0, Drag(follow, 400, 330, 400, 201).position.y, 2);
		Frame(follow, TouchPhase.Ended, 400, 240);
		Assert.Equal(2, follow.heightDamping);
	}
}
