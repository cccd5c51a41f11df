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
}
