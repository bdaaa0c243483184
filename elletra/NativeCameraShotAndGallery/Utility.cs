namespace elletra.NativeCameraShotAndGallery
{
    using UnityEngine;
    using System.IO;

    public class Utility {

        /// <summary>
        /// Returns null when reading fails with an IO or isolated storage error, or when the bytes
        /// are not an image.
        /// </summary>
        public static Texture2D LoadImageByPath(string filePath){
            Texture2D texture = null;
            try {
                // The size 0x0 is a placeholder; LoadImage resizes the texture to the decoded
                // image.
                texture = new Texture2D(0,0);
                if (!texture.LoadImage(LoadBytes(filePath))) {
                    texture = null;
                }
            }
            catch (IOException e) {
                Debug.Log(e);
                texture = null;
            }
            catch (System.IO.IsolatedStorage.IsolatedStorageException ex) {
                texture = null;
            }
            return texture;
        }
        
        //load the image file at the path as bytes
        public static byte[] LoadBytes(string path) {
             BinaryReader binReader = null;
            byte[] bytes = null;
             try{
                 FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
                 binReader = new BinaryReader(fileStream);
                 // The cast to int limits reads to files under 2 GB.
                 bytes = binReader.ReadBytes((int)binReader.BaseStream.Length); 
             }catch (IOException ex){
                     throw;
             }catch (System.IO.IsolatedStorage.IsolatedStorageException ex) {
                     throw;
             }finally{
                     // Closing the reader also closes the underlying FileStream.
                     if(binReader != null){
                        binReader.Close();
                     }
            }
                 return bytes;
        }

    }
}
