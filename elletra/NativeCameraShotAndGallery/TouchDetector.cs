/*
 * Four touch handlers ask the gallery or camera helpers for an image, plain or cropped, and show
 * it in a RawImage. Each callback ignores a null texture. An accepted texture replaces the one on
 * a RawImage found by its hierarchy path.
 */
using UnityEngine;
using UnityEngine.UI;

namespace elletra.NativeCameraShotAndGallery
{
	public class TouchDetector : MonoBehaviour
	{
		/// <summary>
		/// Unlike the other three handlers, this callback has no minimum size check.
		/// </summary>
		public void TouchOpenGalleryImage()
		{
			AndroidOpenGallery.OpenPhotoGallery(tex =>
			{
				if (tex == null)
				{
					Debug.Log("Texture does not exist.");
					return;
				}

				// The scene must hold an active object at this path that carries a RawImage. The
				// plain camera shot writes to the same object.
				var gameObject = GameObject.Find("CanvasImageLoad/ImageView");
				var rawImage = gameObject.GetComponent<RawImage>();
				// Destroys the texture being replaced, so each new image does not leave the old
				// one allocated.
				DestroyObject(rawImage.texture);
				rawImage.texture = tex;
				Debug.Log(tex.name);
			});

			Debug.Log("Open Gallery Image");
		}

		public void TouchOpenGalleryImageWithCrop()
		{
			AndroidOpenGallery.OpenPhotoGalleryWithCrop(tex =>
			{
				if (tex == null)
				{
					Debug.Log("Texture does not exist.");
					return;
				}

				// Rejects images under 10 pixels on either side. For example, 8 by 600 is dropped,
				// while 10 by 10 is shown.
				if (tex.width < 10 || tex.height < 10)
				{
					Debug.Log("Texture is too short.");
					return;
				}

				var gameObject = GameObject.Find("Canvas/ImageFromGalleryWithCrop");
				var rawImage = gameObject.GetComponent<RawImage>();
				DestroyObject(rawImage.texture);
				rawImage.texture = tex;
			});
			Debug.Log("Open Gallery Image with Crop");
		}

		public void TouchCameraShotImage()
		{
			AndroidCameraShot.TakePhoto(tex =>
			{
				if (tex == null)
				{
					Debug.Log("Texture does not exist.");
					return;
				}

				if (tex.width < 10 || tex.height < 10)
				{
					Debug.Log("Texture is too short.");
					return;
				}

				var gameObject = GameObject.Find("CanvasImageLoad/ImageView");
				var rawImage = gameObject.GetComponent<RawImage>();
				DestroyObject(rawImage.texture);
				rawImage.texture = tex;
			});

			Debug.Log("Camera Shot");
		}

		public void TouchCameraShotImageWithCrop()
		{
			AndroidCameraShot.TakePhotoWithCrop(tex =>
			{
				if (tex == null)
				{
					Debug.Log("Texture does not exist.");
					return;
				}

				if (tex.width < 10 || tex.height < 10)
				{
					Debug.Log("Texture is too short.");
					return;
				}

				var gameObject = GameObject.Find("Canvas/ImageFromCameraShotWithCrop");
				var rawImage = gameObject.GetComponent<RawImage>();
				DestroyObject(rawImage.texture);
				rawImage.texture = tex;
			});

			Debug.Log("Camera Shot with Crop");
		}
	}
}
