/*
 * Works like Draggable but leaves any Droppable alone. Dragging makes the object follow the
 * pointer, registers it as the action source and stops it blocking raycasts. On release, it clears
 * the source and eases back. Hovering tints it green.
 */
using Actions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Interactions
{
	[RequireComponent(typeof(Image), typeof(Interactable))]
	public class Movable : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerEnterHandler,
		IPointerExitHandler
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
			image.raycastTarget = false;

			ActionManager.instance.source = interactable;

			// Stops any easing left over from an earlier release, so it does not fight the pointer
			// during this drag.
			interactable.isLerpBack = false;
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			// Cleared on release, so a later drop with nothing dragged does nothing.
			ActionManager.instance.source = null;
			image.raycastTarget = true;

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
