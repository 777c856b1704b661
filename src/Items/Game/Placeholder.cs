/*
 * Strips every renderer and mesh filter from itself and its active children in Awake. An
 * editor-visible marker is left as transforms only at runtime.
 */
using UnityEngine;

namespace Zenvodor.XQuestARPG1.Items.Game
{
    public class Placeholder : MonoBehaviour
    {
        private void Awake()
        {
            Renderer[] renderers = GetComponentsInChildren<Renderer>();
            foreach (Renderer r in renderers) {
                Destroy(r);
            }
            MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
            foreach (MeshFilter m in filters) {
                Destroy(m);
            }
        }
    }
    
}
