/*
 * Moves one object by id from one position to another as an undoable command; a drag that ends
 * where it began is not recorded.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	public class ChangePositionCommand : Command
	{
		private ObjectContainer m_ObjectContainer;
		private int m_ObjectId;
		private Vector3 m_From;
		private Vector3 m_To;

		public ChangePositionCommand() { }

		public ChangePositionCommand( ObjectContainer objectContainer ) : this()
		{
			m_ObjectContainer = objectContainer;
		}

		public ChangePositionCommand SetParameter( int objectId, Vector3 from, Vector3 to )
		{
			m_ObjectId = objectId;
			m_From = from;
			m_To = to;
			return this;
		}

		public override bool Enables()
		{
			return m_From != m_To;
		}

		public override void Invoke()
		{
			Apply( m_To );
		}

		public override void Undo()
		{
			Apply( m_From );
		}

		public override void Redo()
		{
			Apply( m_To );
		}

		private void Apply( Vector3 position )
		{
			EditableObject editableObject = m_ObjectContainer.Find( m_ObjectId );
			if( editableObject != null )
			{
				editableObject.transform.position = position;
			}
		}
	}
}
