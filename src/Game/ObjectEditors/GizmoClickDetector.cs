/*
 * Sits on each axis object of a handle and turns the mouse messages the object receives into
 * drag events carrying the screen positions where the drag started and where it is now.
 */
using System;
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	public class GizmoClickDetector : MonoBehaviour
	{
		public class DragInfo
		{
			public Vector3 startPosition;
			public Vector3 position;
		}

		public Camera gizmoCamera;

		public event Action onBeginDrag;
		public event Action<DragInfo, bool> onDrag;
		public event Action onEndDrag;

		private DragInfo m_DragInfo;

		private void OnMouseDown()
		{
			m_DragInfo = new DragInfo();
			m_DragInfo.startPosition = Input.mousePosition;
			m_DragInfo.position = Input.mousePosition;
			onBeginDrag?.Invoke();
		}

		private void OnMouseDrag()
		{
			if( m_DragInfo == null ) return;
			m_DragInfo.position = Input.mousePosition;
			onDrag?.Invoke( m_DragInfo, false );
		}

		private void OnMouseUp()
		{
			if( m_DragInfo == null ) return;
			m_DragInfo = null;
			onEndDrag?.Invoke();
		}
	}
}
