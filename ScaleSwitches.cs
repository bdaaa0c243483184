/*
 * A button click adds enablescale to its object. That component turns the object's pinchscale on
 * while the object is pressed and off on release, and escale re-enables an existing enablescale.
 */
using System;
using UnityEngine;

[Serializable]
public class addscriptscale : MonoBehaviour
{
	public virtual void Button_Click()
	{
		gameObject.AddComponent(typeof(enablescale));
	}
	public virtual void Main()
	{
	}
}

[Serializable]
public class enablescale : MonoBehaviour
{
	private pinchscale pinchScale;
	public virtual void Start()
	{
		// Looked up once in Start, so the pinchscale must already be on this object.
		pinchScale = (pinchscale) GetComponent(typeof(pinchscale));
	}
	public virtual void OnMouseDown()
	{
		pinchScale.enabled = true;
	}
	public virtual void OnMouseUp()
	{
		pinchScale.enabled = false;
	}
	public virtual void Main()
	{
	}
}

[Serializable]
public class escale : MonoBehaviour
{
	private enablescale enableScale;
	public virtual void Start()
	{
		enableScale = (enablescale) GetComponent(typeof(enablescale));
	}
	public virtual void Button_Click()
	{
		enableScale.enabled = true;
	}
	public virtual void Main()
	{
	}
}
