/*
 * Forwards pointer down and up on this object to the onSliderDown and onSliderUp actions, calling
 * each only when it is set, and logs every event.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// 滑动之后宽度也跟着改变将滚动条的顶部固定
/// </summary>
public class onSlider : UnityEngine.MonoBehaviour, IPointerUpHandler, IPointerDownHandler
{
    Slider controlSlider;

    public Action onSliderDown;
    public Action onSliderUp;

    // Use this for initialization
    void Start()
    {
        Debug.Log("Util.Onslider");
        controlSlider = GetComponent<Slider>();
    }

    /// <summary>
    /// 按下时开始变化蒙板
    /// </summary>
    public void OnPointerDown(PointerEventData eventData)
    {
        if (onSliderDown != null)
        {
            onSliderDown();
        }
        Debug.Log("Util.Onslider Down  ");
    }

    /// <summary>
    /// 抬起时回调
    /// </summary>
    public void OnPointerUp(PointerEventData eventData)
    {
        if (onSliderUp != null)
        {
            onSliderUp();
        }
        Debug.Log("Util.Onslider Up  ");
    }
}
