/*
 * Base for item selectors: Awake caches the UISelector on the same object, which the attribute
 * requires. Build stores a Parameter that Start reads later.
 */
using UnityEngine;
using DRADEVO.Databases;
using DRADEVO.Game.ObjectEditors;

namespace DRADEVO.Game
{
    [RequireComponent(typeof(UISelector))]
    public class UISelectorAbstract : MonoBehaviour
    {
        protected UISelector Selector { get; private set; }

        /// <summary>
        /// Set after Awake and before Start; null when Build got no parameter.
        /// </summary>
        protected object Parameter { get; private set; }

        protected virtual void Awake()
        {
            this.Selector = this.gameObject.GetComponent<UISelector>();
        }

        public void SetParameter(object parameter)
        {
            this.Parameter = parameter;
        }
    }
}
