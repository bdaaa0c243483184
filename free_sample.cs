using System;
using UnityEngine;

[Serializable]
public class addscriptscale : MonoBehaviour
{
	public virtual void Button_Click()
	{
		// Each click adds another enablescale; no check is made for an existing one.
		gameObject.AddComponent(typeof(enablescale));
	}
	public virtual void Main()
	{
	}
}

[Serializable]
public class enablescale : MonoBehaviour
{
	private pinchscale myLight;
	public virtual void Start()
	{
		myLight = (pinchscale) GetComponent(typeof(pinchscale));
	}
	/// <summary>
	/// pinchscale runs only while the pointer is held down on this object's collider.
	/// </summary>
	public virtual void OnMouseDown()
	{
		myLight.enabled = true;
	}
	public virtual void OnMouseUp()
	{
		myLight.enabled = false;
	}
	public virtual void Main()
	{
	}
}

[Serializable]
public class escale : MonoBehaviour
{
	private enablescale myLight;
	public virtual void Start()
	{
		myLight = (enablescale) GetComponent(typeof(enablescale));
	}
	public virtual void Button_Click()
	{
		myLight.enabled = true;
	}
	public virtual void Main()
	{
	}
}
