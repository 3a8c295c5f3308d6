/*
 * Sets one object's uniform scale by id as an undoable command (SetScale keeps it within 0.5..10),
 * remembering the scale it had.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	/// <summary>
	/// Create it through CommandManager.Create so the container constructor is chosen, then call
	/// SetParameter before Handle; the parameterless constructor leaves the container unset.
	/// </summary>
	public class ChangeScaleCommand : Command
	{
		private ObjectContainer m_ObjectContainer;
		private int m_ObjectId;
		private float m_Scale;
		private float m_PrevScale;

		public ChangeScaleCommand() { }

		public ChangeScaleCommand( ObjectContainer objectContainer ) : this()
		{
			m_ObjectContainer = objectContainer;
		}

		public ChangeScaleCommand SetParameter( int objectId, float scale )
		{
			m_ObjectId = objectId;
			m_Scale = scale;
			return this;
		}

		public override void Invoke()
		{
			// Each step looks the object up by id again, so an object removed since Invoke makes
			// Undo and Redo do nothing.
			EditableObject editableObject = m_ObjectContainer.Find( m_ObjectId );
			if( editableObject != null )
			{
				// The previous scale is captured only in Invoke; Redo reapplies the stored target.
				m_PrevScale = editableObject.GetCurrentScale();
				editableObject.SetScale( m_Scale );
			}
		}

		public override void Undo()
		{
			EditableObject editableObject = m_ObjectContainer.Find( m_ObjectId );
			if( editableObject != null )
			{
				editableObject.SetScale( m_PrevScale );
			}
		}

		public override void Redo()
		{
			EditableObject editableObject = m_ObjectContainer.Find( m_ObjectId );
			if( editableObject != null )
			{
				editableObject.SetScale( m_Scale );
			}
		}
	}
}
