// Stand-in for the third-party FPS counter core (CodeStage.AdvancedFPSCounter.AFPSCounter): only the
// members that the game calls. The counter on the scene registers itself as Instance, and its FPS
// part keeps the render times it is given.
using System.Collections.Generic;
using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
    public class AFPSCounter : MonoBehaviour
    {
        public static AFPSCounter Instance { get; private set; }

        public readonly FPSCounterData fpsCounter = new FPSCounterData();

        void Awake()
        {
            Instance = this;
        }

        void OnDestroy()
        {
            if (Instance == this)
                Instance = null;
        }
    }

    public class FPSCounterData
    {
        readonly List<float> m_render_times = new List<float>();

        /// <summary>Records one render time, in milliseconds.</summary>
        public void AddRenderTime(float time)
        {
            m_render_times.Add(time);
        }
    }
}
