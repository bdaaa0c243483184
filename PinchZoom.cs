/*
 * Zooms the attached camera with a two-finger pinch. Each frame with exactly two touches, it
 * compares the fingers' current distance with their distance one frame earlier and turns the
 * difference into a change of orthographic size or field of view.
 */
using System;
using UnityEngine;

[Serializable]
public class PinchZoom : MonoBehaviour
{
	public float perspectiveZoomSpeed;
	public float orthoZoomSpeed;
	public PinchZoom()
	{
		perspectiveZoomSpeed = 0.5f;
		orthoZoomSpeed = 0.5f;
	}
	public virtual void Update()
	{
		if (Input.touchCount == 2)
		{
			Touch touchZero = Input.GetTouch(0);
			Touch touchOne = Input.GetTouch(1);
			// Subtracting deltaPosition gives where each finger was on the previous frame.
			Vector2 touchZeroPrevPos = touchZero.position - touchZero.deltaPosition;
			Vector2 touchOnePrevPos = touchOne.position - touchOne.deltaPosition;
			float prevTouchDeltaMag = (touchZeroPrevPos - touchOnePrevPos).magnitude;
			float touchDeltaMag = (touchZero.position - touchOne.position).magnitude;
			// Positive when the fingers close: 200 px apart before and 180 now gives 20, which at
			// speed 0.5 adds 10 and zooms out.
			float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
			if (GetComponent<Camera>().orthographic)
			{
				GetComponent<Camera>().orthographicSize = GetComponent<Camera>().orthographicSize + deltaMagnitudeDiff * orthoZoomSpeed;
				// The 0.1 floor keeps the size positive.
				GetComponent<Camera>().orthographicSize = Mathf.Max(GetComponent<Camera>().orthographicSize, 0.1f);
			}
			else
			{
				GetComponent<Camera>().fieldOfView = GetComponent<Camera>().fieldOfView + deltaMagnitudeDiff * perspectiveZoomSpeed;
				GetComponent<Camera>().fieldOfView = Mathf.Clamp(GetComponent<Camera>().fieldOfView, 0.1f, 179.9f);
			}
		}
	}
	public virtual void Main()
	{
	}
}
