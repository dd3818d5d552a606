/*
 * Snaps a horizontal ScrollRect to whole pages, one per child of content, each one view wide.
 * Start stores the normalized scroll position of each page, begin drag records where the drag
 * started and resets a timer, and end drag records where it stopped and enables gliding. Update
 * then steps curIndex at most one page and glides the scroll toward that page's position.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;


    public class PageView : MonoBehaviour, IBeginDragHandler, IEndDragHandler
    {

        /// <summary>
        /// PageView回弹时的响应方法，index为第几张图
        /// </summary>
        public Action<int> OnPageChanged;


        /// <summary>
        /// 是否拖拽时的响应方法
        /// </summary>
        public Action<bool> IsOnDrag;
        /// <summary>
        /// 是否激活拖拽
        /// </summary>
        bool isDrag = false;
        /// <summary>
        /// 整个ScrollView对象，包括content
        /// </summary>
        ScrollRect rect;

        /// <summary>
        /// content对象
        /// </summary>
        public RectTransform content;

        /// <summary>
        /// 开始拖拽的位置百分比，横向
        /// </summary>
        private float startDragHorizontal;

        /// <summary>
        /// 拖拽结束的百分比，横向
        /// </summary>
        private float endDragHorizontal;

        /// <summary>
        /// 页面起始标记Pos（加一个排序的位置）
        /// </summary>
        private List<float> posList = new List<float>();

        /// <summary>
        /// 当前加载的索引
        /// </summary>
        private int curIndex = 0;

        /// <summary>
        /// 目标的位置
        /// </summary>
        private float targethorizontal;

        /// <summary>
        /// 是否激活平滑移动
        /// </summary>
        private bool stopMove = true;

        /// <summary>
        /// 拖动的起始时间（用于判断速度）
        /// </summary>
        private float startTime;



        // Use this for initialization
        void Start()
        {
            rect = transform.GetComponent<ScrollRect>();
            RectTransform view = this.GetComponent<RectTransform>();
            float contentWidth = content.transform.childCount * view.rect.width;
            float spaceDis = contentWidth - view.rect.width;


            for (int i = 0; i < rect.content.transform.childCount; i++)
            {
                // Normalized start of page i: with 4 pages this gives 0, 1/3, 2/3 and 1; a single
                // page gets 0.
                posList.Add(spaceDis > 0 ? view.rect.width * i / spaceDis : 0);
            }
        }

        // Update is called once per frame
        void Update()
        {

            if (isDrag)
            {
                // Counts how long the drag lasts; it stops growing after release and sets the
                // glide factor.
                startTime += Time.deltaTime;
            }

            //但前没有拖拽和激活了，进行滑动归位操作
            if (!isDrag && !stopMove)
            {
                //注意每次BeginDrag都要重置状态
                float offset = endDragHorizontal - startDragHorizontal;
                // Half a page: pages are 1 / (posList.Count - 1) apart.
                if (offset >= 0.5f / (posList.Count - 1))
                {
                    //下一张
                    if (curIndex < posList.Count - 1)
                    {
                        // With 4 pages half a page is 0.5 / 3 ≈ 0.167, so releasing 0.2 to the
                        // right moves one page on; with one page both limits are infinite and no
                        // step occurs.
                        curIndex++;

                        if (OnPageChanged != null)
                        {
                            OnPageChanged(curIndex);
                        }


                    }
                }
                else if (offset <= -0.5f / (posList.Count - 1))
                {
                    //上一张
                    if (curIndex > 0)
                    {
                        curIndex--;

                        if (OnPageChanged != null)
                        {
                            OnPageChanged(curIndex);
                        }
                    }
                }

                // The page is stepped once per release; later frames only glide to it.
                startDragHorizontal = endDragHorizontal;
                //设置目标位置
                targethorizontal = posList[curIndex];
                //处理滑动速度
                float speed = startTime * 8f;
                // The factor stays fixed during the glide: a 0.05 s drag gives 0.4, closing 40% of
                // the remaining gap each frame without ever stopping; a drag of 0.2 s gives 1.6,
                // which Lerp clamps to a jump in one frame.
                rect.horizontalNormalizedPosition = Mathf.Lerp(rect.horizontalNormalizedPosition, targethorizontal, speed);
                if (speed > 1)
                {
                    stopMove = true;
                }
            }
        }

        /// <summary>
        /// 开始拖拽时进行的操作
        /// </summary>
        /// <param name="eventData"></param>
        public void OnBeginDrag(PointerEventData eventData)
        {
            if(IsOnDrag != null)
            {
                IsOnDrag(true);
            }
            isDrag = true;
            //重置按压时间
            startTime = 0;
            // Normalized position, 0 at the left end and 1 at the right end.
            startDragHorizontal = rect.horizontalNormalizedPosition;
        }

        /// <summary>
        /// 结束拖拽时的操作
        /// </summary>
        /// <param name="eventData"></param>
        public void OnEndDrag(PointerEventData eventData)
        {
            if (IsOnDrag != null)
            {
                IsOnDrag(false);
            }
            isDrag = false;
            endDragHorizontal = rect.horizontalNormalizedPosition;
            stopMove = false;
        }
    }
