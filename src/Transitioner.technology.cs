using UnityEngine;

public static class Easing
{
	public static float changeValue(float from, float to, float t, float d, EaseType type)
	{
		float num = to - from;
		if ((int)type == 0)
		{
			return Linear(t, from, num, d);
		}
		if (type == EaseType.EaseInQuad)
		{
			return EaseInQuad(t, from, num, d);
		}
		if (type == EaseType.EaseOutQuad)
		{
			return EaseOutQuad(t, from, num, d);
		}
		return 0f;
	}

	public static Vector2 changeVector2(Vector2 from, Vector2 to, float t, float d, EaseType type)
	{
		float num = to.x - from.x;
		float num2 = to.y - from.y;
		float x;
		float y2;
		if ((int)type == 0)
		{
			x = Linear(t, from.x, num, d);
			y2 = Linear(t, from.y, num2, d);
		}
		else if (type == EaseType.EaseInQuad)
		{
			x = EaseInQuad(t, from.x, num, d);
			y2 = EaseInQuad(t, from.y, num2, d);
		}
		else if (type == EaseType.EaseOutQuad)
		{
			x = EaseOutQuad(t, from.x, num, d);
			y2 = EaseOutQuad(t, from.y, num2, d);
		}
		else
		{
			x = 0f;
			y2 = 0f;
		}
		return new Vector2(x, y2);
	}

	public static Vector3 changeVector3(Vector3 from, Vector3 to, float t, float d, EaseType type)
	{
		float num = to.x - from.x;
		float num2 = to.y - from.y;
		float num3 = to.z - from.z;
		float x;
		float y2;
		float z;
		if ((int)type == 0)
		{
			x = Linear(t, from.x, num, d);
			y2 = Linear(t, from.y, num2, d);
			z = Linear(t, from.z, num3, d);
		}
		else if (type == EaseType.EaseInQuad)
		{
			x = EaseInQuad(t, from.x, num, d);
			y2 = EaseInQuad(t, from.y, num2, d);
			z = EaseInQuad(t, from.z, num3, d);
		}
		else if (type == EaseType.EaseOutQuad)
		{
			x = EaseOutQuad(t, from.x, num, d);
			y2 = EaseOutQuad(t, from.y, num2, d);
			z = EaseOutQuad(t, from.z, num3, d);
		}
		else
		{
			x = 0f;
			y2 = 0f;
			z = 0f;
		}
		return new Vector3(x, y2, z);
	}

	public static float Linear(float t, float b, float c, float d)
	{
		return c * t / d + b;
	}

	public static float EaseInQuad(float t, float b, float c, float d)
	{
		float num = c;
		float num2 = t / d;
		t = num2;
		return num * num2 * t + b;
	}

	public static float EaseOutQuad(float t, float b, float c, float d)
	{
		float num = 0f - c;
		float num2 = t / d;
		t = num2;
		return num * num2 * (t - 2f) + b;
	}
}
