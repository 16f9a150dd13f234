/*
 * Coroutine wait in unscaled time. Call Reset before each yield, or the deadline is zero or
 * already past and the wait ends at once.
 */
using UnityEngine;

namespace CodeStage.AdvancedFPSCounter
{
	public class WaitForSecondsUnscaled : CustomYieldInstruction
	{
		private readonly float waitTime;
		private float runUntil;

		public WaitForSecondsUnscaled(float time)
		{
			waitTime = time;
		}

		public override bool keepWaiting {
			get { return Time.unscaledTime < runUntil; }
		}

		public void Reset()
		{
			runUntil = Time.unscaledTime + waitTime;
		}
	}
}
