/*
 * Deletes one editable object by id as an undoable command. Invoke snapshots the object's save
 * data before removing it, Undo rebuilds the object from that snapshot, and Redo deletes it again.
 * SetParameter must come before Invoke.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	public class DeleteObjectCommand : Command
	{
		private ObjectFactory m_ObjectFactory;
		private ObjectContainer m_ObjectContainer;
		private int m_ObjectId;
		private ObjectSaveData m_SaveData;

		public DeleteObjectCommand() { }

		public DeleteObjectCommand(ObjectFactory objectFactory, ObjectContainer objectContainer) : this()
		{
			m_ObjectFactory = objectFactory;
			m_ObjectContainer = objectContainer;
		}
		
		
		
		public DeleteObjectCommand SetParameter( int objectId )
		{
			m_ObjectId = objectId;
			return this;
		}
		
		
		
		public override void Invoke()
		{
			EditableObject editableObject = m_ObjectContainer.Find(m_ObjectId);
			if( editableObject != null )
			{
				m_SaveData = editableObject.ToSaveData();
				m_ObjectContainer.Delete( editableObject );
			}
		}
		
		public override void Undo()
		{
			EditableObject editableObject = m_ObjectFactory.Create( m_SaveData );
			// Restoring the old id lets Redo, and any other command holding this id, find the
			// recreated object.
			editableObject.Id = m_ObjectId;
		}
		
		public override void Redo()
		{
			EditableObject editableObject = m_ObjectContainer.Find( m_ObjectId );
			if( editableObject != null )
			{
				m_ObjectContainer.Delete( editableObject );
			}
		}
	}
}
