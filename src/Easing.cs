/*
 * Each change method takes the start and end values, the time elapsed t and the duration d, takes
 * end minus start as the change, and passes them to the curve for the chosen type. Vectors are
 * eased one component at a time on the same curve. Nothing clamps t, so a t past d carries on
 * along the curve.
 */
using UnityEngine;

public static class Easing
{
	public static float changeValue(float from, float to, float t, float d, EaseType type)
	{
		float change = to - from;
		if (type == EaseType.Linear)
		{
			return Linear(t, from, change, d);
		}
		if (type == EaseType.EaseInQuad)
		{
			return EaseInQuad(t, from, change, d);
		}
		if (type == EaseType.EaseOutQuad)
		{
			return EaseOutQuad(t, from, change, d);
		}
		// Only an EaseType outside the three named ones gets here, and it yields 0, not from.
		return 0f;
	}

	public static Vector2 changeVector2(Vector2 from, Vector2 to, float t, float d, EaseType type)
	{
		float changeX = to.x - from.x;
		float changeY = to.y - from.y;
		float x;
		float y;
		if (type == EaseType.Linear)
		{
			x = Linear(t, from.x, changeX, d);
			y = Linear(t, from.y, changeY, d);
		}
		else if (type == EaseType.EaseInQuad)
		{
			x = EaseInQuad(t, from.x, changeX, d);
			y = EaseInQuad(t, from.y, changeY, d);
		}
		else if (type == EaseType.EaseOutQuad)
		{
			x = EaseOutQuad(t, from.x, changeX, d);
			y = EaseOutQuad(t, from.y, changeY, d);
		}
		else
		{
			x = 0f;
			y = 0f;
		}
		return new Vector2(x, y);
	}

	public static Vector3 changeVector3(Vector3 from, Vector3 to, float t, float d, EaseType type)
	{
		float changeX = to.x - from.x;
		float changeY = to.y - from.y;
		float changeZ = to.z - from.z;
		float x;
		float y;
		float z;
		if (type == EaseType.Linear)
		{
			x = Linear(t, from.x, changeX, d);
			y = Linear(t, from.y, changeY, d);
			z = Linear(t, from.z, changeZ, d);
		}
		else if (type == EaseType.EaseInQuad)
		{
			x = EaseInQuad(t, from.x, changeX, d);
			y = EaseInQuad(t, from.y, changeY, d);
			z = EaseInQuad(t, from.z, changeZ, d);
		}
		else if (type == EaseType.EaseOutQuad)
		{
			x = EaseOutQuad(t, from.x, changeX, d);
			y = EaseOutQuad(t, from.y, changeY, d);
			z = EaseOutQuad(t, from.z, changeZ, d);
		}
		else
		{
			x = 0f;
			y = 0f;
			z = 0f;
		}
		return new Vector3(x, y, z);
	}

	public static float Linear(float t, float b, float c, float d)
	{
		// With from 0, change 10 and d 4, t = 1 gives 10 × 1 / 4 + 0 = 2.5.
		return c * t / d + b;
	}

	public static float EaseInQuad(float t, float b, float c, float d)
	{
		t /= d;
		// Starts slow: with change 10 and d 4, t = 2 gives 10 × 0.25 = 2.5, and t = d gives from
		// plus change.
		return c * t * t + b;
	}

	public static float EaseOutQuad(float t, float b, float c, float d)
	{
		t /= d;
		// Starts fast: with change 10 and d 4, t = 2 gives -10 × 0.5 × (0.5 − 2) = 7.5, and t = d
		// gives from plus change.
		return -c * t * (t - 2f) + b;
	}
}
