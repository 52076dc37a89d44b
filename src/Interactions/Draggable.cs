/*
 * Lets a UI object be dragged as an action source. While it is dragged, it follows the pointer, is
 * registered as the action manager's source, and stops blocking raycasts, and its own Droppable is
 * switched off, so the object underneath gets the drop. On release, it clears the source and eases
 * back to its start position. Hovering tints it green.
 */
using Actions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Interactions
{
	[RequireComponent(typeof(Image),typeof(Interactable), typeof(Droppable))]
	public class Draggable : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerEnterHandler, IPointerExitHandler
	{
		private Image image;
		private Interactable interactable;

		private void Awake()
		{
			image = GetComponent<Image>();
			interactable = GetComponent<Interactable>();
		}

		public void OnBeginDrag(PointerEventData eventData)
		{
			GetComponent<Droppable>().enabled = false;
			image.raycastTarget = false;
			
			ActionManager.instance.source = interactable;
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			GetComponent<Droppable>().enabled = true;
			image.raycastTarget = true;
			
			// The event system delivers the drop before end-drag, so the target still saw this
			// source.
			ActionManager.instance.source = null;
			
			//The Interactable Script will read the new source and return to its position smootly.
			interactable.LerpBack();
		}

		public void OnDrag(PointerEventData eventData)
		{
			MovePositionTo(eventData.position);
		}

		public void OnPointerEnter(PointerEventData eventData)
		{
			SetImageColor(Color.green);
		}

		public void OnPointerExit(PointerEventData eventData)
		{
			SetImageColor(Color.white);
		}

		private void SetImageColor(Color color)
		{
			image.color = color;
		}

		private void MovePositionTo(Vector3 newPosition)
		{
			transform.position = newPosition;
		}
	}
}
