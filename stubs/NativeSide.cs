// Stand-in for the phone's native side: the Java classes CameraShot and AndroidGallery with the
// device's camera, gallery and crop screen. Each call asks on the console for the image file that
// the device gave (an empty line: the person cancelled) and answers as the native side does, with
// the message CallbackFromNative to the GameObject of the given name.
using System;
using UnityEngine;

namespace com.tallebex.camerashotandgallery
{
	public static class CameraShot
	{
		public static void launchCamera(string gameObjName)
		{
			Answer(gameObjName, "the camera shot");
		}

		public static void launchCameraWithCrop(string gameObjName)
		{
			Answer(gameObjName, "the camera shot, cropped");
		}

		internal static void Answer(string gameObjName, string what)
		{
			Console.WriteLine("Device: the image file of " + what + " (an empty line cancels)?");
			string path = Console.ReadLine();
			GameObject.Find(gameObjName).SendMessage("CallbackFromNative", path ?? "");
		}
	}

	public static class AndroidGallery
	{
		public static void OpenGallery(string gameObjName)
		{
			CameraShot.Answer(gameObjName, "the gallery pick");
		}

		public static void OpenGalleryWithCrop(string gameObjName)
		{
			CameraShot.Answer(gameObjName, "the gallery pick, cropped");
		}
	}
}
