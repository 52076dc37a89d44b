/*
 * For a matching source only, applies the base effects and then destroys both source and target; a
 * mismatched source returns false and changes nothing.
 */
using UnityEngine;

namespace Actions.ScriptableActions
{
	[CreateAssetMenu(fileName = "BuffaloManAction", menuName = "ScriptableObjects/BuffaloManAction", order = 1)]
	public class BuffaloManAction : Action
	{
		public override bool DoAction(Interactable source, Interactable target)
		{
			if (source.gameObject.GetComponent<Interactable>().type != interactableType)
			{
				return false;
			}

			base.DoAction(source, target);
			Destroy(source.gameObject);
			Destroy(target.gameObject);
			return true;
		}
	}
}
