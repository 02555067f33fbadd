using UnityEngine;

/// <summary>
/// A value that changes with the distance travelled (speed, probability...), given by stretches in
/// increasing distance order. Reads must go forward in distance until the next reset.
/// </summary>
[System.Serializable]
public class DistanceValueList
{
	public DistanceValue[] values;

	private int index; // stretch of the last read

	public void init()
	{
		reset();
	}

	public void reset()
	{
		index = 0;
	}

	// Interpolated inside its stretch; before the first stretch its start value, past the last its
	// end value.
	public float getValue(float distance)
	{
		while (index < values.Length - 1 && distance > values[index].endDistance)
		{
			index++;
		}
		DistanceValue value = values[index];
		if (distance <= value.startDistance)
		{
			return value.startValue;
		}
		if (distance >= value.endDistance)
		{
			return value.endValue;
		}
		return Mathf.Lerp(value.startValue, value.endValue, (distance - value.startDistance) / (value.endDistance - value.startDistance));
	}

	public void getMinMaxValue(out float min, out float max)
	{
		min = Mathf.Infinity;
		max = -Mathf.Infinity;
		foreach (DistanceValue value in values)
		{
			min = Mathf.Min(min, Mathf.Min(value.startValue, value.endValue));
			max = Mathf.Max(max, Mathf.Max(value.startValue, value.endValue));
		}
	}
}
