using UnityEngine.Serialization;

namespace Actions
{
	public class ActionManager: UnityEngine.MonoBehaviour
	{
		private static ActionManager _instance;
		public Interactable target;
		public Interactable source;
		public static ActionManager instance => _instance;

		private void Awake()
		{
			if (_instance != null && _instance != this)
			{
				Destroy(this.gameObject);
				return;
			}

			_instance = this;
		}

		/// <summary>
		/// Requires target to be set; with nothing dragged (source null) nothing happens.
		/// </summary>
		public void DoAction()
		{
			if (!sourceIsOnDrag()) return;
			target.DoAction(source);
		}

		public bool sourceIsOnDrag()
		{
			return source != null;
		}
	}
}
