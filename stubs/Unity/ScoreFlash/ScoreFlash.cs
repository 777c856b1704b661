// Stands in for the ScoreFlash package (ScoreFlash, ScoreFlashFollow3D): score popups go to the log and the last ones are kept.
using System.Collections.Generic;
using UnityEngine;

public class ScoreFlash : MonoBehaviour
{
    public const int MaxMessages = 20;
    public readonly List<string> Messages = new List<string>();

    public void PushLocal(object message) { Add(message.ToString()); }
    public void PushLocal(object message, Color color) { Add(message.ToString()); }
    public void PushWorld(ScoreFlashFollow3D follow, object message, Color color) { Add(message + " @" + follow.WorldPosition); }

    private void Add(string text)
    {
        Debug.Log("ScoreFlash " + name + ": " + text);
        Messages.Add(text);
        if (Messages.Count > MaxMessages) Messages.RemoveAt(0);
    }
}

// Anchors popups to a 3D object (above its renderer, if one is set).
public class ScoreFlashFollow3D : MonoBehaviour
{
    public Vector3 worldPositionOffset;
    public Renderer targetRenderer;
    public Vector3 WorldPosition => (targetRenderer != null ? targetRenderer.transform.position : transform.position) + worldPositionOffset;
}
