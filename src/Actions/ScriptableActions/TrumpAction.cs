/*
 * For a matching source type, runs the base action, clears a static flag shared through Tweets,
 * then destroys the source.
 */
namespace Actions.ScriptableActions
{
    using UnityEngine;
    
    [CreateAssetMenu(fileName = "TrumpAction", menuName = "ScriptableObjects/TrumpAction", order = 1)]
    public class TrumpAction : Action
    {
        public override bool DoAction(Interactable source, Interactable target)
        {
            // A mismatch returns false before the flag is changed.
            if (source.gameObject.GetComponent<Interactable>().type != interactableType)
            {
                return false;
            }

            base.DoAction(source, target);
            // The flag is static, so it stays false after the source is gone.
            Tweets.TrumpAlive = false;
            Destroy(source.gameObject);
            return true;
        }
    }
}
