// Stand-ins for Unity services that are not rebuilt: analytics events and the timeline director
// only record what they are asked.
using System;
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
    public class AnalyticsTracker : MonoBehaviour
    {
        /// <summary>Names of the trackers whose event was sent, in order.</summary>
        public static readonly List<string> Sent = new List<string>();

        public string eventName;

        public void TriggerEvent()
        {
            Sent.Add(eventName);
            Engine.Log("Analytics event: " + eventName);
        }
    }
}

namespace UnityEngine.Playables
{
    public enum PlayState { Paused, Playing }

    public class PlayableDirector : Behaviour, IActivationHook
    {
        public bool playOnAwake = true;
        public double duration;
        public PlayState state { get; private set; }
        public event Action<PlayableDirector> stopped;

        public void Play() { state = PlayState.Playing; }

        public void Stop()
        {
            if (state != PlayState.Playing)
                return;
            state = PlayState.Paused;
            stopped?.Invoke(this);
        }

        void IActivationHook.OnActivated()
        {
            if (playOnAwake && state != PlayState.Playing)
                Play();
        }
    }
}
