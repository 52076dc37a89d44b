/*
 * After each vertical layout pass, stores each child's laid-out position as its start and lets
 * flagged children ease in from the last target.
 */
using Actions;
using UnityEngine;
using UnityEngine.UI;

public class MoneyLayoutGroup : HorizontalLayoutGroup
{
	public override void SetLayoutVertical()
	{
		base.SetLayoutVertical();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = this.transform.GetChild(i);
			child.GetComponent<Interactable>().SetStartPosition(child.position);
			child.GetComponent<Interactable>().LerpIn();
		}
	}
}
