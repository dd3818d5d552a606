/*
 * Keeps this object's Image showing the same sprite as targetImage, copying it in Update whenever
 * the two differ.
 */
using UnityEngine;
using UnityEngine.UI;

public class FishShade : MonoBehaviour 
{
	private Image m_Image;
	public  Image targetImage;
	private Vector3 m_FishPos;
	private Transform m_TargetTs;
	// Use this for initialization
	void Start () {
		m_Image =  GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Nothing happens until Start has found an Image and a target is assigned.
		if (null == m_Image || null == targetImage ||
		    m_Image.sprite == targetImage.sprite
		    )
			return;

		if (null == m_TargetTs) {
			m_TargetTs = targetImage.transform.parent.transform;
		}

			m_Image.sprite = targetImage.sprite;
	}
}
