// The start's scene: built in code as the engine would load it, under an inactive root with fields set
// and events wired, then activated, so that each Awake sees its fields as after loading a scene.
using Actions;
using Actions.ScriptableActions;
using Interactions;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Action = Actions.Action;

namespace Example
{
	public static class GameScene
	{
		/// <summary>
		/// The key under which Load registers Build and the name it then loads, so any later
		/// LoadScene of this name runs Build again.
		/// </summary>
		public const string sceneName = "Game";

		/// <summary>
		/// Gives the builder to the stand-in's SceneManager, so that a reload builds it again, and loads it.
		/// </summary>
		public static void Load()
		{
			SceneManager.AddScene(sceneName, Build);
			SceneManager.LoadScene(sceneName);
		}

		/// <summary>
		/// Every field and listener is set while the root is still inactive; a step added after the
		/// root is activated would come too late for a component that reads its fields on waking.
		/// </summary>
		private static void Build()
		{
			var root = new GameObject("Scene");
			root.SetActive(false);
			var scene = root.transform;

			var manager = Add<GameManager>("GameManager", scene);
			// Attention starts at 10 and credibility at 30, each on a bar from 0 to 100; the
			// tests' first screen expects exactly these values.
			manager.attentionBar = Bar("Attention", scene, -300, 10);
			manager.credibilityBar = Bar("Credibility", scene, 300, 30);
			Add<ActionManager>("ActionManager", scene);

			// Fourteen days and fourteen crosses, placed 20 apart from x 20 to 280; the tests read
			// the crosses by child index, so Cross-14 is child 13.
			var calendar = manager.calendar = Add<Calendar>("Calendar", scene, 0, 450);
			calendar.maxDays = 14;
			calendar.CrossContainer = Make("Crosses", calendar.transform, 0, 450).transform;
			for (int i = 1; i <= 14; i++) Make("Cross-" + i, calendar.CrossContainer, i * 20, 450);
			// When the calendar reports its last day done, the manager decides the ending, which
			// the tests see as the Won or Lost panel after day 14.
			calendar.onLastDayFinished.AddListener(manager.OnLastDay);

			var tweets = manager.tweets = Add<Tweets>("Twitter", scene, 450, 400);
			tweets.popup = Make("TweetPopup", scene, 450, 250).transform;
			tweets.image = tweets.popup.gameObject.AddComponent<Image>();
			tweets.name = Add<Text>("TweetName", tweets.popup, 450, 280);
			tweets.text = Add<TextMeshProUGUI>("TweetText", tweets.popup, 450, 250);
			// The badge count's Text sits inside a Badge object under the Twitter object, and the
			// last line of this block hides that Badge through the Text's parent.
			tweets.Notification = Add<Text>("BadgeCount", Make("Badge", tweets.transform, 470, 420).transform, 470, 420);
			tweets.ElonMuskSprite = new Sprite();
			tweets.TrumpSprite = new Sprite();
			// Popup and badge start hidden; the first screen expects no TweetPopup.
			tweets.popup.gameObject.SetActive(false);
			tweets.Notification.transform.parent.gameObject.SetActive(false);

			var wallet = manager.wallet = Add<Money>("Wallet", scene, -400, -350);
			// The wallet lays its coins in a row 40 apart, starting at its own position (-400,
			// -350), which the tests' Row helper reproduces.
			wallet.gameObject.AddComponent<MoneyLayoutGroup>().spacing = 40;
			var prefabs = Make("Prefabs", scene);
			// Prefabs is inactive, so the Money template made under it is not found on screen and
			// does not wake like the scene's items.
			prefabs.SetActive(false);
			wallet.MoneyPrefab = Item("Money", prefabs.transform, 0, InteractableType.Money);

			var project = Add<ProjectNameGenerator>("ProjectName", scene, 0, 400);
			project.text = project.gameObject.AddComponent<TextMeshProUGUI>();
			var wonPanel = Panel("WonPanel", scene);
			var lostPanel = Panel("LostPanel", scene);
			manager.won.AddListener(() => wonPanel.SetActive(true));
			manager.lost.AddListener(() => lostPanel.SetActive(true));

			var room0 = Make("Room0", scene).transform;
			var rakete = Add<Rakete>("Rocket", room0, 0, 350);
			rakete.animation = rakete.gameObject.AddComponent<Animation>();
			// Act's numbers are credibility, attention and money in that order: giving Elon the
			// Joint moves the bars from 10 and 30 to 25 and 20 and adds 2 coins.
			var elon = Character("Elon", room0, -300, InteractableType.Elon, Act<ElonAction>(InteractableType.Joint, -10, 15, 2));
			elon.onActionAnimation = elon.gameObject.AddComponent<Animation>();
			// Greta alone is made hittable, so she gets a Hittable in place of a Droppable.
			Character("Greta", room0, -100, InteractableType.Greta, Act<GretaAction>(InteractableType.Tea, 10, 5, 0), true);
			Character("Leonardo", room0, 100, InteractableType.Leonardo, Act<LeonardoAction>(InteractableType.WineGlass, 5, 10, 2));
			Character("GameStonks", room0, 300, InteractableType.Stonks, Act<GameStonksAction>(InteractableType.Stonks, 0, 5, 5));

			var room1 = Make("Room1", scene).transform;
			var capitol = Add<Capitol>("Capitol", room1, 0, 350);
			capitol.dateToStorm = 6;
			Character("Trump", room1, -300, InteractableType.Trump, Act<TrumpAction>(InteractableType.Amongus, -5, 10, 0));
			Character("Biden", room1, -150, InteractableType.Biden, Act<BidenAction>(InteractableType.Pencil, 10, 5, 0));
			// The capitol keeps BuffaloMan's object to check on its storm day, 6.
			capitol.buffoloMan = Character("BuffaloMan", room1, 0, InteractableType.BuffaloMan, Act<BuffaloManAction>(InteractableType.Brokoli, -5, 10, 0)).gameObject;
			Character("Putin", room1, 150, InteractableType.Putin, Act<PutinAction>(InteractableType.Money, -2, 5, 0));
			Character("ChineseGuy", room1, 300, InteractableType.ChineseGuy, Act<ChineseGuyAction>(InteractableType.Money, -5, 15, 0));
			// Only room 0 is active at the start; the order of Rooms gives the index that the
			// Room0 and Room1 buttons pass to SetToRoom.
			room1.gameObject.SetActive(false);
			manager.Rooms = new[] { room0.gameObject, room1.gameObject };
			// Both storm checks run on every new day.
			calendar.nextDayEvent.AddListener(rakete.CheckForStorm);
			calendar.nextDayEvent.AddListener(capitol.CheckForStorm);

			var top = Make("TopLayer", scene).transform;
			var items = Make("Items", scene).transform;
			var joint = Item("Joint", items, -300, InteractableType.Joint);
			// Only the joint moves to TopLayer while held, with its Animator paused, and it
			// returns to Items afterwards.
			var stopAnimation = joint.AddComponent<StopAnimation>();
			stopAnimation.animator = joint.AddComponent<Animator>();
			stopAnimation.newParent = top;
			Item("Tea", items, -200, InteractableType.Tea);
			Item("WineGlass", items, -100, InteractableType.WineGlass);
			// Stonks alone gets Movable in place of Draggable.
			Item("Stonks", items, 0, InteractableType.Stonks, true);
			Item("Amongus", items, 100, InteractableType.Amongus);
			Item("Pencil", items, 200, InteractableType.Pencil);
			Item("Brokoli", items, 300, InteractableType.Brokoli);

			root.SetActive(true);
		}

