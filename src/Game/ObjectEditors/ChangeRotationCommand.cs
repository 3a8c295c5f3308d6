/*
 * Sets one object's local rotation by id as an undoable command, remembering the rotation it had.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	/// <summary>
	/// Create it through CommandManager.Create so the container constructor is chosen, then call
	/// SetParameter before Handle; the parameterless constructor leaves the container unset.
	/// </summary>
	public class ChangeRotationCommand : Command
	{
		private ObjectContainer m_ObjectContainer;
		private int m_ObjectId;
		private Quaternion m_Rotation;
		private Quaternion m_PrevRotation;

		public ChangeRotationCommand() { }

		public ChangeRotationCommand( ObjectContainer objectContainer ) : this()
		{
			m_ObjectContainer = objectContainer;
		}

		public ChangeRotationCommand SetParameter( int objectId, Quaternion rotation )
		{
			m_ObjectId = objectId;
			m_Rotation = rotation;
			return this;
		}

		public override void Invoke()
		{
			// A missing id makes each step do nothing, because every step looks the object up
			// again rather than keeping a reference.
			EditableObject editableObject = m_ObjectContainer.Find( m_ObjectId );
			if( editableObject != null )
			{
				// The previous rotation is captured only in Invoke; Redo reapplies the stored
				// target without capturing again.
				m_PrevRotation = editableObject.GetCurrentRotation();
				editableObject.SetRotation( m_Rotation );
			}
		}

		public override void Undo()
		{
			EditableObject editableObject = m_ObjectContainer.Find( m_ObjectId );
			if( editableObject != null )
			{
				editableObject.SetRotation( m_PrevRotation );
			}
		}

		public override void Redo()
		{
			EditableObject editableObject = m_ObjectContainer.Find( m_ObjectId );
			if( editableObject != null )
			{
				editableObject.SetRotation( m_Rotation );
			}
		}
	}
}
