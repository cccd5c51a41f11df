// Does the engine's part for the two scripts, one frame a line of standard input: see README.md.
using System;
using System.Linq;
using UnityEngine;

Screen.width = 800;
Screen.height = 480;
Time.deltaTime = 1 / 60f;
// A first argument must name a RuntimePlatform member, such as Android, or Enum.Parse throws;
// without one the run acts as the Windows editor.
Application.platform = args.Length > 0 ? Enum.Parse<RuntimePlatform>(args[0]) : RuntimePlatform.WindowsEditor;

GameObject cameraObject = new GameObject();
Camera camera = cameraObject.AddComponent<Camera>();
InvertCamera invert = cameraObject.AddComponent<InvertCamera>();
SmoothFollowOld follow = cameraObject.AddComponent<SmoothFollowOld>();
follow.Start();
// Start runs before any target is set; this placeholder at the origin stays until a target line
// replaces it.
follow.SetTarget(new GameObject().transform);

string line;
while ((line = Console.ReadLine()) != null) {
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	Touch[] pointers = new Touch[0];
	if (line == "pause")
		follow.isPaused = !follow.isPaused;
	else if (words.Length == 4 && words[0] == "target") {
		GameObject target = new GameObject();
		target.transform.position = new Vector3(float.Parse(words[1]), float.Parse(words[2]), float.Parse(words[3]));
		follow.SetTarget(target.transform);
	}
	else
		pointers = words.Chunk(3).Select(p => new Touch { position = new Vector2(float.Parse(p[0]), float.Parse(p[1])), phase = Enum.Parse<TouchPhase>(p[2]) }).ToArray();
	Input.touches = pointers;
	if (pointers.Length > 0)
		Input.mousePosition = pointers[0].position;
	// The first pointer doubles as mouse button 0: Began presses and holds, Moved holds, Ended
	// releases.
	TouchPhase? button = pointers.Length > 0 ? pointers[0].phase : null;
	Input.buttonsDown[0] = button == TouchPhase.Began;
	Input.buttonsHeld[0] = button == TouchPhase.Began || button == TouchPhase.Moved;
	Input.buttonsUp[0] = button == TouchPhase.Ended;

	follow.Update();
	follow.LateUpdate();
	invert.OnPreCull();
	invert.OnPreRender();
	// Read between the two render callbacks, where the culling flag is set.
	bool whileRendering = GL.invertCulling;
	invert.OnPostRender();
	Transform t = cameraObject.transform;
	Console.WriteLine($"position {t.position.x:F2} {t.position.y:F2} {t.position.z:F2} yaw {t.eulerAngles.y:F2} pitch {t.eulerAngles.x:F2} mirror {camera.projectionMatrix[0, 0]:F2} culling inverted {whileRendering} after {GL.invertCulling}");
}
