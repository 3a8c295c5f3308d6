/*
 * Keeps one spawn description per object kind and exposes the one matching the selected
 * ObjectType; ForEach visits them in a fixed order, character first and then stuff.
 */
using System.Collections.Generic;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// Objectの構造体を管理する
    /// </summary>
    public class StructContainer
    {
        /// <summary>
        /// Holds the enum's default value until Select is called.
        /// </summary>
        private ObjectType m_SelectedObjectType;
        private List<ObjectStruct> m_ObjectStructs;
        private HumanStruct m_HumanStruct = new HumanStruct(HumanType.None, 0);
        private StuffStruct m_StruffStruct = new StuffStruct();

        public StructContainer()
        {
            m_ObjectStructs = new List<ObjectStruct>()
            {
                m_HumanStruct, 
                m_StruffStruct
            };
        }
        
        public ObjectStruct Current
        {
            get
            {
                switch (m_SelectedObjectType)
                {
                    case ObjectType.Human:
                        return m_HumanStruct;
                    case ObjectType.Stuff:
                        return m_StruffStruct;
                }
                // Any other selected type yields null, so callers of Current must handle that.
                return null;
            }
        }

        public void Select(ObjectType type)
        {
            m_SelectedObjectType = type;
        }

        public void ForEach(System.Action<ObjectStruct> action)
        {
            m_ObjectStructs.ForEach(action);
        }
    }
}
