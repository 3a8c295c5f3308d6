/*
 * Root of one on-screen handle. Initialize instantiates the prefab as a child, hands it the target
 * and gives every click detector that has no camera the main camera. Each frame, the root copies
 * the target's world position and rotation.
 */
using UnityEngine;
using DRADEVO.Databases;

namespace DRADEVO.Game.ObjectEditors
{
	public class GizmoHandler : MonoBehaviour
	{
		private GameObject m_Target;
		private GizmoHandle m_Handle;

		public void Initialize(EditMode editMode, GameObject prefab, GameObject target )
		{
			m_Target = target;
			m_Handle = Instantiate( prefab, this.transform ).GetComponent<GizmoHandle>();
			m_Handle.SetTarget( target );

			foreach (var c in m_Handle.GetComponentsInChildren<GizmoClickDetector>(true))
			{
				c.gizmoCamera = c.gizmoCamera == null ? Camera.main : c.gizmoCamera;
			}
		}
		
		private void Update()
		{
			SyncTransform();
		}
		
		private void SyncTransform()
		{
			if( m_Target != null )
			{
				this.transform.position = m_Target.transform.position;
				this.transform.rotation = m_Target.transform.rotation;
			}	
			
			if( m_Handle != null )
			{
				// Pinning the handle to the root's origin keeps it centred on the target.
				m_Handle.transform.localPosition = Vector3.zero;
			}
		}
		
		
		
		
		
		public void Delete()
		{
			Destroy( this.gameObject );
		}
	}
}
