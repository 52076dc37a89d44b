/*
 * Acts as a hover-triggered target. Entering it during a drag tints this image and its children
 * green, then makes this object's Interactable the ActionManager target and runs the action at
 * once, with no release needed. Leaving resets every tint to white.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Actions;

namespace Interactions
{
    [RequireComponent(typeof(Image), typeof(Interactable))]
    public class Hittable : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
    {

        private Image image;

        private void Awake()
        {
            image = GetComponent<Image>();
        }

        void Hit()
        {
            HitAction();
        }

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (ActionManager.instance.sourceIsOnDrag())
            {
                SetImageColor(Color.green);
                // The hit fires on every pointer entry during a drag, so sweeping across the
                // object repeatedly triggers the action repeatedly.
                Hit();
            }

        }

        public void OnPointerExit(PointerEventData eventData)
        {
            SetImageColor(Color.white);
        }

        void HitAction()
        {
            ActionManager.instance.target = GetComponent<Interactable>();
            ActionManager.instance.DoAction();
        }

        private void SetImageColor(Color color)
        {
            image.color = color;
            // Only direct children are tinted, and each one needs an Image component.
            for (int i = 0; i < transform.childCount; i++)
            {
                transform.GetChild(i).GetComponent<Image>().color = color;
            }
        }
    }
}
