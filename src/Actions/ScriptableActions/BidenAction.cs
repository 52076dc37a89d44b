/*
 * For a source of matching type, applies the base effects and destroys the source; any other
 * source is rejected with no effect.
 */
using UnityEngine;

namespace Actions.ScriptableActions
{
	[CreateAssetMenu(fileName = "BidenAction", menuName = "ScriptableObjects/BidenAction", order = 1)]
	public class BidenAction: Action
	{
		public override bool DoAction(Interactable source, Interactable target)
		{
			if (source.gameObject.GetComponent<Interactable>().type != interactableType)
			{
				return false;
			}

			base.DoAction(source, target);
			Destroy(source.gameObject);

			return true;
		}
	}
}
