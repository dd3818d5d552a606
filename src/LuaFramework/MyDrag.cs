/*
 * Turns a pointer drag on this object into at most one left-or-right swipe report to a Lua
 * function. A press records the start from Input.mousePosition, each drag event measures the
 * offset from it, and once the offset is longer than 5% of the screen width ToAddFingerAction
 * calls func and moves to state 2, which silences further drag events. Releasing returns to state
 * 0 so the next press can arm again. setFunc has to be called before the first swipe.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;

namespace LuaFramework
{
    public class MyDrag : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IEndDragHandler, IPointerEnterHandler, IPointerExitHandler
    {
        LuaInterface.LuaFunction func;
        Action<bool> CallBack;
        private float fingerBeginX;
        private float fingerBeginY;
        /// <summary>
        /// 目前手指的位置
        /// </summary>
        private float fingerCurrentX;
        private float fingerCurrentY;
        /// <summary>
        /// 当前手指偏移量
        /// </summary>
        private float fingerSegmentX;
        private float fingerSegmentY;
        /// <summary>
        /// 手指触摸的状态
        /// </summary>
        private int fingerTouchState; /*0=(空状态),1=(在下拉刷新和收缩偏移的范围内移动手指中),2=(单一的一个方向滑动)*/
        private int state_null = 0; /*0=(空状态)*/
        private int state_touch = 1; /*1=(在下拉刷新和收缩偏移的范围内移动手指中)*/
        private int state_add = 2; /*2=(单一的一个方向滑动)*/

        /// <summary>
        /// 滑动或者说 移动手指 抑制漂移响应控件的系数
        /// </summary>
        private float fingerActionSensitivity = Screen.width * 0.05f;

        void Start()
        {
            fingerBeginX = 0;
            fingerBeginY = 0;
            // 目前手指的位置
            fingerCurrentX = 0;
            fingerCurrentY = 0;
            // 当前手指偏移量
            fingerSegmentX = 0;
            fingerSegmentY = 0;
            // 手指触摸的状态
            fingerTouchState = state_null;//0=(空状态)
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // A press that arrives while another is still active is ignored.
            if (fingerTouchState == state_null)
            {//当为空状态

                fingerTouchState = state_touch;//1=(在下拉刷新和收缩偏移的范围内移动手指中)
                //刚一碰屏幕，记录位置。
                fingerBeginX = Input.mousePosition.x;
                fingerBeginY = Input.mousePosition.y;
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (fingerTouchState != state_touch)
            {
                return;
            }

            fingerCurrentX = Input.mousePosition.x;
            fingerCurrentY = Input.mousePosition.y;

            // Offsets are in screen pixels from the press point.
            fingerSegmentX = fingerCurrentX - fingerBeginX;
            fingerSegmentY = fingerCurrentY - fingerBeginY;
            //计算两个点的距离

            float distance = fingerSegmentX * fingerSegmentX + fingerSegmentY * fingerSegmentY;
            //比较，移动的距离远大于响应控件，可以判定为一次移动响应。
            if (distance > fingerActionSensitivity * fingerActionSensitivity)
            {
                // Squares are compared to avoid a square root; at a screen width of 1080 the
                // threshold is 54 px, so a drag of (40, 40) gives 3200 > 2916 and counts.
                ToAddFingerAction();
            }


        }

        public void OnPointerUp(PointerEventData eventData)
        {
            fingerTouchState = state_null;
        }

        public void OnEndDrag(PointerEventData eventData)
        {

        }

        public void OnPointerEnter(PointerEventData eventData)
        {

        }

        public void ToAddFingerAction()
        {
            fingerTouchState = state_add;
            // Only the sign of X decides: a drag that is mostly vertical, or has zero X, reports
            // false.
            if (fingerSegmentX > 0)
            {
                //向右滑动  翻页在Lua中右上滑动页数会加1 
                func.Call(true);
            }
            else
            {
                //向左滑动翻页在Lua中左下滑动页数会减1  
                func.Call(false);
            }

        }

        public void OnPointerExit(PointerEventData eventData)
        {

        }


        public void setFunc(LuaInterface.LuaFunction func)
        {
            this.func = func;
        }
    }
}
