/*
 * Once, on Awake, disables portrait autorotation and compares the screen with the 1920x1080 design
 * size. It matches the CanvasScaler to whichever axis limits scaling and stores that axis's scale
 * in windowRate. Later resolution changes are not followed.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixScreenRatio : MonoBehaviour
{
    public static float windowRate = 1;
    public static float screenRate = 1;
    public static float width = 1920;
    public static float height = 1080;

    CanvasScaler canvasScaler;
	Camera camera3D;
	float rateW = 1.0f;
    float rateH = 1.0f;

    void Awake()
    {
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        canvasScaler = GetComponent<CanvasScaler>();
        camera3D = GetComponent<Camera>();
        screenRate = width / height;
        Scale();
    }

   void  Scale()
    {
        //设计分辨率比例
        rateW = Screen.width / width;
        rateH = Screen.height / height;
        // Example: 2560x1080 gives rateW 1.333 > rateH 1, so height limits and is matched, and
        // windowRate is 1.
        if (rateW > rateH)
        {
            windowRate = rateH;
            if (canvasScaler != null)
            {
                canvasScaler.matchWidthOrHeight = 1;
            }
        }
        else
		{
			windowRate = rateW;
			if (canvasScaler != null)
			{
				canvasScaler.matchWidthOrHeight = 0;
			}
		}
    }
}
