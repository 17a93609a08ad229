/*
 * A trail point that, after the base update, drifts by RandomVec each second.
 */
using UnityEngine;

namespace MeltaRa.Effects.Trails
{
	public class SmokeTrailPoint : PCTrailPoint 
	{
		public Vector3 RandomVec;
	
		public override void Update( float deltaTime )
		{
			base.Update( deltaTime );
			Position += RandomVec * deltaTime;
		}
	}
}
