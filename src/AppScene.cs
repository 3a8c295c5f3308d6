/*
 * Common abstract base for this game's scenes, adding nothing to Scene.
 */
using DRADEVO.Databases;
using Lorvitix.SceneManagement;

namespace DRADEVO
{
    public abstract class AppScene : Scene
    {
    }
}
