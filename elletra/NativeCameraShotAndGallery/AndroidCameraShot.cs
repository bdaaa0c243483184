/*
 * Starts the Android camera through a cached Java class and returns the result to the caller as a
 * Texture2D. Each call creates a CallbackObject that holds a closure, then passes that object's
 * game object name to a static Java method. When CallbackFromNative later runs on that object with
 * a file path, the closure loads the file through Utility.LoadImageByPath and calls the caller's
 * callback.
 */
namespace elletra.NativeCameraShotAndGallery
{
    using UnityEngine;
    using System;

    public class AndroidCameraShot : MonoBehaviour {

         static AndroidJavaClass androidClass;
        static readonly string CLASS_PATH = "com.tallebex.camerashotandgallery.CameraShot";
        /// <summary>
        /// The Java class is created on first access and then reused, so every call shares one
        /// handle.
        /// </summary>
        public static AndroidJavaClass AndroidClass{
            get{
                    if (androidClass == null) {
                        androidClass = new AndroidJavaClass(CLASS_PATH);
                    }
                    return androidClass;
            }
        }

        public static void TakePhoto(Action<Texture2D> callback) {
            // Only Android has the native camera; elsewhere nothing is launched.
            if(Application.platform != RuntimePlatform.Android){
                Debug.LogError("Platfrom is not Android.");
                return;
            }

            CallbackObject co = CallbackObject.CreateCallbackObject(
                            (filePath) => {
                                // The caller gets null here and also when LoadImageByPath cannot
                                // read or decode the file, so callbacks must handle null.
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
            // The callback object must exist before this call, because only its name is sent to
            // Java.
            AndroidClass.CallStatic("launchCamera", gameObjName);
        }
        public static void TakePhotoWithCrop(Action<Texture2D> callback) {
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
            // This follows the same flow as TakePhoto; only the Java method differs.
            AndroidClass.CallStatic("launchCameraWithCrop", gameObjName);

        }



    }
}
