/*
 * Asset-configured action that runs the base action for a matching source type, then removes the
 * source after a delay instead of at once.
 */
namespace Actions.ScriptableActions
{
    using UnityEngine;
    
    [CreateAssetMenu(fileName = "GretaAction", menuName = "ScriptableObjects/GretaAction", order = 1)]
    public class GretaAction : Action
    {
        public override bool DoAction(Interactable source, Interactable target)
        {
            // Non-matching sources return false before any side effect.
            if (source.gameObject.GetComponent<Interactable>().type != interactableType)
            {
                return false;
            }
            
            base.DoAction(source, target);
            // The source stays in the scene for six seconds after the action succeeds, then is
            // destroyed.
            Destroy(source.gameObject, 6f);
            return true;
        }
    }
}
