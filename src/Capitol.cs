/*
 * When the broadcast day equals dateToStorm and buffoloMan still exists, schedules through
 * Rakete.DoLater with argument 1 a switch to room 1, a 60-point attention loss and onStorm.
 */
using UnityEngine;
using UnityEngine.Events;

public class Capitol : MonoBehaviour
{
	public int dateToStorm;
	public UnityEvent onStorm;
	public GameObject buffoloMan;

	public void CheckForStorm(int current)
	{
		if (current == this.dateToStorm)
		{
			if (buffoloMan != null)
			{
				GameManager.instance.StartCoroutine(Rakete.DoLater(1, () =>
				{
					GameManager.instance.SetToRoom(1);
					GameManager.instance.AddAttention(-60);
					onStorm.Invoke();		
				}));
			}
		}
	}
}
