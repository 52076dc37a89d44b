/*
 * While pressed, freezes the animator and moves the object under newParent. On release, it
 * restarts the animator and puts the object back at its old parent and sibling index, which
 * restores the draw order.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class StopAnimation : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
	public Animator animator;
	public Transform newParent;
	private Transform oldParent;
	private int siblingIndex;
	public void Awake()
	{
		animator.enabled = true;
	}

	public void OnPointerDown(PointerEventData eventData)
	{
		animator.enabled = false;
		oldParent = transform.parent;
		siblingIndex = transform.GetSiblingIndex();
		transform.SetParent(newParent);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		animator.enabled = true;
		transform.SetParent(oldParent);
		transform.SetSiblingIndex(siblingIndex);
	}
}
