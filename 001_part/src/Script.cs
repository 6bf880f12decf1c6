/*
 * Two Unity components spin their object about its vertical axis at 90 degrees per second;
 * BlockTest caches the transform once in Start instead of reading it every frame.
 */
using System;

[global::System.Serializable]
public class BlockRotate : global::UnityEngine.MonoBehaviour {
	public virtual void Update() {
		transform.Rotate(0, 90*global::UnityEngine.Time.deltaTime, 0);
	}
	public virtual void Main() {
	}
}

[global::System.Serializable]
public partial class BlockTest : global::UnityEngine.MonoBehaviour {
	private global::UnityEngine.Transform tr;
	public virtual void Start() {
		tr = transform;
	}
	public virtual void Update() {
		// Scaling by deltaTime keeps the speed independent of frame rate: at 0.02 seconds per
		// frame, each call turns 1.8 degrees.
		tr.Rotate(0, 90*global::UnityEngine.Time.deltaTime, 0);
	}
	public virtual void Main() {
	}
}
