using Actions;
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Money : MonoBehaviour
{
	public GameObject MoneyPrefab;

	public int currentMoney;

	private AudioSource _audioSource;
	
	
	/// <summary>
	/// Draws monys out of the <c>restMoney</c>. If you call draw(10), it will remove all coins but ten until <c>currentMoney</c>.
	/// </summary>
	/// <param name="restMoney">Number of existing coins to keep.</param>
	public void Draw(int restMoney, bool initDraw = false)
	{
		// Destroys every child except the last restMoney, e.g. 7 coins with restMoney 2 destroys
		// indices 4 down to 0 and keeps 2.
		for (var i = (transform.childCount - restMoney - 1); i >= 0; i--)
		{
			var child = transform.GetChild(i);
			// Immediate destruction so childCount is already reduced before new coins are created
			// below.
			DestroyImmediate(child.gameObject);
		}

		// Tops the kept coins up to currentMoney; if restMoney exceeds currentMoney, nothing is
		// added.
		for (var i = 0; i < (currentMoney - restMoney); i++)
		{
			var inst = Instantiate(MoneyPrefab, transform);
			if (!initDraw)
			{
				inst.GetComponent<Interactable>().lerpInFromLastAction = true;
			}

			inst.name = "Money-" + i;
		}
	}

	private void Awake()
	{
		_audioSource = gameObject.GetComponent<AudioSource>();
		currentMoney = 0;
		Draw(0, true);
	}

	public void AddMoney(int amount)
	{
		if (amount > 0) _audioSource.Play();
		currentMoney += amount;
		if (currentMoney < 0) currentMoney = 0;
		// Keeps the old coins so only new ones animate in, e.g. 3 coins plus 2 keeps 3 and creates
		// 2; spending keeps as many coins as are left, e.g. 3 coins minus 2 keeps 1.
		Draw(Mathf.Max((currentMoney-Mathf.Max(amount,0)),0));
	}

	public void RemoveSpecificMoney(Interactable bill)
	{
		currentMoney--;
		Destroy(bill.gameObject);
		_audioSource.Play();
		Draw(0);
	}

	public int GetMoney()
	{
		return currentMoney;
	}
}
