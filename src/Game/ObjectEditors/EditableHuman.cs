/*
 * Editable person whose visible body follows HumanType. Assigning a different type deletes the old
 * Human, builds a new one under this transform and resizes the collider; assigning the same type
 * does nothing. Play samples a pose at its first frame and resizes again. ToSaveData stores the
 * transform and type, plus the animation id only when one has been played.
 */
using UnityEngine;
using DRADEVO.Databases;

namespace DRADEVO.Game.ObjectEditors
{
	public class EditableHuman : EditableObject
	{
		private HumanType m_HumanType;
		private Human m_CurrentHuman;

		public HumanType HumanType
		{
			get
			{
				return m_HumanType;
			}
			set
			{
				bool updated = m_HumanType != value;
				m_HumanType = value;
				if( updated )
				{
					OnChangedHumanType( m_HumanType );
				}
			}
		}
		
		
		
		private void OnChangedHumanType( HumanType humanType )
		{
			if( m_CurrentHuman != null ) 
			{
				m_CurrentHuman.Delete();
			}
			m_CurrentHuman = HumanFactory.I.Create( humanType, this.transform );
			m_Collider.Resize();
		}
		
		
		public void Play( int animationId )
		{
			if( m_CurrentHuman != null )
			{
				m_CurrentHuman.Sample( animationId, 0 );
				m_Collider.Resize();
			}
		}
		
		public int GetCurrentAnimationId()
		{
			return m_CurrentHuman.GetAnimationId();
		}
		
		
		public override ObjectSaveData ToSaveData()
		{
			var saveData = new HumanSaveData();
			saveData.FromTransform( this.transform );
			saveData.type = m_HumanType;
			HumanAnimationRow animation = m_CurrentHuman.GetComponent<HumanAnimator>().Current;
			if( animation != null )
			{
				saveData.animationId = animation.Id;
			}
			return saveData;
		}
	}
}
