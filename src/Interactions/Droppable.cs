/*
 * Turns a UI image into a drop target. While ActionManager reports a drag in progress, hovering
 * tints the image green, and leaving resets it to white. A drop hands this object's Interactable
 * to ActionManager as the target and runs the pending action.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Actions;

namespace Interactions
{
    [RequireComponent(typeof(Image), typeof(Interactable))]
    public class Droppable : MonoBehaviour, IDropHandler, IPointerEnterHandler, IPointerExitHandler
    {

        private Image image;

        private void Awake()
        {
            image = GetComponent<Image>();
        }

        public void OnDrop(PointerEventData eventData)
        {
            DropAction();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (ActionManager.instance.sourceIsOnDrag())
            {
                image.color = Color.green;
            }

        }

        public void OnPointerExit(PointerEventData eventData)
        {
            image.color = Color.white;
        }

        void DropAction()
        {
            // The target has to be assigned before DoAction so the action is applied to this
            // object.
            ActionManager.instance.target = GetComponent<Interactable>();
            ActionManager.instance.DoAction();
        }
    }
}
