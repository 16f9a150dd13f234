using UnityEngine;

namespace CodeStage.AdvancedFPSCounter.Utils
{
	/// <summary>
	/// Measures rendering time.
	/// </summary>
	[DisallowMultipleComponent]
	public class AFPSRenderRecorder : MonoBehaviour
	{
		/// <summary>
		/// Called by Unity if object with chained component is gone to current camera culling.
		/// Used to measure and average rendering performance.
		/// </summary>
		void OnPreCull()
		{
			// A measurement already running is not restarted, and nothing is timed while no
			// counter exists.
			if (recording || AFPSCounter.Instance == null)
			{
				return;
			}

			recording = true;
			// Holds the start timestamp here; OnPostRender turns it into a duration.
			renderTime = Time.realtimeSinceStartup;
		}

		/// <summary>
		/// Called by Unity if all objects were rendered on current camera.
		/// Used to measure and average rendering performance.
		/// </summary>
		void OnPostRender()
		{
			// Only finishes a timing that OnPreCull started, so the two calls stay paired.
			if (!recording || AFPSCounter.Instance == null)
			{
				return;
			}

			recording = false;
			renderTime = Time.realtimeSinceStartup - renderTime;
			// Seconds are converted to milliseconds, e.g. 0.004 s becomes 4 ms.
			AFPSCounter.Instance.fpsCounter.AddRenderTime(renderTime * 1000f);
		}

		bool recording;
		float renderTime;
	}
}
