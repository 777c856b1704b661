// Stands in for Cinema Director (namespace CinemaDirector): Cutscene, which ends after its duration on the frame loop, and its actor track groups.
using System;
using UnityEngine;

namespace CinemaDirector
{
    public enum CutsceneState { Inactive, Playing, Paused }
    public class CutsceneEventArgs : EventArgs { }
    public delegate void CutsceneHandler(object sender, CutsceneEventArgs e);

    public class Cutscene : MonoBehaviour
    {
        public float Duration = 30f;
        public float RunningTime { get; private set; }
        public CutsceneState State { get; private set; }
        public event CutsceneHandler CutsceneFinished;

        public void Play()
        {
            if (State == CutsceneState.Inactive) RunningTime = 0f;
            State = CutsceneState.Playing;
        }

        public void Pause() { if (State == CutsceneState.Playing) State = CutsceneState.Paused; }

        // Stopping a cutscene that still runs finishes it.
        public void Stop()
        {
            var running = State != CutsceneState.Inactive;
            State = CutsceneState.Inactive;
            RunningTime = 0f;
            if (running) CutsceneFinished?.Invoke(this, new CutsceneEventArgs());
        }

        private void Update()
        {
            if (State != CutsceneState.Playing) return;
            RunningTime += Time.deltaTime;
            if (RunningTime >= Duration) Stop();
        }
    }

    // A cutscene's track group that animates one actor of the scene.
    public class ActorTrackGroup : MonoBehaviour
    {
        public Transform Actor { get; set; }
    }
}
