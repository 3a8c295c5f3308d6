/*
 * Poses one character by id as an undoable command, remembering the animation id it had.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	/// <summary>
	/// Create it through CommandManager.Create so the container constructor is chosen, then call
	/// SetParameter before Handle; the parameterless constructor leaves the container unset.
	/// </summary>
	public class ChangeAnimationCommand : Command
	{
		private ObjectContainer m_ObjectContainer;
		private int m_ObjectId;
		private int m_AnimationId;
		private int m_PrevAnimationId;

		public ChangeAnimationCommand() { }

		public ChangeAnimationCommand( ObjectContainer objectContainer ) : this()
		{
			m_ObjectContainer = objectContainer;
		}

		public ChangeAnimationCommand SetParameter( int objectId, int animationId )
		{
			m_ObjectId = objectId;
			m_AnimationId = animationId;
			return this;
		}

		public override void Invoke()
		{
			EditableHuman editableHuman = m_ObjectContainer.Find( m_ObjectId ) as EditableHuman;
			// An id that does not map to an EditableHuman, whether missing or another kind of
			// object, makes the step do nothing.
			if( editableHuman != null )
			{
				// The previous id is captured only in Invoke; Redo reuses the stored ids and does
				// not capture again.
				m_PrevAnimationId = editableHuman.GetCurrentAnimationId();
				editableHuman.Play( m_AnimationId );
			}
		}

		public override void Undo()
		{
			EditableHuman editableHuman = m_ObjectContainer.Find( m_ObjectId ) as EditableHuman;
			if( editableHuman != null )
			{
				editableHuman.Play( m_PrevAnimationId );
			}
		}

		public override void Redo()
		{
			EditableHuman editableHuman = m_ObjectContainer.Find( m_ObjectId ) as EditableHuman;
			if( editableHuman != null )
			{
				editableHuman.Play( m_AnimationId );
			}
		}
	}
}
