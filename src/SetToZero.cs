/*
 * On Awake, moves the RectTransform onto its anchors and deactivates the object.
 */
using UnityEngine;

public class SetToZero : MonoBehaviour
{
	private void Awake()
	{
		GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
		gameObject.SetActive(false);
	}
}
