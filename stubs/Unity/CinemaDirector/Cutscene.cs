// Stands in for Cinema Director (namespace CinemaDirector): Cutscene, which runs for its duration on the frame loop, and its actor track groups.
using UnityEngine;

namespace CinemaDirector
{
    // The timeline (shots, actor tracks, events) is scene data and is missing; only the running time is kept.
    public class Cutscene : MonoBehaviour
    {
        public float Duration = 30f;
        private float runningTime;
        private bool playing;

        public void Play() { playing = true; }

        public void Stop()
        {
            playing = false;
            runningTime = 0f;
        }

        private void Update()
        {
            if (!playing) return;
            runningTime += Time.deltaTime;
            if (runningTime >= Duration) Stop();
        }
    }

    // A cutscene's track group that animates one actor of the scene.
    public class ActorTrackGroup : MonoBehaviour
    {
        public Transform Actor { get; set; }
    }
}
