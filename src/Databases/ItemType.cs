/*
 * Kinds of unlockable item, used to key user item rows.
 */
namespace DRADEVO.Databases
{
    public enum ItemType
    {
        Human,
        Stuff,
        Animation,
    }
}
