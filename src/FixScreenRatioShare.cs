/*
 * Each frame fits the UI camera and this object's camera to a centred viewport with the 1920x1080
 * design aspect, leaving bars on the longer side. It stores the limiting scale in windowRate and
 * matches the CanvasScaler to the limiting axis. When a CanvasScaler is present, this object must
 * also carry a Canvas whose worldCamera is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class FixScreenRatioShare : MonoBehaviour
{
    public static float windowRate = 1;
    public static float screenRate = 1;
    public static float width = 1920;
    public static float height = 1080;

    CanvasScaler canvasScaler;
    Canvas canvas;
    Camera camera3D;
    float rateW = 1.0f;
    float rateH = 1.0f;
	void Start()
	{
		canvasScaler = GetComponent<CanvasScaler>();
		canvas = GetComponent<Canvas>();
		camera3D = GetComponent<Camera>();
		screenRate = width / height;
		Scale();
	}

	/// <summary>
	/// Calling Scale every frame follows changes in resolution or window size.
	/// </summary>
	void  Update ()
    {
		Scale();
	}
	void  Scale()
    {
        //设计分辨率比例
        rateW = Screen.width / width;
        rateH = Screen.height / height;

        // Wider than design: both viewports narrow and centre horizontally. Example: 2560x1080
        // gives rateW 1.333 and rateH 1, so width = 1 / 1.333 = 0.75 and x = 0.125.
        if (rateW > rateH)
        {
            windowRate = rateH;
            if (canvasScaler != null)
            {
                canvasScaler.matchWidthOrHeight = 1;
                Camera cameraUI = canvas.worldCamera;
                Rect rectUI = cameraUI.rect;
                rectUI.width = rateH / rateW;
                rectUI.height = 1;
                rectUI.x = (1 - rectUI.width) / 2;
                rectUI.y = 0;
                cameraUI.rect = rectUI;
            }
            if (camera3D != null)
            {
                Rect rect = camera3D.rect;
                rect.width = rateH / rateW;
                rect.height = 1;
                rect.x = (1 - rect.width) / 2;
                rect.y = 0;
                camera3D.rect = rect;
            }
        }
        else
        {
            // Taller than or equal to design: viewports shorten and centre vertically. Example:
            // 1920x1440 gives height 0.75 and y 0.125, and exactly 16:9 gives the full viewport.
            windowRate = rateW;
            if (canvasScaler != null)
            {
                canvasScaler.matchWidthOrHeight = 0;
                Camera cameraUI = canvas.worldCamera;
                Rect rectUI = cameraUI.rect;
                rectUI.width = 1;
                rectUI.height = rateW / rateH;
                rectUI.x = 0;
                rectUI.y = (1 - rectUI.height) / 2;
                cameraUI.rect = rectUI;
            }
            if (camera3D != null)
            {
                Rect rect = camera3D.rect;
                rect.width = 1;
                rect.height = rateW / rateH;
                rect.x = 0;
                rect.y = (1 - rect.height) / 2;
                camera3D.rect = rect;
            }
        }
    }
}
