/*
 * For a matching source, applies the base effects, destroys the source, makes each later day queue
 * an Elon tweet, and sets Rakete.dateToStorm five days ahead.
 */
using UnityEngine;

namespace Actions.ScriptableActions
{
	[CreateAssetMenu(fileName = "ElonAction", menuName = "ScriptableObjects/ElonAction", order = 1)]
	public class ElonAction: Action
	{
		public override bool DoAction(Interactable source, Interactable target)	
		{
			if (source.gameObject.GetComponent<Interactable>().type != interactableType)
			{
				return false;
			}

			base.DoAction(source, target);
			Destroy(source.gameObject);
			Tweets.ElonHigh = true;
			Rakete.dateToStorm = Calendar.currentDay + 5;
			return true;
		}
	}
}
