using UnityEngine;

/// <summary>
/// Held by CanvasDrumsScene.recorder; nothing in this code calls it.
/// </summary>
public class SongRecorder : MonoBehaviour {
}
