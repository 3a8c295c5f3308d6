/*
 * Lets callers reach an object's show/hide player without knowing its concrete type.
 */
namespace DRADEVO.Game
{
    public interface IHasToggleAnimationPlayer
    {
        ToggleAnimationPlayer ToggleAnimationPlayer { get; }
    }
}
