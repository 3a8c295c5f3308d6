/*
 * Turns a light about the vertical axis by whole degrees.
 */
namespace DRADEVO.Game
{
    public interface ILighting
    {
        void TurnLeft(int angle);

        void TurnRight(int angle);
    }
}
