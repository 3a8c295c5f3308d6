/*
 * Places a new person as an undoable command. Invoke creates the person from the stored
 * HumanStruct, applies the optional transform and remembers the id it was given. Undo looks up
 * that id and deletes the object. Redo creates the person again and forces the remembered id back
 * onto it.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	public class DispositionCommand : Command
	{
		private ObjectFactory m_ObjectFactory;
		private ObjectContainer m_ObjectContainer;
		private HumanStruct m_HumanStruct;
		private TransformData m_TransformData;
		private int m_ObjectId;

		public DispositionCommand() { }
		
		public DispositionCommand( ObjectFactory objectFactory, ObjectContainer objectContainer ) : this()
		{
			m_ObjectFactory = objectFactory;
			m_ObjectContainer = objectContainer;
		}
		
		public DispositionCommand SetParameter( HumanStruct humanStruct, TransformData transformData )
		{
			m_HumanStruct = humanStruct;
			m_TransformData = transformData;
			return this;
		}
		
		
		public override void Invoke()
		{
			EditableObject editableObject = m_ObjectFactory.Create( m_HumanStruct );
			if( editableObject != null && m_TransformData != null )
			{
				m_TransformData.ToTransform( editableObject.transform );
			}
			// The id is kept because the object itself is destroyed on Undo and replaced on Redo,
			// so only the id stays valid across both.
			m_ObjectId = editableObject.Id;
		}
		
		public override void Undo()
		{
			EditableObject editableObject = m_ObjectContainer.Find( m_ObjectId );
			if( editableObject != null )
			{
				m_ObjectContainer.Delete( editableObject );
			}
		}
		
		public override void Redo()
		{
			EditableObject editableObject = m_ObjectFactory.Create( m_HumanStruct );
			editableObject.Id = m_ObjectId;
			if( editableObject != null && m_TransformData != null )
			{
				m_TransformData.ToTransform( editableObject.transform );
			}
		}
	}
}
