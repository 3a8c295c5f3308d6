/*
 * ScriptableObject asset, loaded lazily from Resources under the name GizmoHandleFactory, that
 * maps each edit mode to a handle prefab. Create builds a GizmoHandler around that prefab for a
 * target object. Any mode without a prefab, including None, gives null, so leaving edit mode just
 * produces no handle.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	public class GizmoHandleFactory : ScriptableObject
	{
		private static GizmoHandleFactory instance;

		[SerializeField]
		private GameObject m_TranslatePrefab;
		
		[SerializeField]
		private GameObject m_RotatePrefab;
		
		[SerializeField]
		private GameObject m_ScalePrefab;

		public static GizmoHandleFactory I
		{
			get
			{
				if( instance == null )
				{
					instance = Resources.Load<GizmoHandleFactory>("GizmoHandleFactory");
				}
				return instance;
			}
		}
		

		public GameObject GetPrefab( EditMode editMode )
		{
			switch (editMode)
			{
			case EditMode.Translate:
				return m_TranslatePrefab;
			case EditMode.Rotate:
				return m_RotatePrefab;
			case EditMode.Scale:
				return m_ScalePrefab;
			}
			return null;
		}
		
		public GizmoHandler Create( EditMode editMode, GameObject target )
		{
			// When not in play mode nothing is spawned, so this returns null instead of adding
			// objects to the scene.
			if( !Application.isPlaying ) return null;

			GameObject prefab = GetPrefab(editMode);
			if( prefab == null ) return null;

			var gizmoHandler = new GameObject("GizmoHandler").AddComponent<GizmoHandler>();
			gizmoHandler.Initialize( editMode, prefab, target );
			
			float scale = 0.3f;
			gizmoHandler.gameObject.AddComponent<ConstantlyScale>().SetBaseScale( Vector3.one*scale );

			return gizmoHandler;
		}
	}
}
