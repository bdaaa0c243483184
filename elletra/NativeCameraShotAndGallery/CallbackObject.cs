/*
 * Carries a native result back to managed code. A component on a named game object stores a string
 * callback, runs it when CallbackFromNative is called, then disables and destroys its game object.
 */
namespace elletra.NativeCameraShotAndGallery
{
    using UnityEngine;
    using System;
    public class CallbackObject : MonoBehaviour
    {
        static readonly string OBJ_NAME = "Callback_PhotoGallery";
        Action<string> callbackDelegate;

        public static CallbackObject CreateCallbackObject(Action<string> callback){
            GameObject gameObject = GameObject.Find(OBJ_NAME);
            if(gameObject == null){
                gameObject = new GameObject(OBJ_NAME);
            }
            // A new component is added even when the object already exists, so the returned
            // component carries this call's delegate.
            CallbackObject callbackObj = gameObject.AddComponent<CallbackObject>();
            callbackObj.callbackDelegate = callback;
            return callbackObj;
        }
        
        //This method called after Native Camera or Gallery
        public void CallbackFromNative(string strData){
            Debug.Log("str data = "+strData);

            callbackDelegate(strData);
            
            //ゲームオブジェクトを破棄⇒コンポーネント削除
            this.enabled = false;
            gameObject.SetActive(false);
            DestroyObject(gameObject);
        }


    }
}
