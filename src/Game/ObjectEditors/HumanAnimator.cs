/*
 * Plays or freezes an animation clip on a person, adding an Animation component the first time if
 * the object has none. Play resolves the clip by id, using an empty row for id 0, and registers
 * each clip under its name only once. It also records the row as current. Sample plays the clip,
 * then samples one normalized time to hold a pose.
 */
using UnityEngine;
using DRADEVO.Databases;

namespace DRADEVO.Game.ObjectEditors
{
	public class HumanAnimator : MonoBehaviour
	{
		private Animation m_Animation;
		private HumanAnimationRow m_CurrentHumanAnimation;
		
		private Animation Animation
		{
			get
			{
				if( m_Animation == null )
				{
					m_Animation = GetComponent<Animation>();
					if( m_Animation == null ) m_Animation = gameObject.AddComponent<Animation>();
				}
				return m_Animation;
			}
		}

		public HumanAnimationRow Current
		{
			get
			{
				return m_CurrentHumanAnimation;
			}
		}
		
		
		public bool Play( int animationId )
		{
			HumanAnimationRow row = animationId == 0 ? new HumanAnimationRow() : Database.I.HumanAnimationTable.Find( animationId );
			
			var clip = row == null ? null : row.LoadClip();

			if( clip == null )
			{
				Debug.LogErrorFormat( gameObject, "[{0}] Animation clip does not exist. animation id is {1}.", GetType().Name, animationId );
				// On failure, Current keeps the previous row.
				return false;
			}
			
			m_CurrentHumanAnimation = row;
			
			if( Animation.GetClip( clip.name ) == null )
			{
				Animation.AddClip( clip, clip.name );
			}
			
			Animation.clip = clip;
			Animation.Play( clip.name );
			return true;
		}
		
		public void Sample( int animationId, float normalizedTime = 0 )
		{
			if( Play( animationId ) )
			{
				Animation.Sample( normalizedTime );
			}
		}
	}
}