		private static Slider Bar(string name, Transform parent, float x, float value)
		{
			var slider = Add<Slider>(name, parent, x, 450);
			// maxValue must be set before value: the setter clamps to maxValue, still 1 by
			// default, so a start of 10 would become 1.
			slider.maxValue = 100;
			slider.value = value;
			var colorSet = slider.gameObject.AddComponent<SliderColorSet>();
			colorSet.slider = slider;
			// The fill image is coloured between zeroColor and oneColor by the bar's value; the
			// tests expect a value of 25 of 100 to give red 0.75 and green 0.25.
			colorSet.image = Add<Image>(name + "Fill", slider.transform, x, 450);
			colorSet.zeroColor = Color.red;
			colorSet.oneColor = Color.green;
			return slider;
		}

		/// <summary>
		/// A panel that hides itself on waking, with its Again button.
		/// </summary>
		private static GameObject Panel(string name, Transform parent)
		{
			var panel = Add<SetToZero>(name, parent).gameObject;
			Add<SceneReload>("Again", panel.transform, 0, -100);
			return panel;
		}

		/// <summary>
		/// The action is a plain object made with new, not a component, and carries the item it
		/// accepts and the three changes it applies.
		/// </summary>
		private static T Act<T>(InteractableType item, int credibility, int attention, int money) where T : Action, new()
		{
			return new T { interactableType = item, credibility = credibility, attention = attention, money = money };
		}

		/// <summary>
		/// Characters stand at y 200 and items at y -200, so a drag's target position always
		/// differs from the item's home.
		/// </summary>
		private static Interactable Character(string name, Transform room, float x, InteractableType type, Action action, bool hittable = false)
		{
			var interactable = Add<Interactable>(name, room, x, 200);
			interactable.type = type;
			interactable.action = action;
			if (hittable) interactable.gameObject.AddComponent<Hittable>();
			else interactable.gameObject.AddComponent<Droppable>();
			return interactable;
		}

		private static GameObject Item(string name, Transform parent, float x, InteractableType type, bool movable = false)
		{
			var interactable = Add<Interactable>(name, parent, x, -200);
			interactable.type = type;
			if (movable) interactable.gameObject.AddComponent<Movable>();
			else interactable.gameObject.AddComponent<Draggable>();
			return interactable.gameObject;
		}

		/// <summary>
		/// The position is set after the parent, so the given coordinates are where the object
		/// stands whatever its parent.
		/// </summary>
		private static GameObject Make(string name, Transform parent, float x = 0, float y = 0)
		{
			var gameObject = new GameObject(name);
			gameObject.transform.SetParent(parent);
			gameObject.transform.position = new Vector3(x, y, 0);
			return gameObject;
		}

		private static T Add<T>(string name, Transform parent, float x = 0, float y = 0) where T : Component
		{
			return Make(name, parent, x, y).AddComponent<T>();
		}
	}
}
