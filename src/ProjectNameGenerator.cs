/*
 * Shows a project name picked at random from a fixed list. The name is kept in a static field, so
 * it survives scene reloads, and Awake picks one only when none is stored yet.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Serialization;

public class ProjectNameGenerator : MonoBehaviour
{
	public static string projectName = "";
	public TextMeshProUGUI text;
	
	private void Awake()
	{
		if (string.IsNullOrWhiteSpace(projectName))
		{
			GenerateNewName();
		}
		else
		{
			text.text = projectName;
		}
	}

	public void GenerateNewName()
	{
		var options = new List<string>
		{
			"Smart toilet paper",
			"Blockchain Memes",
			"Crypto vacuum cleaner",
			"Procedural Friends & Fries",
			"Intelligent Pillow",
			"Lean Vibes",
			"Scrum Bags",
			"Human Computer Love",
			"VR AR EVERYR",
			"Shitcoin",
			"Business to Business to Business",
			"Embedded Beds",
			"Self-Supervised Suncreme",
			"BYOD - Bring your own Dog",
			"Carbon Based Yoghurt",
		};
		
		text.gameObject.SetActive(false);
		// Random.Range with integers excludes its upper bound, so any index from 0 to Count-1 can
		// come out.
		projectName = options[Random.Range(0, options.Count)];
		text.gameObject.SetActive(true);
		text.text = projectName;
	}
}
