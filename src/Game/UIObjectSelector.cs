/*
 * Shows one item per ObjectType value. On click, it rebuilds the same UISelector with either the
 * human list or the stuff category list.
 */
using UnityEngine;
using DRADEVO.Databases;
using DRADEVO.Game.ObjectEditors;

namespace DRADEVO.Game
{
    public class UIObjectSelector : UISelectorAbstract
    {
        //=================================================
        // MonoBehaviour
        void Start()
        {
            foreach (ObjectType row in System.Enum.GetValues(typeof(ObjectType)))
            {
                UISelectorItem item = Selector.Create();
                // The enum value is zero-padded to three digits, e.g. value 2 loads
                // Objects/ObjectType/o_002.
                item.SetParameter(row)
                    .SetTexture(Resources.Load<Texture>(string.Format("Objects/ObjectType/o_{0:D3}", (int)row)))
                    .AddClickHandler(OnSelected);
            }
        }

        //=================================================
        // Action
        private void OnSelected(UISelectorItem item)
        {
            // Build replaces this component with the new selector. Effect leaves the list
            // unchanged.
            switch((ObjectType)item.GetParameter())
            {
                case ObjectType.Human:
                    Selector.Build<UIHumanSelector>();
                    break;

                case ObjectType.Stuff:
                    Selector.Build<UIStuffCategorySelector>();
                    break;

                case ObjectType.Effect:
                    break;
            }

            
        }

    }
}
