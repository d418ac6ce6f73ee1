using System;
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Writes a PNG of part of the screen, once the frame is drawn, then calls back.
/// </summary>
public class ScreenshotHelper : MonoBehaviour
{
    public void CaptureScreenshot(string fileName, Rect rect, Action callback)
    {
        StartCoroutine(Capture(fileName, rect, callback));
    }

    private IEnumerator Capture(string fileName, Rect rect, Action callback)
    {
        yield return new WaitForEndOfFrame();
        Texture2D texture = new Texture2D((int)rect.width, (int)rect.height);
        texture.ReadPixels(rect, 0, 0);
        File.WriteAllBytes(fileName, texture.EncodeToPNG());
        callback();
    }
}
