/*
 * Runs the base action for a source whose type equals the configured interactableType, then
 * destroys the source immediately.
 */
namespace Actions.ScriptableActions
{
    using UnityEngine;
    
    [CreateAssetMenu(fileName = "LeonardoAction", menuName = "ScriptableObjects/LeonardoAction", order = 1)]
    public class LeonardoAction : Action
    {
        public override bool DoAction(Interactable source, Interactable target)
        {
            // Any other type returns false and leaves both objects untouched.
            if (source.gameObject.GetComponent<Interactable>().type != interactableType)
            {
                return false;
            }

            base.DoAction(source, target);
            // Removed at the end of the current frame.
            Destroy(source.gameObject);
            return true;
        }
    }
}
