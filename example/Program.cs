// The start: plays the engine's part for one sample scene. It builds the scene, then reads one command
// a line from standard input; each command is its action, then one frame, then a line of what the
// screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using elletra.NativeCameraShotAndGallery;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	/// <summary>
	/// Paths of the three RawImage views, parent name first; Shown reports them in this order.
	/// </summary>
	static readonly string[] views = { "CanvasImageLoad/ImageView", "Canvas/ImageFromGalleryWithCrop", "Canvas/ImageFromCameraShotWithCrop" };
	/// <summary>
	/// Scripts that have had Start. BuildScene clears it because Main may run more than once in a
	/// process, and an earlier scene's scripts must not count as started.
	/// </summary>
	static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
	static GameObject canvas, mainCamera, light, modelA, modelB;

	public static void Main()
	{
		BuildScene();
		Frame();
		Console.WriteLine(Shown());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// Runs of spaces collapse and the ends are trimmed, so "  press   ModelA " matches
			// "press ModelA"; an empty line becomes an unknown command.
			string command = string.Join(" ", line.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			try
			{
				if (!Do(command))
				{
					// An unknown command gets no frame and no screen line.
					Console.WriteLine("Unknown command: " + command);
					continue;
				}
			}
			catch (Exception e)
			{
				// A command that throws is still followed by a frame and a screen line.
				Print(e);
			}
			Frame();
			Console.WriteLine(Shown());
			// Fingers that the next command doesn't move stay where they are.
			for (int i = 0; i < Input.touchCount; i++)
			{
				// Input.touches hands back its stored array, so these writes reach the next frame;
				// a following command such as "on" then sees no Moved delta.
				Input.touches[i].deltaPosition = new Vector2(0, 0);
				Input.touches[i].phase = TouchPhase.Stationary;
			}
		}
	}

	// Starts from an empty scene, as loading a scene does.
	static void BuildScene()
	{
		foreach (GameObject gameObject in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			UnityEngine.Object.DestroyObject(gameObject);
		}
		started.Clear();
		Input.touches = new Touch[0];
		Add("ImageView", Add("CanvasImageLoad", null), typeof(RawImage));
		canvas = Add("Canvas", null, typeof(TouchDetector));
		Add("ImageFromGalleryWithCrop", canvas, typeof(RawImage));
		Add("ImageFromCameraShotWithCrop", canvas, typeof(RawImage));
		mainCamera = Add("Main Camera", null, typeof(Camera), typeof(PinchZoom));
		light = Add("Light", null, typeof(Image), typeof(ButtonON), typeof(ButtonOff));
		modelA = Add("ModelA", null, typeof(pinchscale), typeof(enablescale), typeof(escale));
		// These scripts start disabled, so Frame gives them no Start until something enables them.
		modelA.GetComponent<pinchscale>().enabled = false;
		modelA.GetComponent<enablescale>().enabled = false;
		modelB = Add("ModelB", null, typeof(pinchscale), typeof(addscriptscale));
		modelB.GetComponent<pinchscale>().enabled = false;
	}

	static GameObject Add(string name, GameObject parent, params Type[] components)
	{
		var gameObject = new GameObject(name);
		gameObject.transform.parent = parent?.transform;
		foreach (Type component in components)
		{
			gameObject.AddComponent(component);
		}
		return gameObject;
	}

	static bool Do(string command)
	{
		TouchDetector detector = canvas.GetComponent<TouchDetector>();
		switch (command)
		{
			// A bare "touch" lifts every finger, so the next four-number touch begins both fingers
			// again.
			case "touch": Input.touches = new Touch[0]; return true;
			case "ortho": mainCamera.GetComponent<Camera>().orthographic ^= true; return true;
			case "on": light.GetComponent<ButtonON>().Button_Click(); return true;
			case "off": light.GetComponent<ButtonOff>().Button_Click(); return true;
			case "enable scale": modelA.GetComponent<escale>().Button_Click(); return true;
			case "add scale": modelB.GetComponent<addscriptscale>().Button_Click(); return true;
			case "camera": detector.TouchCameraShotImage(); return true;
			case "camera crop": detector.TouchCameraShotImageWithCrop(); return true;
			case "gallery": detector.TouchOpenGalleryImage(); return true;
			case "gallery crop": detector.TouchOpenGalleryImageWithCrop(); return true;
		}
		string[] words = command.Split(' ');
		// A number that won't parse throws before Input.touches is set, so the fingers stay as
		// they were.
		if (words.Length == 5 && words[0] == "touch")
		{
			Touch(words);
			return true;
		}
		// Two words whose second names an active object, e.g. "press ModelA"; any other two-word
		// command falls through to false.
		GameObject model = words.Length == 2 ? GameObject.Find(words[1]) : null;
		if (model != null && (words[0] == "press" || words[0] == "release"))
		{
			model.SendMessage(words[0] == "press" ? "OnMouseDown" : "OnMouseUp");
			return true;
		}
		return false;
	}

	// Two fingers: one that was not down begins, one that was down moves or stays.
	static void Touch(string[] words)
	{
		// Fingers match the previous ones by index: from (0,0),(100,0), "touch 0 0 80 0" leaves
		// finger 0 Stationary and moves finger 1 by (-20,0); with no finger down, both are Began.
		var touches = new Touch[2];
		for (int i = 0; i < 2; i++)
		{
			touches[i].position = new Vector2(float.Parse(words[1 + 2 * i], CultureInfo.InvariantCulture), float.Parse(words[2 + 2 * i], CultureInfo.InvariantCulture));
			touches[i].phase = TouchPhase.Began;
			if (i < Input.touchCount)
			{
				touches[i].deltaPosition = touches[i].position - Input.GetTouch(i).position;
				touches[i].phase = touches[i].deltaPosition.magnitude == 0 ? TouchPhase.Stationary : TouchPhase.Moved;
			}
		}
		Input.touches = touches;
	}

	// Start once on each enabled script before its first Update, then Update on each enabled script.
	static void Frame()
	{
		// All Starts of a frame run before any Update, and a disabled script gets neither.
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			if (script.enabled && started.Add(script))
			{
				Call(script, "Start");
			}
		}
		// Update also needs membership in started, so a script enabled during the first pass,
		// after that pass went by it, waits for its Start until the next frame.
		foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>())
		{
			if (script.enabled && started.Contains(script))
			{
				Call(script, "Update");
			}
		}
	}

	static void Call(MonoBehaviour script, string methodName)
	{
		try
		{
			// GetMethod(string) sees public methods only, so scripts without one of that name are
			// skipped; with DoNotWrapExceptions the method's own exception is caught and printed,
			// and the frame goes on.
			script.GetType().GetMethod(methodName)?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, null, null);
		}
		catch (Exception e)
		{
			Print(e);
		}
	}

	static void Print(Exception e)
	{
		Console.WriteLine(e.GetType().Name + ": " + e.Message);
	}

	static string Shown()
	{
		var shown = new List<string>();
		foreach (string path in views)
		{
			Texture texture = GameObject.Find(path).GetComponent<RawImage>().texture;
			// A view with no texture shows "none", otherwise width x height, e.g. "32x24".
			shown.Add(path + " " + (texture == null ? "none" : texture.width + "x" + texture.height));
		}
		Camera camera = mainCamera.GetComponent<Camera>();
		// Only the value in use is shown, and "ortho" switches which one that is.
		shown.Add(camera.orthographic ? "orthographicSize " + Number(camera.orthographicSize) : "fieldOfView " + Number(camera.fieldOfView));
		foreach (GameObject model in new[] { modelA, modelB })
		{
			Vector3 scale = model.transform.localScale;
			shown.Add(model.name + " scale (" + Number(scale.x) + ", " + Number(scale.y) + ", " + Number(scale.z) + ") pinchscale " + (model.GetComponent<pinchscale>().enabled ? "on" : "off"));
		}
		shown.Add("light " + (light.GetComponent<Image>().enabled ? "on" : "off"));
		return string.Join(" | ", shown);
	}

	static string Number(float value)
	{
		// At most two decimals, with '.' and no trailing zeros: 1.5f gives "1.5", 70f gives "70",
		// 2f/3 gives "0.67".
		return value.ToString("0.##", CultureInfo.InvariantCulture);
	}
}
