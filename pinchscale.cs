using System;
using UnityEngine;

[Serializable]
public class pinchscale : MonoBehaviour
{
	public float initialFingersDistance;
	public Vector3 initialScale;
	public virtual void Update()
	{
		var touchNumber = 0;
		foreach (var touch in Input.touches)
		{
			++touchNumber;
			// Only the second touch is used, so the baseline is taken when the second finger
			// lands, or on the first frame with two fingers if no baseline was taken yet.
			if (touchNumber == 2)
			{
				if (touch.phase == TouchPhase.Began || initialFingersDistance == 0)
				{
					initialFingersDistance = Vector2.Distance(Input.touches[0].position, Input.touches[1].position);
					initialScale = transform.localScale;
				}
				else
				{
					var currentFingersDistance = Vector2.Distance(Input.touches[0].position, Input.touches[1].position);
					// Example: 100 px at start, 150 px now, gives 1.5 times the starting scale.
					var scaleFactor = currentFingersDistance/initialFingersDistance;
					transform.localScale = initialScale*scaleFactor;
				}
			}
		}
	}
	public virtual void Main()
	{
	}
}
