/*
 * Asset-configured action that, when the source's type matches the configured interactableType,
 * runs the base action and then destroys the source object.
 */
namespace Actions.ScriptableActions
{
    using UnityEngine;
    
    [CreateAssetMenu(fileName = "GameStonksAction", menuName = "ScriptableObjects/GameStonksAction", order = 1)]
    public class GameStonksAction : Action
    {
        public override bool DoAction(Interactable source, Interactable target)
        {
            // A mismatch returns false before the base action runs, so nothing changes.
            if (source.gameObject.GetComponent<Interactable>().type != interactableType)
            {
                return false;
            }

            base.DoAction(source, target);
            // Destroy without a delay removes the object at the end of the current frame.
            Destroy(source.gameObject);
            return true;
        }
    }
}
