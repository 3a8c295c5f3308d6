/*
 * One selectable button in a UISelector that carries an arbitrary parameter, an icon, a lock
 * overlay and a selected marker. Its setters return the item for chaining.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Game
{
    [RequireComponent(typeof(Button))]
    public class UISelectorItem : MonoBehaviour
    {
        //=================================================
        // Field
        object m_Parameter;

        [SerializeField]
        RawImage m_Icon;

        [SerializeField]
        Image m_LockedIcon;

        [SerializeField]
        GameObject m_Selected;

        //=================================================
        // MonoBehaviour
        private void Awake()
        {
            // Items start locked, so any creator that never calls SetLock(false) leaves the lock
            // overlay shown.
            SetLock(true);
        }

        //=================================================
        // Mutator
        public UISelectorItem SetParameter(object parameter)
        {
            m_Parameter = parameter;
            return this;
        }

        public object GetParameter()
        {
            return m_Parameter;
        }

        public UISelectorItem SetTexture(Texture texture)
        {
            m_Icon.texture = texture;
            return this;
        }

        public UISelectorItem SetLock(bool status)
        {
            // The icon is shown in both states; only the overlay changes.
            m_Icon.gameObject.SetActive(true);
            m_LockedIcon.gameObject.SetActive(status);
            return this;
        }

        public bool IsLock()
        {
            // The lock state is simply the overlay's own active flag.
            return m_LockedIcon.gameObject.activeSelf;
        }

        public UISelectorItem SetSelected(bool status)
        {
            m_Selected.SetActive(status);
            return this;
        }

        //=================================================
        // Event
        public UISelectorItem AddClickHandler(UnityEngine.Events.UnityAction<UISelectorItem> action)
        {
            // クリックされたら親に通知する
            GetComponent<Button>().onClick.AddListener(() => {
                // Each AddClickHandler call adds another listener, so handlers accumulate and run
                // in the order added. A null action is ignored at click time.
                if (action == null)
                {
                    return;
                }

                action.Invoke(this);
            });

            return this;
        }
    }
}
