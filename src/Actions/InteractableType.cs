/*
 * Names the kinds of interactable objects; each action compares a source's type against its
 * configured value before running.
 */
namespace Actions
{
  
 
    public enum InteractableType
    {
        /// <summary>
        /// Unity saves enum fields as integers, so inserting or reordering members shifts values
        /// already stored in assets.
        /// </summary>
        Pencil,
        Brokoli,
        Stonks,
        Elon,
        Money,
        Joint,
        Trump,
        Biden,
        BuffaloMan,
        Tea,
        Putin,
        Amongus,
        ChineseGuy,
        Glass,
        Greta,
        Leonardo,
        WineGlass
    }
}
