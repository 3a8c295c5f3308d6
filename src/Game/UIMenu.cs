/*
 * Switches the game menu between four child containers (view, edit, selection and animation) by
 * activating one container's toggle animation and deactivating the rest. Selecting an object shows
 * the edit menu, while unselecting or closing a list returns to the view menu. The placement and
 * animation buttons open the selection container with freshly built item and category selectors.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DRADEVO.Game
{
    public class UIMenu : MonoBehaviour
    {
        //=================================================
        // Property
        private UIMenuViewContainer m_ViewContainer;
        private UIMenuEditContainer m_EditContainer;
        private UIMenuSelectionContainer m_SelectionContainer;
        private UIMenuAnimationContainer m_AnimationContainer;

        private List<IHasToggleAnimationPlayer> m_HasToggleAnimationPlayers = new List<IHasToggleAnimationPlayer>();

        //=================================================
        // MonoBehaviour
        void Start()
        {
            // GetComponentInChildren searches this object and its active children, so each
            // container must exist and be active when Start runs.
            m_HasToggleAnimationPlayers.Add( m_ViewContainer        = GetComponentInChildren<UIMenuViewContainer>() );
            m_HasToggleAnimationPlayers.Add( m_EditContainer        = GetComponentInChildren<UIMenuEditContainer>() );
            m_HasToggleAnimationPlayers.Add( m_SelectionContainer   = GetComponentInChildren<UIMenuSelectionContainer>() );
            m_HasToggleAnimationPlayers.Add( m_AnimationContainer   = GetComponentInChildren<UIMenuAnimationContainer>() );

            // The view menu is shown at start without playing the animation.
            Activate(m_ViewContainer).Immediate();
            
            m_ViewContainer.onDisposition += OnDisposition;
            m_EditContainer.onClickedAnimationButton += OnClickedAnimationButton;
            m_SelectionContainer.onClose += OnCloseSelection;
            m_AnimationContainer.onClose += OnCloseSelection;
        }

        void OnEnable()
        {
            // Subscriptions follow the enabled state, so a disabled menu ignores selection
            // changes.
            ObjectEditors.ObjectEditorEvents.I.onSelect += OnSelectEditableObject;
            ObjectEditors.ObjectEditorEvents.I.onUnselect += OnUnselectEditableObject;
        }
        
        void OnDisable()
        {
            ObjectEditors.ObjectEditorEvents.I.onSelect -= OnSelectEditableObject;
            ObjectEditors.ObjectEditorEvents.I.onUnselect -= OnUnselectEditableObject;
        }

        //=================================================
        // Functions
        ToggleAnimationPlayer Activate(IHasToggleAnimationPlayer activePlayer, float delay = 0f)
        {
            ToggleAnimationPlayer returnPlayer = null;

            // Example: Activate(m_EditContainer, 0.2f) starts the edit player with a 0.2 s delay
            // and deactivates the other three. The result is null if the argument is not in the
            // list.
            foreach(IHasToggleAnimationPlayer player in m_HasToggleAnimationPlayers)
            {
                if(player == activePlayer)
                {
                    player.ToggleAnimationPlayer.Activate().Delay(delay);
                    returnPlayer = player.ToggleAnimationPlayer;
                }
                else
                {
                    player.ToggleAnimationPlayer.Deactivate();
                }
            }
            return returnPlayer;
        }

        //=================================================
        // Event Handler
        private void OnDisposition()
        {
            // The human list is built first, matching the character item that UICategorySelector
            // pre-selects when one is unlocked.
            Activate(m_SelectionContainer, 0.2f);

            //=================================
            // 選択肢を初期化
            m_SelectionContainer.BuildSelector<UIHumanSelector>();

            // Each call builds a new category selector component, so this handler belongs only to
            // that instance.
            UICategorySelector categorySelector = m_SelectionContainer.BuildCategorySelector<UICategorySelector>();
            categorySelector.onSelected += (object parameter) => {
                // The parameter's type decides the list: a HumanRow rebuilds the human list, and a
                // StuffModelRow rebuilds the stuff list for its category.
                if (parameter is Databases.HumanRow)
                {
                    m_SelectionContainer.BuildSelector<UIHumanSelector>();
                }
                else if(parameter is Databases.StuffModelRow)
                {
                    Databases.StuffModelRow StuffModel = parameter as Databases.StuffModelRow;
                    m_SelectionContainer.BuildSelector<UIStuffModelSelector>(StuffModel.Category);
                }
            };
            
        }

        private void OnCloseSelection()
        {
            Activate(m_ViewContainer, 0.2f);

        }

        private void OnSelectEditableObject(ObjectEditors.EditableObject editableObject)
        {
            Activate(m_EditContainer, 0.2f);

        }

        private void OnUnselectEditableObject()
        {
            Activate(m_ViewContainer, 0.2f);
        }

        private void OnClickedAnimationButton()
        {
            // First() throws when the animation table has no categories.
            int defaultCategory = Databases.Database.I.HumanAnimationTable.Categories().First();

            Activate(m_SelectionContainer, 0.2f);

            m_SelectionContainer.BuildSelector<UIHumanAnimationSelector>(defaultCategory);

            UIHumanAnimationCategorySelector categorySelector = m_SelectionContainer.BuildCategorySelector<UIHumanAnimationCategorySelector>();
            categorySelector.onSelected += (int selectedCategory) => {
                m_SelectionContainer.BuildSelector<UIHumanAnimationSelector>(selectedCategory);
            };
        }
    }
}
