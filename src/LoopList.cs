/*
 * Spins the active children of this object as an endless vertical reel and stops a chosen child at
 * y = 0. Run picks the target and, after a delay, RunCheck lays the reel out again with the target
 * changde_value slots up and starts braking. While running, each frame Move shifts every item down
 * by currentspeed, ResetPos lifts an item that fell below -distance onto the top one, and Check
 * pins the target at -offsetY, reverses the reel and, once the target rises past 0, snaps it
 * there, stops and fires callback. ResetItems fills the lists that everything else reads.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LoopList : MonoBehaviour
{
    /// <summary>
    /// 子物体个数
    /// </summary>
    private int count;
    
    /// <summary>
    /// 最上面的子物体在下降过程中出发调换位置的判定
    /// </summary>
    private float check_y;
    /// <summary>
    /// 最上面的子物体在下降过程中出发调换位置的判定次数
    /// </summary>
    private int indexResetPos;

    /// <summary>
    /// 当前速度
    /// </summary>
    private float currentspeed;

    /// <summary>
    /// y轴间隔距离
    /// </summary>
    private float distance;
    /// <summary>
    /// 子物体的列表
    /// </summary>
    private List<Transform> list = new List<Transform>();
    /// <summary>
    /// 子物体名称与下表的索引
    /// </summary>
    private List<Transform> index_list = new List<Transform>();
    /// <summary>
    /// 匀速运动条件下的速度
    /// </summary>
    public float speed = 1f;
    /// <summary>
    /// 减速过程中的加速度
    /// </summary>
    public float accelete = 10f;
    /// <summary>
    /// 多久时间后开始减速过程
    /// </summary>
    public float time = 3.5f;
    /// <summary>
    /// 当前子物体最下面的子物体
    /// </summary>
    private Transform last;
    /// <summary>
    /// 子物体及其下标
    /// </summary>
    private int index;
    /// <summary>
    /// 是否开始减速的判定
    /// </summary>
    private bool bcheck;
    /// <summary>
    /// 是否开始减速的判定方法
    /// </summary>
    private bool bcheck_value;

    /// <summary>
    /// Home position of each active item in layout order: slot k sits at k times (height + 26) on
    /// y, with slot 0 at the origin.
    /// </summary>
    private List<Vector3> list_vec3 = new List<Vector3>();

    /// <summary>
    /// 是否正在播放加速减速动画
    /// </summary>
    private bool brun;

    /// <summary>
    /// 是否已经到头需要开始返回的判定
    /// </summary>
    private bool bback;

    /// <summary>
    /// Per-frame change to currentspeed while braking; RunCheck sets it negative.
    /// </summary>
    private float tempAccelete;

    /// <summary>
    /// 动画播放完成后的回调
    /// </summary>
    private System.Action callback;

    /// <summary>
    /// y轴偏移量
    /// </summary>
    public int changde_value = 4;

    /// <summary>
    /// 物体返回时过头的距离
    /// </summary>
    public float offsetY = 20;
    private Vector3 vector_up = Vector3.up;
    /// <summary>
    /// Maps a child's numeric name to its slot among active children; with child "1" inactive, "0"
    /// maps to 0 and "2" maps to 1.
    /// </summary>
    private Dictionary<int, int> id_order = new Dictionary<int, int>();

    // Use this for initialization
    void Start()
    {
        // Lays the items out first, so distance measures the real spacing; with fewer than two
        // active children list[1] throws.
        ResetItems(true);
        check_y = 0;
      
        distance = Mathf.Abs(list[0].transform.localPosition.y - list[1].transform.localPosition.y);

        last = list[count - 1];

    }

    /// <summary>
    /// 根据子物体里面存在的object重置
    /// </summary>
    /// <param name="isResetPos">是否需要重置子物体位置</param>
    public void ResetItems(bool isResetPos = false)
    {
        index_list.Clear();
        list_vec3.Clear();
        id_order.Clear();
        list.Clear();

        // Child "0" must exist; its height sets the spacing of every slot.
        var tempTrans = this.transform.Find("0");

        var height = tempTrans.GetComponent<RectTransform>().sizeDelta.y;

        Vector3 tempV3 = new Vector3(0 , height + 26 , 0);

        count = 0;
        for (int j = 0; j < this.transform.childCount; j++)
        {
            // Children are looked up by name, so they must be named 0 to childCount - 1; inactive
            // ones take no slot.
            var obj = this.transform.Find(j.ToString());
            if (obj.gameObject.activeSelf)
            {
                list.Add(obj);
                Vector3 v3;
                if (count == 0)
                {
                    v3 = Vector3.zero;
                }
                else
                {
                    v3 = count * tempV3;
                }

                if (isResetPos)
                {
                    obj.localPosition = v3;
                }

                index_list.Add(obj);
                list_vec3.Add(v3);
                id_order[j] = count;
                count++;

            }
        }
    }

    /// <summary>
    /// 重置播放动画的状态
    /// </summary>
    public void ResetStataus()
    {
        // Cancels a pending DelayCheck; currentspeed and item positions are left as they are.
        StopAllCoroutines();

        bcheck = false;
        bcheck_value = false;
        brun = false;
        bback = false;
        callback = null;
    }

    /// <summary>
    /// 重置子物体的位置并且重新第N个可以被检测的物体的下标
    /// </summary>
    public void ResetPosition()
    {
        for (int i = 0; i < count; i++)
        {
            index_list[i].localPosition = list_vec3[i];
        }
        //重置检测物体为第N个物体
        indexResetPos = 0;
        last = index_list[count - 1];
    }

    /// <summary>
    /// 播放动画的入口函数
    /// </summary>
    /// <param name="_index">第几个物体</param>
    /// <param name="_callback">动画播放结束后的回调方法</param>
    /// <param name="delay_time">延迟n秒后开始播放动画</param>
    public void Run(int _index , System.Action _callback , float delay_time)
    {
        if (!id_order.ContainsKey(_index))
        {
            Debug.LogError(string.Format(" looplist Run can't find id = {0}" , _index));
            return;
        }
        StopAllCoroutines();
        callback = _callback;
        index = id_order[_index];
        bcheck = false;
        bcheck_value = false;
        brun = true;
        // Overwrites the public time so DelayCheck waits this long; with zero no coroutine starts
        // and the reel keeps spinning until RunCheck is called.
        time = delay_time;
        if (delay_time != 0)
        {
            StartCoroutine(DelayCheck());
        }
    }

    void Update()
    {
        if (!brun)
        {
            return;
        }
        Move();
        ResetPos();
        Check();
    }

    /// <summary>
    /// 子物体的移动
    /// </summary>
    private void Move()
    {
        //改变自身位置

        float tempTime = 0.03f;

        //减速过程中
        if(bcheck)
        {
            if (index_list[index].localPosition.y > -offsetY && currentspeed > 0)
            {
                // Speed falls each frame but is floored at 2 while the target is above -offsetY;
                // the fixed 0.03 step makes every rate here per frame, not per second.
                currentspeed += tempAccelete * tempTime;
                if (currentspeed < 2)
                {
                    currentspeed = 2;
                }
            }
            if (bback)
            {
                currentspeed = -2;
            }
        }
        else
        {
            //增速过程中
            if (currentspeed < speed)
            {
                // With accelete 10 and speed 1 the speed goes 0.3, 0.6, 0.9, 1.2, and is clamped
                // back to 1 on the next frame.
                currentspeed += accelete * tempTime;

            }
            else if (currentspeed > speed)
            {
                currentspeed = speed;
            }
        }

        for (int i = 0; i < count; i++)
        {
            var t = list[i];
            t.localPosition -= vector_up * currentspeed;
        }
    }

    /// <summary>
    /// 下降过程中force层级中最下面的一个元素
    /// </summary>
    private void ResetPos()
    {
        // Items fall below -distance in list order from indexResetPos, which each layout sets to
        // the item in slot 0.
        if (list[indexResetPos].localPosition.y < -distance)
        {
            //循环列表的具体做法 是当前已触底的子物体的最上面一个的顶部y
            list[indexResetPos].localPosition = last.localPosition + new Vector3(0, distance, 0);
            //更改列表的最下面的物体
            last = list[indexResetPos];
            indexResetPos++;
            //一旦超出上限 物体的索引重置
            if (indexResetPos >= count)
            {
                indexResetPos = 0;
            }
        }

    }



    /// <summary>
    /// 子物体模拟匀速运动的行为的判定
    /// </summary>
    /// <returns></returns>
    private void Check()
    {
        if (!bcheck)
        {
            return;
        }
        if (!bcheck_value)
        {
            //整体速度开始变化,让整体速度较快,只留下所需要子物体减速
            if (index_list[index].localPosition.y > check_y)
            {
                // Reached only when the target started at or above check_y; braking is armed on
                // the first frame it is seen above check_y.
                bcheck_value = true;
            }
            return;
        }

        if (bcheck && bcheck_value)
        {
            if (index_list[index].localPosition.y < -offsetY && !bback)
            {
                // Only the target is pinned; from here on Move sets the speed to -2, so the reel
                // climbs until the target passes 0.
                index_list[index].localPosition = new Vector3(0, -offsetY, 0);
                bback = true;
            }
        }


        if (bback)
        {
            if (index_list[index].localPosition.y > 0)
            {
                index_list[index].localPosition = Vector3.zero;
                this.brun = false;
                this.bback = false;
                // The flags are cleared before the callback, so a Run started from it goes on.
                if (callback != null)
                {
                    callback();
                }
            }
        }

    }

    /// <summary>
    /// 延迟多少秒后开始运行动画
    /// </summary>
    /// <returns></returns>
    private IEnumerator DelayCheck()
    {
        yield return new WaitForSeconds(time);
        //由匀速转向减速过程
        RunCheck();
    }
    /// <summary>
    /// 当转向减速的过程后 开始下降的测试
    /// </summary>
    public void RunCheck()
    {
        // Picks the item for slot 0 so the target lands changde_value slots up; count 10,
        // changde_value 4 and index 2 give 10 - 4 + 2 = 8, so items 8, 9, 0, 1, 2… fill slots 0 to
        // 9 and item 2 sits in slot 4.
        int temp = index >= changde_value ? index - changde_value : count - changde_value + index;

        for (int i = 0; i < count; i++)
        {
            if (temp == count)
            {
                temp = 0;
            }
            this.index_list[temp].localPosition = list_vec3[i];
            temp++;
        }
        // temp ends where it started, or at count when it started at 0, hence the modulo; in the
        // example indexResetPos is 8, the bottom item, and last is item 7, the top one.
        indexResetPos = temp % count;
        last = index_list[temp - 1];

        bcheck = true;
        bback = false;
        bcheck_value = index_list[index].localPosition.y < check_y;
        // The divisor is the target's distance down to -offsetY; speed 1, y 400 and offsetY 20
        // give -sqrt(1 / 2 / 420) ≈ -0.0345. A divisor of zero or less yields infinity or NaN.
        tempAccelete = -Mathf.Sqrt((currentspeed * currentspeed) / 2f / (index_list[index].localPosition.y + offsetY));
    }
}
