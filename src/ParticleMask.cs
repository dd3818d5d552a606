using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Events;


[RequireComponent(typeof(ParticleSystem))]
public class ParticleMask : MonoBehaviour
{
    public RectMask2D mask;
    public Material mt;
    public ScrollRect scrollRect;
    private UnityAction<Vector2> onScroll;

    // Use this for initialization
    void Start()
    {
        // Replaces any inspector material with the renderer's own material instance. Its shader
        // must read _ClipRect and _UseClipRect.
        mt = GetComponent<ParticleSystem>().GetComponent<Renderer>().material;
        //注册滑动监听
        onScroll = (Vector2 e) =>
        {
            setClip();
        };
        scrollRect.onValueChanged.AddListener(onScroll);
        // Sets the clip once at start as well as on every scroll change.
        setClip();

    }

    void OnDestroy()
    {
        // The scroll view may outlive this object, so the listener goes with it.
        scrollRect.onValueChanged.RemoveListener(onScroll);
    }

    /// <summary>
    /// 设置剪切的方法
    /// </summary>
    private void setClip()
    {

        Vector3[] v = new Vector3[4];
        mask.GetComponent<RectTransform>().GetWorldCorners(v);
        // Corners 0 and 2 are bottom-left and top-right, giving (minX, minY, maxX, maxY) in world
        // space.
        Vector4 clip = new Vector4(v[0].x, v[0].y, v[2].x, v[2].y);
        mt.SetVector("_ClipRect", clip);
        mt.SetFloat("_UseClipRect", 1);

    }
}
