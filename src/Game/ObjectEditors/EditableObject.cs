/*
 * Base for every placed object, which adds its own collider on Awake. Its EditMode property owns
 * the on-screen handle: Select sets Translate and Unselect sets None. Each real mode change
 * destroys the old handle, creates one for the new mode and raises onChangeEditMode. Subclasses
 * supply the save data.
 */
using UnityEngine;
using System;

namespace DRADEVO.Game.ObjectEditors
{
	public abstract class EditableObject : MonoBehaviour
	{
		public event Action<EditableObject> onClick;
		public event Action<EditMode> onChangeEditMode;
		public event Action onChangedTransform;

		private int m_Id;
		private GizmoHandler m_CurrentHandler;
		protected EditableObjectCollider m_Collider;
		private EditMode m_EditMode;
		
		public int Id
		{
			get
			{
				return m_Id;
			}
			
			set
			{
				m_Id = value;
			}
		}

		public EditMode EditMode
		{
			get
			{
				return m_EditMode;
			}
			set
			{
				bool updated = m_EditMode != value;
				m_EditMode = value;
				// Assigning the current mode again is ignored, so reselecting a selected object
				// keeps its existing handle.
				if( updated )
				{
					OnChangedEditMode( m_EditMode );
				}
			}
		}
		
		private void Awake()
		{
			m_Collider = gameObject.AddComponent<EditableObjectCollider>();
		}



		
		private void OnChangedEditMode( EditMode editMode )
		{
			if( m_CurrentHandler != null ) m_CurrentHandler.Delete();
			m_CurrentHandler = GizmoHandleFactory.I.Create( editMode, this.gameObject );
			onChangeEditMode?.Invoke( editMode );
			ObjectEditorEvents.I.InvokeChangeEditMode( editMode );
		}
		
		public void Select()
		{
			EditMode = EditMode.Translate;
		}
		
		public void Unselect()
		{
			EditMode = EditMode.None;
		}
		
		public void Delete()
		{
			Destroy( this.gameObject );
		}


		public void Click()
		{
			onClick?.Invoke( this );
		}

		private void OnMouseUpAsButton()
		{
			Click();
		}
		
		
		public Quaternion GetCurrentRotation()
		{
			return transform.localRotation;
		}
		
		public void SetRotation( Quaternion rotation )
		{
			transform.localRotation = rotation;
			onChangedTransform?.Invoke();
		}
		
		public void Rotate( Quaternion addRot )
		{
			// The added rotation is multiplied on the right, so it turns the object about its own
			// local axes.
			SetRotation( transform.localRotation * addRot );
		}
		
		public float GetCurrentScale()
		{
			return transform.localScale.x;
		}
		
		public void SetScale( float scale )
		{
			// Scale is uniform and kept between 0.5 and 10; for example, Scale(0.3) at 9.9 gives
			// 10, not 10.2.
			scale = Mathf.Clamp( scale, 0.5f, 10f );
			transform.localScale = Vector3.one * scale;
			onChangedTransform?.Invoke();
		}
		
		public void Scale( float addScale )
		{
			SetScale( GetCurrentScale() + addScale );
		}
		
		
		
		public abstract ObjectSaveData ToSaveData();
	}
}
