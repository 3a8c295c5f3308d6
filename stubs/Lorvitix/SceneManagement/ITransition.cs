// Stands in for Lorvitix.SceneManagement's ITransition: what a scene change shows while it happens.
using UnityEngine;

namespace Lorvitix.SceneManagement
{
    public interface ITransition
    {
        // Each may return null: nothing to wait for.
        Coroutine In();
        Coroutine Out();
    }
}
