/// <summary>
/// One stretch of a DistanceValueList: the value goes from startValue at startDistance to endValue
/// at endDistance.
/// </summary>
[System.Serializable]
public class DistanceValue
{
	public float startDistance;
	public float startValue;
	public float endDistance;
	public float endValue;

	public DistanceValue(float startDistance, float startValue, float endDistance, float endValue)
	{
		this.startDistance = startDistance;
		this.startValue = startValue;
		this.endDistance = endDistance;
		this.endValue = endValue;
	}
}
