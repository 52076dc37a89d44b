/*
 * Plays the example scene with the same gesture strings that Player reads and checks what it
 * shows: day and crosses, both bars, money and coin positions, which objects are on screen, the
 * tweet popup and the end panels. The constructor sends console output into a log, resets the
 * statics that a scene reload would leave as they were, builds the scene and runs one frame, as
 * Player.Main does before its first state. Most gestures go through Play, which adds three seconds
 * of frames so that coins and items have settled; where a test must look in between, it calls
 * Player.Do and runs frames itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Actions;
using Example;
using Interactions;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Plays the example's scene with its gestures. One class, so the tests run one at a time; each starts a
	/// new scene with the scripts' statics as a new process has them.
	/// </summary>
	public class GameTests
	{
		/// <summary>
		/// Tests search this for lines the scripts print, such as the last day's or the rocket's.
		/// </summary>
		private readonly StringWriter log = new StringWriter();

		public GameTests()
		{
			Console.SetOut(log);
			// SceneManager.LoadScene keeps static fields, so without these resets a test would
			// start with the previous test's day, tweet flags, storm date and project name.
			Calendar.currentDay = 1;
			Tweets.TrumpAlive = true;
			Tweets.ElonHigh = false;
			Rakete.dateToStorm = 0;
			ProjectNameGenerator.projectName = "";
			Application.isPlaying = true;
			GameScene.Load();
			Engine.RunFrame();
		}

		private static GameManager game => GameManager.instance;

		/// <summary>
		/// A gesture that Player does not recognise runs no frames.
		/// </summary>
		private static void Play(params string[] gestures)
		{
			foreach (var gesture in gestures) Player.Play(gesture);
		}

		/// <summary>
		/// Hidden and destroyed objects both count as not shown: the inactive Room1 and a used item
		/// both give false here.
		/// </summary>
		private static bool Shown(string name)
		{
			return GameObject.Find(name) != null;
		}

		/// <summary>
		/// Each finished day shows one cross, so day 3 means 2 active crosses; the money must also
		/// match the wallet's coin count.
		/// </summary>
		private static void AssertScreen(int day, float attention, float credibility, int money)
		{
			var crosses = game.calendar.CrossContainer;
			Assert.Equal(day, Calendar.currentDay);
			Assert.Equal(day - 1, Enumerable.Range(0, crosses.childCount).Count(i => crosses.GetChild(i).gameObject.activeSelf));
			Assert.Equal(attention, game.attentionBar.value);
			Assert.Equal(credibility, game.credibilityBar.value);
			Assert.Equal(money, game.money);
			Assert.Equal(money, game.wallet.transform.childCount);
		}

		private static Vector3[] Coins()
		{
			var wallet = game.wallet.transform;
			return Enumerable.Range(0, wallet.childCount).Select(i => wallet.GetChild(i).position).ToArray();
		}

		/// <summary>
		/// The wallet stands at (-400, -350) with spacing 40, as GameScene builds it, so place 2 is
		/// (-320, -350, 0).
		/// </summary>
		private static Vector3 Row(int place)
		{
			return new Vector3(-400 + 40 * place, -350, 0);
		}

		/// <summary>
		/// The text is checked against a list rather than one string, since any tweet of that
		/// author is accepted.
		/// </summary>
		private static void AssertTweet(string badge, string name, List<string> from)
		{
			Assert.True(Shown("TweetPopup"));
			Assert.Equal(badge, game.tweets.Notification.text);
			Assert.Equal(name, game.tweets.name.text);
			Assert.Contains(game.tweets.text.text, from);
		}

		[Fact]
		public void StartShowsTheSceneValues()
		{
			AssertScreen(1, 10, 30, 0);
			Assert.NotEmpty(ProjectNameGenerator.projectName);
			Assert.Equal(ProjectNameGenerator.projectName, GameObject.Find("ProjectName").GetComponent<TextMeshProUGUI>().text);
			Assert.False(Shown("WonPanel") || Shown("LostPanel") || Shown("TweetPopup") || Shown("Room1"));
			Assert.True(Shown("Room0"));
		}

		/// <summary>
		/// Elon's action gives attention 10+15=25, credibility 30-10=20 and 2 coins on day 2; a
		/// wrong item and a drop with no item dragged both leave these values.
		/// </summary>
		[Fact]
		public void RightItemEndsTheDayAndWrongItemChangesNothing()
		{
			Play("drag Joint Elon");
			AssertScreen(2, 25, 20, 2);
			Assert.True(Shown("TweetPopup"));
			Play("drag Pencil Elon");
			AssertScreen(2, 25, 20, 2);
			Assert.True(Shown("Pencil") && Shown("Elon"));
			GameObject.Find("Leonardo").GetComponent<Droppable>().OnDrop(new PointerEventData());
			AssertScreen(2, 25, 20, 2);
		}

		/// <summary>
		/// Pencil is wrong for every character but Biden, whose own item it is, so Biden gets Tea;
		/// day 1 and the start values show that nothing happened.
		/// </summary>
		[Theory]
		[InlineData("Greta", "Pencil")]
		[InlineData("Leonardo", "Pencil")]
		[InlineData("GameStonks", "Pencil")]
		[InlineData("Trump", "Pencil")]
		[InlineData("Biden", "Tea")]
		[InlineData("BuffaloMan", "Pencil")]
		[InlineData("Putin", "Pencil")]
		[InlineData("ChineseGuy", "Pencil")]
		public void EveryActionRefusesAWrongItem(string character, string item)
		{
			if (!Shown(character)) Play("click Room1");
			Play($"drag {item} {character}");
			AssertScreen(1, 10, 30, 0);
			Assert.True(Shown(item) && Shown(character));
		}

		/// <summary>
		/// Do runs no frames, so the day has already changed when the gesture returns; the tea is
		/// still there after 5 seconds and gone by 7. Greta's +10 credibility and +5 attention give
		/// 40 and 15.
		/// </summary>
		[Fact]
		public void TouchingGretaFiresHerActionAndHerItemGoesAfterSixSeconds()
		{
			Player.Do("drag Tea Greta");
			Assert.Equal(2, Calendar.currentDay);
			Play("wait 5");
			Assert.True(Shown("Tea"));
			Play("wait 2");
			Assert.False(Shown("Tea"));
			AssertScreen(2, 15, 40, 0);
		}

		/// <summary>
		/// After three seconds both the Draggable pencil and the Movable stonks are home again;
		/// after one frame the pencil is still on its way, and a room change puts it home at once.
		/// </summary>
		[Fact]
		public void ItemsGlideHomeAndSnapHomeOnARoomChange()
		{
			var pencil = GameObject.Find("Pencil").transform;
			var stonks = GameObject.Find("Stonks").transform;
			var home = pencil.position;
			var stonksHome = stonks.position;
			Play("drag Pencil", "drag Stonks");
			Assert.Equal((home, stonksHome), (pencil.position, stonks.position));
			Player.Do("drag Pencil");
			Engine.RunFrame();
			Assert.NotEqual(home, pencil.position);
			Player.Do("click Room1");
			Assert.Equal(home, pencil.position);
		}

		/// <summary>
		/// Elon, Leonardo and GameStonks pay 2+2+5=9 coins; paying Putin one coin leaves 8 and
		/// keeps him, while paying ChineseGuy leaves 7 and removes him. BuffaloMan leaves with his
		/// item, while Biden and Trump stay.
		/// </summary>
		[Fact]
		public void CharactersHaveTheirOwnEffects()
		{
			Play("drag Joint Elon", "drag WineGlass Leonardo", "drag Stonks GameStonks");
			Assert.False(Shown("Joint") || Shown("WineGlass") || Shown("Stonks"));
			Play("click Room1", "drag Pencil Biden", "drag Amongus Trump", "drag Brokoli BuffaloMan");
			Assert.False(Shown("Pencil") || Shown("Amongus") || Shown("Brokoli") || Shown("BuffaloMan"));
			Assert.True(Shown("Biden") && Shown("Trump"));
			Play("drag Money-0 Putin");
			Assert.True(Shown("Putin"));
			Assert.Equal(8, game.money);
			Play("drag Money-0 ChineseGuy");
			Assert.False(Shown("ChineseGuy"));
			Assert.Equal(7, game.money);
		}

		/// <summary>
		/// One frame after GameStonks' action, his 5 new coins are all still at his position; three
		/// seconds later they fill places 0 to 4. Putin's -2 credibility and +5 attention then give
		/// 28 and 20 on day 3, and one coin less; AddMoney(-3) takes three coins without passing a
		/// day.
		/// </summary>
		[Fact]
		public void EarnedMoneyFliesInAsCoinsAndPayingTakesOne()
		{
			Player.Do("drag Stonks GameStonks");
			Engine.RunFrame();
			var gameStonks = GameObject.Find("GameStonks").transform.position;
			Assert.All(Coins(), coin => Assert.Equal(gameStonks, coin));
			Play("wait 3");
			Assert.Equal(Enumerable.Range(0, 5).Select(Row), Coins());
			Assert.True(game.wallet.GetComponent<AudioSource>().isPlaying);
			Play("click Room1", "drag Money-0 Putin");
			AssertScreen(3, 20, 28, 4);
			game.AddMoney(-3);
			AssertScreen(3, 20, 28, 1);
		}

		/// <summary>
		/// Elon's 2 coins have settled in places 0 and 1 when Leonardo's 2 appear at his position;
		/// with Leonardo's room hidden, paying one coin leaves 3 coins in places 0 to 2 after a
		/// single frame.
		/// </summary>
		[Fact]
		public void OnlyNewCoinsFlyInAndCoinsStayInTheRowWhenTheirCharacterLeft()
		{
			Play("drag Joint Elon");
			Player.Do("drag WineGlass Leonardo");
			Engine.RunFrame();
			var leonardo = GameObject.Find("Leonardo").transform.position;
			Assert.Equal(new[] { Row(0), Row(1), leonardo, leonardo }, Coins());
			Play("wait 3", "click Room1");
			Player.Do("drag Money-0 ChineseGuy");
			Engine.RunFrame();
			Assert.Equal(new[] { Row(0), Row(1), Row(2) }, Coins());
			Assert.Equal(3, game.money);
		}

		/// <summary>
		/// A new day brings a Trump and then an Elon tweet, and the badge goes from 2 to 1 as a
		/// click moves on; after the last one, popup and badge are both hidden. With Elon's list
		/// emptied, his tweet still comes, with empty text.
		/// </summary>
		[Fact]
		public void TweetsQueueDailyAndClicksShowTheNext()
		{
			var trump = game.tweets.DonaldTrumpTweets.ToList();
			var elon = game.tweets.ElonMuskTweets.ToList();
			Play("drag Joint Elon");
			AssertTweet("2", "Donald J. Trump", trump);
			Play("click Twitter");
			AssertTweet("1", "Elon Musk", elon);
			Play("click Twitter");
			Assert.False(Shown("TweetPopup") || Shown("Badge"));
			game.tweets.ElonMuskTweets.Clear();
			Play("drag Tea Greta", "click Twitter");
			AssertTweet("1", "Elon Musk", new List<string> { "" });
		}

		[Fact]
		public void EachTrumpTweetOnceThenImDumbAndNoneAfterTrumpsAction()
		{
			var shown = new List<string>();
			for (int i = 0; i < 16; i++)
			{
				game.tweets.DayPasses();
				shown.Add(game.tweets.text.text);
			}

			Assert.Equal(15, shown.Take(15).Distinct().Count());
			Assert.Equal("I'm dumb", shown[15]);
			Play("click Twitter", "click Room1", "drag Amongus Trump", "drag Pencil Biden");
			Assert.False(Shown("TweetPopup"));
			Assert.Empty(game.tweets.toTweetQueue);
		}

		/// <summary>
		/// Fourteen of the gestures finish a day each, taking the calendar to 15 with Cross-14
		/// (child 13) shown. The two cases differ only in when BuffaloMan is taken: on day 1,
		/// before the capitol's day-6 storm, the game is won, and later it is lost. After Biden's
		/// action Room0 can be showing again, as the rocket test shows, so Room1 is clicked a
		/// second time.
		/// </summary>
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void FinishingDayFourteenDecides(bool buffaloManFirst)
		{
			if (buffaloManFirst) Play("click Room1", "drag Brokoli BuffaloMan", "click Room0");
			Play("drag Joint Elon", "drag Tea Greta", "drag WineGlass Leonardo", "drag Stonks GameStonks", "click Room1",
				"drag Pencil Biden", "click Room1", "drag Amongus Trump");
			if (!buffaloManFirst) Play("drag Brokoli BuffaloMan");
			Play(Enumerable.Repeat("drag Money-0 Putin", 6).Append("drag Money-0 ChineseGuy").ToArray());
			Assert.Equal(15, Calendar.currentDay);
			Assert.True(game.calendar.CrossContainer.GetChild(13).gameObject.activeSelf);
			Assert.Contains("Last day finished", log.ToString());
			Assert.Equal(buffaloManFirst, Shown("WonPanel"));
			Assert.Equal(!buffaloManFirst, Shown("LostPanel"));
		}

		/// <summary>
		/// Attention 10+75=85 plus Elon's 15 reaches the bar's maximum of 100 and wins; credibility
		/// 30-20=10 minus Elon's 10 reaches 0 and loses, without waiting for day 14.
		/// </summary>
		[Theory]
		[InlineData(75, 0, "WonPanel")]
		[InlineData(0, -20, "LostPanel")]
		public void ABarAtItsEndDecidesDuringPlay(int attention, int credibility, string panel)
		{
			game.AddAttention(attention);
			game.AddCredibility(credibility);
			Play("drag Joint Elon");
			Assert.True(Shown(panel));
		}

		/// <summary>
		/// BuffaloMan is taken first, so the capitol does not storm; Elon's action ends day 2 and
		/// Biden's ends day 6, and with day 7 the rocket launches, Room0 shows and the rocket's
		/// animation and sound play. The actions bring attention from 10 to 10+10+15+5+10+5+5=60,
		/// so the bar's 85 holds 25 more.
		/// </summary>
		[Fact]
		public void RocketLaunchesFiveDaysAfterElonsAction()
		{
			Play("click Room1", "drag Brokoli BuffaloMan", "click Room0", "drag Joint Elon", "drag Tea Greta",
				"drag WineGlass Leonardo", "drag Stonks GameStonks", "click Room1");
			Assert.DoesNotContain("Launch rocket", log.ToString());
			Play("drag Pencil Biden");
			Assert.True(Shown("Room0") && !Shown("Room1"));
			Assert.Equal(85, game.attentionBar.value);
			Assert.True(GameObject.Find("Rocket").GetComponent<Animation>().isPlaying);
			Assert.True(GameObject.Find("Rocket").GetComponent<AudioSource>().isPlaying);
			Assert.Contains("Launch rocket", log.ToString());
		}

		/// <summary>
		/// Stonks' action begins day 6. At 0.9 seconds nothing has happened, and by 3.9 the storm
		/// has shown Room1 unless BuffaloMan was taken. Both paths give 45 from the actions, so the
		/// storm's -15 is 60 lower; it is read from game.attention because the slider stops at its
		/// minValue of 0.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void CapitolStormsASecondAfterDaySixBeginsOnlyWhileBuffaloManIsThere(bool buffaloManTaken)
		{
			Play("click Room1", buffaloManTaken ? "drag Brokoli BuffaloMan" : "drag Amongus Trump", "drag Pencil Biden",
				"click Room0", "drag Tea Greta", "drag WineGlass Leonardo");
			Player.Do("drag Stonks GameStonks");
			Player.Frames(0.9f);
			Assert.True(Shown("Room0"));
			Player.Frames(3f);
			Assert.Equal(!buffaloManTaken, Shown("Room1"));
			Assert.Equal(buffaloManTaken ? 45 : -15, game.attention);
		}

		[Fact]
		public void RoomButtonsSwitchRooms()
		{
			Play("click Room1");
			Assert.True(Shown("Trump") && !Shown("Elon"));
			Play("click Room0");
			Assert.True(Shown("Elon") && !Shown("Trump"));
		}

		/// <summary>
		/// Elon's -10 and then -20 bring credibility to 0, which loses; one second of frames passes
		/// before Again reloads, and the reload shows the start's values while the static project
		/// name carries over.
		/// </summary>
		[Fact]
		public void AgainStartsOverAndKeepsTheProjectName()
		{
			var name = ProjectNameGenerator.projectName;
			Play("drag Joint Elon");
			game.AddCredibility(-20);
			Play("wait 1", "click Again");
			Assert.False(Shown("LostPanel"));
			AssertScreen(1, 10, 30, 0);
			Assert.Equal(name, GameObject.Find("ProjectName").GetComponent<TextMeshProUGUI>().text);
		}

		/// <summary>
		/// The name button replaces the static name and shows the new one.
		/// </summary>
		[Fact]
		public void NameButtonGivesANewName()
		{
			ProjectNameGenerator.projectName = "Old";
			Play("click Name");
			Assert.NotEqual("Old", ProjectNameGenerator.projectName);
			Assert.Equal(ProjectNameGenerator.projectName, GameObject.Find("ProjectName").GetComponent<TextMeshProUGUI>().text);
		}

		/// <summary>
		/// The colour runs from red at 0 to green at the maximum: attention 25 of 100 gives red
		/// 0.75 and green 0.25, and credibility 20 gives 0.8 and 0.2.
		/// </summary>
		[Fact]
		public void BarColoursFollowTheirValues()
		{
			Play("drag Joint Elon");
			var attention = game.attentionBar.GetComponent<SliderColorSet>().image.color;
			var credibility = game.credibilityBar.GetComponent<SliderColorSet>().image.color;
			Assert.Equal((0.75f, 0.25f), (attention.r, attention.g));
			Assert.Equal((0.8f, 0.2f), (credibility.r, credibility.g));
		}

		/// <summary>
		/// While held, the joint's animator is off and the joint sits under TopLayer; on release it
		/// goes back under Items at sibling index 0, where it was made first.
		/// </summary>
		[Fact]
		public void HoldingTheJointPausesItsAnimationOnTheTopLayer()
		{
			var joint = GameObject.Find("Joint");
			var items = joint.transform.parent;
			var stopAnimation = joint.GetComponent<StopAnimation>();
			stopAnimation.OnPointerDown(new PointerEventData());
			Assert.False(stopAnimation.animator.enabled);
			Assert.Equal("TopLayer", joint.transform.parent.gameObject.name);
			stopAnimation.OnPointerUp(new PointerEventData());
			Assert.True(stopAnimation.animator.enabled);
			Assert.Same(items, joint.transform.parent);
			Assert.Equal(0, joint.transform.GetSiblingIndex());
		}

		/// <summary>
		/// During a drag the pencil neither catches rays nor takes drops, and ActionManager holds
		/// it as the source; ending the drag restores both and clears the source.
		/// </summary>
		[Fact]
		public void ADraggedItemIsNoTargetDuringItsDrag()
		{
			var pencil = GameObject.Find("Pencil");
			var draggable = pencil.GetComponent<Draggable>();
			draggable.OnBeginDrag(new PointerEventData());
			Assert.False(pencil.GetComponent<Image>().raycastTarget || pencil.GetComponent<Droppable>().enabled);
			Assert.Same(pencil.GetComponent<Interactable>(), ActionManager.instance.source);
			draggable.OnEndDrag(new PointerEventData());
			Assert.True(pencil.GetComponent<Image>().raycastTarget && pencil.GetComponent<Droppable>().enabled);
			Assert.Null(ActionManager.instance.source);
		}

		/// <summary>
		/// With isPlaying false, a day brings Trump's rally tweet even though TrumpAlive is false
		/// and ElonHigh is true, and the lists keep their 15 and 26 tweets.
		/// </summary>
		[Fact]
		public void EditorPreviewAlwaysQueuesTrumpAndKeepsTheLists()
		{
			Application.isPlaying = false;
			Tweets.TrumpAlive = false;
			Tweets.ElonHigh = true;
			game.tweets.DayPasses();
			Assert.Equal("Donald J. Trump", game.tweets.name.text);
			Assert.StartsWith("The BIG Protest Rally", game.tweets.text.text);
			game.tweets.OnTwitterClick();
			Assert.Equal("Elon Musk", game.tweets.name.text);
			Assert.Equal(15, game.tweets.DonaldTrumpTweets.Count);
			Assert.Equal(26, game.tweets.ElonMuskTweets.Count);
		}
	}
}
