/*
 * For a matching source, applies the base effects, has the wallet remove the source as one unit of
 * money, and destroys the target; a mismatch returns false.
 */
using UnityEngine;

namespace Actions.ScriptableActions
{
	[CreateAssetMenu(fileName = "ChineseGuyAction", menuName = "ScriptableObjects/ChineseGuyAction", order = 1)]
	public class ChineseGuyAction : Action
	{
		public override bool DoAction(Interactable source, Interactable target)
		{
			if (source.gameObject.GetComponent<Interactable>().type != interactableType)
			{
				return false;
			}

			base.DoAction(source, target);
			GameManager.instance.wallet.RemoveSpecificMoney(source);
			Destroy(target.gameObject);
			return true;
		}
	}
}
