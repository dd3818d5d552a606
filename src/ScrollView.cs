/*
 * Holds only DSetElement, a delegate type that receives an element GameObject and its index.
 */
using UnityEngine;

public class ScrollView
{
	public delegate void DSetElement(GameObject element, int index);
}
