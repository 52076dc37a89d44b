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
		/// Requires target to be set; source may be null when nothing is dragged.
		/// </summary>
		public void DoAction()
		{
			target.DoAction(source);
		}

		public bool sourceIsOnDrag()
		{
			return source != null;
		}
	}
}
