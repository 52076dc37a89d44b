/*
 * Queues tweets from two persons and shows them in a popup as days pass. Each day queues a Trump
 * entry while TrumpAlive holds and an Elon entry once ElonHigh is set. The first queued entry is
 * shown at once, with a badge counting the entries queued. Clicks on the Twitter control show the
 * rest in order, and in play mode each tweet is removed from its list once shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class Tweets : MonoBehaviour
{
	public enum TwitterPerson
	{
		Elon,
		Trump
	}

	/// <summary>
	/// Static flags outlive a scene reload, unlike the instance fields.
	/// </summary>
	public static bool TrumpAlive = true;
	/// <summary>
	/// ElonAction sets this, and while it is true every DayPasses queues an Elon entry.
	/// </summary>
	public static bool ElonHigh = false;
	
	/// <summary>
	/// The list is serialized, so inspector values replace this default, and in play mode each Elon
	/// tweet shown is removed from it.
	/// </summary>
	[Header("Elon Musk")]
	public List<string> ElonMuskTweets = new List<string>
	{
		"My Twitter is pretty much complete nonsense at this point",
		"If life is a video game, the graphics are great, but the plot is confusing & the tutorial is way too long",
		"Nuke Mars!",
		"the color orange is named after the fruit",
		"Technically, alcohol is a solution",
		"We are literally a brain in a vat. The vat is your skull. Everything you think is real is an electrical signal. Feels so real though.",
		"When the zombie apocalypse happens, you’ll be glad you bought a flamethrower. Works against hordes of the undead or your money back!",
		"The rumor that I’m secretly creating a zombie apocalypse to generate demand for flamethrowers is completely false",
		"The rumor that I'm building a spaceship to get back to my home planet Mars is totally untrue",
		"Why is there no Flat Mars Society!?",
		"Apparently, there is this thing called \"Dad jokes\" and I make them",
		"If this works, I'm treating myself to a volcano lair. It's time.",
		"A ceiling is simply a floor from below",
		"Yeah. It's kinda disgusting, but my boys and I love it :)",
		"I love Twitter",
		"Don’t want to blow your mind, but I’m pretty weird. It’s time the world knew.",
		"His name is Gary & he’s a snail",
		"Gigafactory in units of hamster: 50 Billion",
		"Tesla stock price is too high imo",
		"I am selling almost all physical possessions. Will own no house.",
		"The coronavirus panic is dumb",
		"Turns out there’s more ways to use Autopilot than we imagined",
		"Model 3 was going to be called Model E, for obvious dumb humor reasons, but Ford sued to block it, so now it is S3X. Totally different :)",
		"I'm from South Africa, you dumbass.",
		"Should i write \"subscribe to @pewdiepie\" on the next @SpaceX rocket launch?",
		"Who controls the memes, controls the Universe",
	};

	public Sprite ElonMuskSprite;
	public string ElonMuskName = "Elon Musk";

	/// <summary>
	/// Follows the same removal rule as the Elon list, and once this list is empty GetTweet returns
	/// a fixed fallback line.
	/// </summary>
	[Header("Donald J. Trump")]
	public List<string> DonaldTrumpTweets = new List<string>
	{
		"I would like to extend my best wishes to all, even the haters and losers, on this special date, September 11th.",
		"Who wouldn't take Kate's picture and make lots of money if she does the nude sunbathing thing. Come on Kate!",
		"The concept of global warming was created by and for the Chinese in order to make US manufacturing non-competitive.",
		"Sorry losers and haters, but my I.Q. is one of the highest - and you all know it! Please don't feel so stupid or insecure, it's not your fault",
		"How amazing, the State Health Director who verified copies of Obama's \"birth certificate\" died in plane crash today. All others lived",
		"Obama's wind turbines kill \"13-39 million birds and bats every year!\" http://t.co/33vZUrkKu2 Save our bald eagles, symbol of our nation!",
		"Mexico will pay for the wall!",
		"North Korean Leader Kim Jong Un just stated that the \"Nuclear Button is on his desk at all times.\" Will someone from his depleted and food starved regime please inform him that I too have a Nuclear Button, but it is a much bigger & more powerful one than his, and my Button works!",
		"Crazy Joe Biden is trying to act like a tough guy. Actually, he is weak, both mentally and physically, and yet he threatens me, for the second time, with physical assault. He doesn't know me, but he would go down fast and hard, crying all the way. Don't threaten people Joe!",
		"Lowest rated Oscars in HISTORY. Problem is, we don't have Stars anymore - except your President (just kidding, of course)!",
		"The Lamestream Media is doing everything within their power to foment hatred and anarchy. As long as everybody understands what they are doing, that they are FAKE NEWS and truly bad people with a sick agenda, we can easily work through them to GREATNESS!",
		"Great. Most corrupt election in history, by far. We won!!!",
		"We are United in our effort to defeat the Invisible China Virus, and many people say that it is Patriotic to wear a face mask when you can’t socially distance. There is nobody more Patriotic than me, your favorite President! ",
		"Why would Kim Jong-un insult me by calling me \"old,\" when I would NEVER call him \"short and fat?\" Oh well, I try so hard to be his friend - and maybe someday that will happen!",
		"If the morons who killed all of those people at Charlie Hebdo would have just waited, the magazine would have folded - no money, no success!",
	};

	public string TrumpName = "Donald J. Trump";
	public Sprite TrumpSprite;
	
	/// <summary>
	/// The text shows the tweet, image and name show the person, Notification shows the queued
	/// count, and popup is the panel itself.
	/// </summary>
	[Header("References")]
	public TextMeshProUGUI text;
	public Image image;
	public Text name;
	public Text Notification;
	public Transform popup;

	/// <summary>
	/// Outside play mode, the Trump entry is queued whatever TrumpAlive says.
	/// </summary>
	public void DayPasses()
	{
		if (!Application.isPlaying || TrumpAlive)
			toTweetQueue.Enqueue(TwitterPerson.Trump);
		if (ElonHigh)
			toTweetQueue.Enqueue(TwitterPerson.Elon);

		// Shows the oldest entry at once, and the rest wait for OnTwitterClick. Entries left
		// unclicked from earlier days stay queued ahead of today's.
		if (toTweetQueue.Count > 0)
		{
			DrawTweets();
		}
	}

	public Queue<TwitterPerson> toTweetQueue = new Queue<TwitterPerson>();

	public void DrawTweets()
	{
		// The badge shows the count before the dequeue, so with two entries queued it reads 2
		// while the first of them is displayed.
		Notification.transform.parent.gameObject.SetActive(true);
		Notification.text = toTweetQueue.Count.ToString();

		popup.gameObject.SetActive(true);
		text.gameObject.SetActive(false);
		// GetTweet also sets the popup's sprite and name for the person whose tweet it picks.
		text.SetText(GetTweet(toTweetQueue.Dequeue()), true);
		text.gameObject.SetActive(true);
	}

	/// <summary>
	/// Picks a random tweet for the person and sets the image and name to match. The final empty
	/// return is reached only for values outside the enum's two members.
	/// </summary>
	public string GetTweet(TwitterPerson person)
	{
		switch (person)
		{
			case TwitterPerson.Elon:
				// Gives an index from 0 to Count-1, and with an empty list it returns 0, which the
				// next line does not index.
				int randomElon = Random.Range(0, ElonMuskTweets.Count);
				// With every Elon tweet used the popup shows his name over an empty tweet.
				var resultElon = ElonMuskTweets.Count > 0 ? ElonMuskTweets[randomElon] : "";
				image.sprite = ElonMuskSprite;
				name.text = ElonMuskName;
				// Only play mode uses up tweets, so calls in the editor leave the serialized list
				// unchanged.
				if (Application.isPlaying && ElonMuskTweets.Count > 0)
				{
					ElonMuskTweets.RemoveAt(randomElon);
				}

				return resultElon;
			case TwitterPerson.Trump:
				image.sprite = TrumpSprite;
				name.text = TrumpName;
				// Outside play mode, a fixed preview line is returned instead of a random tweet.
				if (!Application.isPlaying)
				{
					return "The BIG Protest Rally in Washington, D.C., will take place at 11.00 A.M. on January 6th. Locational details to follow. StopTheSteal!";
				}
				if (DonaldTrumpTweets.Count > 0)
				{
					
					int randomTrump = Random.Range(0, DonaldTrumpTweets.Count);
					var resultTrump = DonaldTrumpTweets[randomTrump];
					
					if (Application.isPlaying)
					{
						DonaldTrumpTweets.RemoveAt(randomTrump);
					}

					return resultTrump;					
				}
				else
				{
					// This fallback is returned once every Trump tweet has been shown.
					return "I'm dumb";
				}
		}

		return "";
	}

	/// <summary>
	/// Each click shows the next queued entry, with the badge counting it among those left. For
	/// example, with two queued, DayPasses shows badge 2, a click shows badge 1, and the next click
	/// closes both popup and badge.
	/// </summary>
	public void OnTwitterClick()
	{
		if (toTweetQueue.Count > 0)
		{
			DrawTweets();
		}
		else
		{
			Notification.transform.parent.gameObject.SetActive(false);
			popup.gameObject.SetActive(false);
		}
	}
}
