/*
 * Clears the current selection, as a command whose Enables returns false. It records the selected
 * id so Undo can select it again; if nothing was selected, the id stays -1 and Undo does nothing.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	public class UnselectCommand : Command
	{
		private ObjectContainer m_ObjectContainer;
		private int m_PrevSelectedObjectId = -1;
		
		public UnselectCommand() { }
		
		public UnselectCommand(ObjectContainer objectContainer) : this()
		{
			m_ObjectContainer = objectContainer;
		}
		
		public override bool Enables()
		{
			return false;
		}
		
		public override void Invoke()
		{
			if( m_ObjectContainer.Current != null )
			{
				m_PrevSelectedObjectId = m_ObjectContainer.Current.Id;
			}
			m_ObjectContainer.Unselect();
		}
		
		public override void Undo()
		{
			if( m_PrevSelectedObjectId != -1 )
			{
				m_ObjectContainer.Select( m_PrevSelectedObjectId );
			} 
		}
		
		public override void Redo()
		{
			m_ObjectContainer.Unselect();
		}
	}
}
