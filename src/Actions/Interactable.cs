/*
 * Scene object that carries an action and returns to a stored start position by easing toward it
 * each frame after a drag is released. When its action runs with a source and succeeds, the game
 * manager finishes the day.
 */
using UnityEngine;

namespace Actions
{
	public class Interactable : MonoBehaviour
	{
		public Action action;
		public InteractableType type;
		public Animation onActionAnimation;
		[HideInInspector] public bool lerpInFromLastAction;
		[HideInInspector] public bool isLerpBack;

		private Vector3 startPosition;

		private void OnEnable()
		{
			startPosition = transform.position;
			isLerpBack = false;
		}

		private void Update()
		{
			//Lerp back after drop
			if (isLerpBack)
			{
				// Keeps 95% of the remaining distance each frame, so 100 units away becomes 95,
				// then 90.25.
				transform.position = Vector3.Lerp(startPosition,transform.position,0.95f);

				//Enough lerping Stop 
				if ((startPosition - transform.position).magnitude < 1f)
				{
					transform.position = startPosition;
					isLerpBack = false;
				}
			}
		}

		public void DoAction(Interactable source)
		{
			if (action.DoAction(source, this))
			{
				GameManager.instance.ActionDone();
			}
		}

		public void LerpBack()
		{
			isLerpBack = true;
		}

		public void SetStartPosition(Vector3 position)
		{
			startPosition = position;
		}

		public void CancelLerpAndSetBackToStartPosition()
		{
			isLerpBack = false;

			transform.position = startPosition;
		}

		public void LerpIn()
		{
			if (lerpInFromLastAction)
			{
				if (ActionManager.instance.target != null)
				{
					lerpInFromLastAction = false;
					// Starts at the last action target, so the object eases from there to its
					// laid-out start position.
					transform.position = ActionManager.instance.target.transform.position;
					isLerpBack = true;
				}
	
			}
		}
	}
}
