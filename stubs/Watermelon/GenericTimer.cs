// Stand-in for Watermelon's GenericTimer: a countdown on the game's clock.
using UnityEngine;

namespace Watermelon
{
	public class GenericTimer
	{
		readonly float endTime;

		public GenericTimer(float seconds) { endTime = Time.realtimeSinceStartup + seconds; }

		public int RemainingSeconds { get { return Mathf.Max(0, Mathf.CeilToInt(endTime - Time.realtimeSinceStartup)); } }
	}
}
