/*
 * Base for scriptable actions: applying one queues its attention, credibility and money deltas on
 * the game manager and plays the target's animation if one is assigned.
 */
using UnityEngine;

namespace Actions
{
	public abstract class Action : ScriptableObject
	{
		[SerializeField] public int credibility;
		[SerializeField] public int attention;
		[SerializeField] public int money;
		
		[SerializeField] public InteractableType interactableType;
		
		public virtual bool DoAction(Interactable source, Interactable target)
		{
			GameManager.instance.AddAttention(attention);
			GameManager.instance.AddCredibility(credibility);
			GameManager.instance.AddMoney(money);

			if (target.onActionAnimation != null)
			{
				target.onActionAnimation.Play();
			}
			return true;
		}
	}
}
