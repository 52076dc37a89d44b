/*
 * Counts days in a static counter that Awake resets to 1, and shows one cross per finished day.
 * Finishing a day redraws the crosses, fires the last-day event when the count passes maxDays,
 * then broadcasts the new day.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;

public class Calendar : MonoBehaviour
{
	public int maxDays = 14;
	public static int currentDay = 1;
	
	public UnityEvent onLastDayFinished;
	public UnityEvent<int> nextDayEvent;
	public Transform CrossContainer;

	public void FinishDay()
	{
		currentDay++;
		Draw();
		
		if (currentDay == maxDays+1)
		{
			Debug.Log("Last day finished");
			onLastDayFinished.Invoke();
		}
		
		nextDayEvent.Invoke(currentDay);
	}

	public void Draw()
	{
		for (int i = 0; i < CrossContainer.childCount; i++)
		{
			CrossContainer.GetChild(i).gameObject.SetActive(i < (currentDay-1));
		}
	}

	private void Awake()
	{
		currentDay = 1;
		Draw();
	}
}
