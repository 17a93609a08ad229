// Stand-in for the trail asset's PCTrailPoint (re-namespaced to MeltaRa.Effects.Trails): one point of a trail that ages as it updates.
using UnityEngine;

namespace MeltaRa.Effects.Trails
{
	public class PCTrailPoint
	{
		public Vector3 Position;
		public float TimeActive;

		public virtual void Update(float deltaTime)
		{
			TimeActive += deltaTime;
		}
	}
}
