/*
 * Opens the Android photo gallery, with or without cropping, and returns the chosen image as a
 * Texture2D through a callback. A CallbackObject wraps the caller's callback, and its game object
 * name is passed to a lazily created Java class. The file path later delivered to that object is
 * loaded into a texture.
 */
namespace elletra.NativeCameraShotAndGallery
{
    using UnityEngine;
    using System;
    public class AndroidOpenGallery : MonoBehaviour {
        static AndroidJavaClass androidClass;
        static readonly string CLASS_PATH = "com.tallebex.camerashotandgallery.AndroidGallery";
        /// <summary>
        /// The Java class is created once and kept in a static field, so both methods share one
        /// instance.
        /// </summary>
        public static AndroidJavaClass AndroidClass{
            get{
                    if (androidClass == null) {
                        androidClass = new AndroidJavaClass(CLASS_PATH);
                    }
                    return androidClass;
            }
        }

        public static void OpenPhotoGallery(Action<Texture2D> callback) {
            // Only Android has the native gallery; elsewhere nothing is launched.
            if(Application.platform != RuntimePlatform.Android){
                Debug.LogError("Platfrom is not Android.");
                return;
            }

            CallbackObject co = CallbackObject.CreateCallbackObject(
                (filePath) => {
                    // An empty path yields null without touching the file system; a failed load
                    // also yields null.
                    if(filePath == string.Empty){ 
                        Debug.Log("Path does not exist.");
                        callback(null);
                        return;
                    }
                Texture2D photo = Utility.LoadImageByPath(filePath);
                    callback(photo);
                }
            );
            
            string gameObjName = co.name;
            // Only the name string is passed to Java; the delegate stays on the Unity side.
            AndroidClass.CallStatic("OpenGallery", gameObjName);
        }
        public static void OpenPhotoGalleryWithCrop(Action<Texture2D> callback) {
            if(Application.platform != RuntimePlatform.Android){
                Debug.LogError("Platfrom is not Android.");
                return;
            }

            CallbackObject co = CallbackObject.CreateCallbackObject(
                (filePath) => {
                    if(filePath == string.Empty){ 
                        Debug.Log("Path does not exist.");
                        callback(null);
                        return;
                    }
                    Texture2D photo = Utility.LoadImageByPath(filePath);
                    callback(photo);
                }
             );
            string gameObjName = co.name;
            AndroidClass.CallStatic("OpenGalleryWithCrop", gameObjName);

        }
    }
}
