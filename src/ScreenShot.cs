/*
 * Pressing K captures the screen into an RGB texture, encodes it to PNG and writes it under the
 * data path with a number that goes up on each capture.
 */
using UnityEngine;
using System.Collections;
using System.IO;


public class ScreenShot : MonoBehaviour
{
    int count;
    void Update()
    {
        if (Input.GetKeyDown("k"))
        {
            StartCoroutine(ScreenshotEncode());
        }        
    }
    IEnumerator ScreenshotEncode()
    {
        // Waits for end of frame so ReadPixels reads the finished rendered image.
        yield return new WaitForEndOfFrame();

        Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
        texture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        texture.Apply();

        yield return 0;
        
        byte[] bytes = texture.EncodeToPNG();
        File.WriteAllBytes(Application.dataPath + "/Desktop/testscreen-" + count + ".png", bytes);
        count++;
        DestroyObject(texture);
    }
}
