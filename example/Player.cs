// The start: does the engine's part for the game's scripts on the stand-in (stubs/UnityEngine). It loads
// the scene, turns typed gestures into the event system's pointer events, runs the frames and prints
// what the screen would show.
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Example
{
	public static class Player
	{
		private static readonly Vector2 emptySpace = new Vector2(0, -450);

		public static void Main()
		{
			GameScene.Load();
			Engine.RunFrame();
			Console.WriteLine(State());
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				Console.WriteLine("> " + line);
				Play(line);
				Console.WriteLine(State());
			}
		}

		/// <summary>
		/// One gesture, then three seconds of frames.
		/// </summary>
		public static void Play(string line)
		{
			if (Do(line)) Frames(3f);
		}

		/// <summary>
		/// One gesture without frames: false when nothing happened.
		/// </summary>
		public static bool Do(string line)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			switch (words.FirstOrDefault())
			{
				case "drag" when words.Length == 2 || words.Length == 3:
					return Drag(words[1], words.Length == 3 ? words[2] : null);
				case "click" when words.Length == 2:
					return Click(words[1]);
				case "wait" when words.Length == 2 && float.TryParse(words[1], out var seconds):
					Frames(seconds);
					return false;
			}

			Console.WriteLine("unknown gesture: " + line);
			return false;
		}

		public static void Frames(float seconds)
		{
			for (int i = Mathf.RoundToInt(seconds / Engine.frameTime); i > 0; i--) Engine.RunFrame();
		}

		/// <summary>
		/// A pointer pressed on the item, dragged onto the target (or empty space) and released there.
		/// </summary>
		private static bool Drag(string itemName, string targetName)
		{
			var item = Find(itemName);
			if (item == null) return false;
			var target = targetName == null ? null : Find(targetName);
			if (targetName != null && target == null) return false;

			var pointer = new PointerEventData { position = target == null ? emptySpace : target.transform.position };
			Send<IPointerDownHandler>(item, handler => handler.OnPointerDown(pointer));
			Send<IBeginDragHandler>(item, handler => handler.OnBeginDrag(pointer));
			Send<IDragHandler>(item, handler => handler.OnDrag(pointer));
			Send<IPointerEnterHandler>(target, handler => handler.OnPointerEnter(pointer));
			Send<IPointerUpHandler>(item, handler => handler.OnPointerUp(pointer));
			Send<IDropHandler>(target, handler => handler.OnDrop(pointer));
			Send<IEndDragHandler>(item, handler => handler.OnEndDrag(pointer));
			Send<IPointerExitHandler>(target, handler => handler.OnPointerExit(pointer));
			return true;
		}

		/// <summary>
		/// The buttons, as the scene would wire them.
		/// </summary>
		private static bool Click(string name)
		{
			var manager = GameManager.instance;
			switch (name)
			{
				case "Twitter":
					manager.tweets.OnTwitterClick();
					return true;
				case "Name":
					GameObject.Find("ProjectName").GetComponent<ProjectNameGenerator>().GenerateNewName();
					return true;
				case "Room0":
				case "Room1":
					manager.SetToRoom(name[4] - '0');
					manager.OnRoomChanged();
					return true;
				case "Again":
					var again = Find(name);
					if (again == null) return false;
					again.GetComponent<SceneReload>().Reload();
					return true;
			}

			Console.WriteLine(name + " is no button");
			return false;
		}

		private static GameObject Find(string name)
		{
			var found = GameObject.Find(name);
			if (found == null) Console.WriteLine(name + " is not on the screen");
			return found;
		}

		/// <summary>
		/// The event goes to the enabled behaviours of a live, active object that handle it; an exception
		/// is logged and the gesture goes on.
		/// </summary>
		private static void Send<T>(GameObject target, Action<T> handle)
		{
			if (target == null || !target.activeInHierarchy) return;
			foreach (var handler in target.GetComponents<T>())
			{
				if (!(handler as Behaviour).isActiveAndEnabled) continue;
				try
				{
					handle(handler);
				}
				catch (Exception exception)
				{
					Debug.LogException(exception);
				}
			}
		}

		public static string State()
		{
			var manager = GameManager.instance;
			var crosses = manager.calendar.CrossContainer;
			var shown = Enumerable.Range(0, crosses.childCount).Count(i => crosses.GetChild(i).gameObject.activeSelf);
			var coins = Enumerable.Range(0, manager.wallet.transform.childCount).Select(i => manager.wallet.transform.GetChild(i).gameObject.name);
			var state = $"day {Calendar.currentDay}, crosses {shown} | attention {Bar(manager.attentionBar)} | credibility {Bar(manager.credibilityBar)}"
				+ $" | money {manager.money}: {string.Join(" ", coins)} | room {Array.FindIndex(manager.Rooms, room => room.activeSelf)}"
				+ $" | project \"{GameObject.Find("ProjectName").GetComponent<TextMeshProUGUI>().text}\"";
			var tweets = manager.tweets;
			if (tweets.popup.gameObject.activeSelf) state += $"\ntweets ({tweets.Notification.text}) {tweets.name.text}: {tweets.text.text}";
			if (GameObject.Find("WonPanel") != null) state += "\nWON";
			if (GameObject.Find("LostPanel") != null) state += "\nLOST";
			return state;
		}

		private static string Bar(UnityEngine.UI.Slider bar)
		{
			var color = bar.GetComponent<SliderColorSet>().image.color;
			return $"{bar.value:0.##} of {bar.maxValue} (colour {color.r:0.##} {color.g:0.##} {color.b:0.##})";
		}
	}
}
