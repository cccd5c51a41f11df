/*
 * Mirrors this camera's image left to right by negating the projection's x axis before culling,
 * and inverts triangle culling only while this camera renders.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(Camera))]
public class InvertCamera : MonoBehaviour
{
	public virtual  void  OnPreCull ()
	{
		GetComponent<Camera>().ResetWorldToCameraMatrix();
		GetComponent<Camera>().ResetProjectionMatrix();
		GetComponent<Camera>().projectionMatrix = GetComponent<Camera>().projectionMatrix * Matrix4x4.Scale(new Vector3(- 1, 1, 1));
	}
	
	public virtual  void  OnPreRender ()
	{
		GL.invertCulling = true;
	}
	
	public virtual  void  OnPostRender ()
	{
		GL.invertCulling = false;
	}
	
	public virtual  void  Main () {}
}
