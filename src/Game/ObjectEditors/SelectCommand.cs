/*
 * Changes the selection to one object id, as a command whose Enables returns false. Invoke records
 * the previously selected id so Undo can reselect it, or clear the selection if there was none.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	public class SelectCommand : Command
	{
		private ObjectContainer m_ObjectContainer;
		private int m_ObjectId;
		/// <summary>
		/// -1 means nothing was selected before Invoke, which makes Undo unselect.
		/// </summary>
		private int m_PrevSelectedObjectId = -1;

		public SelectCommand() { }

		public SelectCommand(ObjectContainer objectContainer) : this()
		{
			m_ObjectContainer = objectContainer;
		}

		public override bool Enables()
		{
			return false;
		}
		
		
		
		public SelectCommand SetParameter( int objectId )
		{
			m_ObjectId = objectId;
			return this;
		}
		
		
		public override void Invoke()
		{
			if( m_ObjectContainer.Current != null )
			{
				m_PrevSelectedObjectId = m_ObjectContainer.Current.Id;
			}
			m_ObjectContainer.Select( m_ObjectId );
		}
		
		public override void Undo()
		{
			if( m_PrevSelectedObjectId == -1 )
			{
				m_ObjectContainer.Unselect();
			} 
			else 
			{
				m_ObjectContainer.Select( m_PrevSelectedObjectId );
			}
		}
		
		public override void Redo()
		{
			m_ObjectContainer.Select( m_ObjectId );
		}
	}
}
