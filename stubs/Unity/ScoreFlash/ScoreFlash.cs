// Stands in for the ScoreFlash package (ScoreFlash, ScoreFlashFollow3D): score popups go to the log.
using UnityEngine;

public class ScoreFlash : MonoBehaviour
{
    public void PushLocal(object message) { Add(message.ToString()); }
    public void PushLocal(object message, Color color) { Add(message.ToString()); }
    public void PushWorld(ScoreFlashFollow3D follow, object message, Color color) { Add(message + " @" + follow.WorldPosition); }

    private void Add(string text)
    {
        Debug.Log("ScoreFlash " + name + ": " + text);
    }
}

// Anchors popups to a 3D object (above its renderer, if one is set).
public class ScoreFlashFollow3D : MonoBehaviour
{
    public Vector3 worldPositionOffset;
    public Renderer targetRenderer;
    public Vector3 WorldPosition => (targetRenderer != null ? targetRenderer.transform.position : transform.position) + worldPositionOffset;
}
