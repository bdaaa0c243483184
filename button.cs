/*
 * Click handlers for UI buttons: ButtonON shows and ButtonOff hides the Image on its own object,
 * cached in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class ButtonON : MonoBehaviour
{
	private UnityEngine.UI.Image myLight;
	public virtual void Start()
	{
		myLight = (UnityEngine.UI.Image) GetComponent(typeof(UnityEngine.UI.Image));
	}
	public virtual void Button_Click()
	{
		myLight.enabled = true;
	}
	public virtual void Main()
	{
	}
}

[Serializable]
public class ButtonOff : MonoBehaviour
{
	private UnityEngine.UI.Image myLight;
	public virtual void Start()
	{
		myLight = (UnityEngine.UI.Image) GetComponent(typeof(UnityEngine.UI.Image));
	}
	public virtual void Button_Click()
	{
		myLight.enabled = false;
	}
	public virtual void Main()
	{
	}
}
