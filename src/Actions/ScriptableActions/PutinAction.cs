/*
 * For a matching source type, runs the base action and then passes the source to the shared wallet
 * rather than destroying it directly.
 */
namespace Actions.ScriptableActions
{
    using UnityEngine;
    
    [CreateAssetMenu(fileName = "PutinAction", menuName = "ScriptableObjects/PutinAction", order = 1)]
    public class PutinAction : Action
    {
        public override bool DoAction(Interactable source, Interactable target)
        {
            // Returns false for any other type before base behaviour or the wallet is touched.
            if (source.gameObject.GetComponent<Interactable>().type != interactableType)
            {
                return false;
            }
            
            base.DoAction(source, target);
            // Depends on GameManager.instance being set.
            GameManager.instance.wallet.RemoveSpecificMoney(source);
            return true;
        }
    }
}
