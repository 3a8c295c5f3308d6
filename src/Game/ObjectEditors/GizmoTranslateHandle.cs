/*
 * Moves the target along its own right, up or forward axis while the matching axis object is
 * dragged. Each drag event starts from the position saved at drag begin and adds the whole screen
 * drag, converted to world space and projected onto the axis. This recomputes the total offset
 * rather than adding to the last frame. On drag end, one command carrying the start and final
 * positions goes to CommandManager, so a whole drag undoes as one step.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	public class GizmoTranslateHandle : GizmoHandle
	{
		[SerializeField]
		private float FloorSnapDistance = 0.2f;

		public GameObject xAxisObject;

		public GameObject yAxisObject;

		public GameObject zAxisObject;

		private Vector3 m_PrevPosition;

		public void Awake()
		{
			xAxisObject.GetComponent<GizmoClickDetector>().onBeginDrag += OnBeginDrag;
			yAxisObject.GetComponent<GizmoClickDetector>().onBeginDrag += OnBeginDrag;
			zAxisObject.GetComponent<GizmoClickDetector>().onBeginDrag += OnBeginDrag;

			xAxisObject.GetComponent<GizmoClickDetector>().onDrag += OnDragX;
			yAxisObject.GetComponent<GizmoClickDetector>().onDrag += OnDragY;
			zAxisObject.GetComponent<GizmoClickDetector>().onDrag += OnDragZ;
			
			xAxisObject.GetComponent<GizmoClickDetector>().onEndDrag += OnEndDrag;
			yAxisObject.GetComponent<GizmoClickDetector>().onEndDrag += OnEndDrag;
			zAxisObject.GetComponent<GizmoClickDetector>().onEndDrag += OnEndDrag;
		}

		private void Start()
		{
			DeactivatePlane( transform );
		}

		private void DeactivatePlane(Transform transform)
		{
			// Recurses through every descendant, switching off any object whose name contains
			// "plane".
			if( transform.name.Contains("plane")) transform.gameObject.SetActive( false );

			foreach (Transform child in transform)
			{
				DeactivatePlane( child );
			}
		}

		Vector3 SmoothDelta( Vector3 axis, Vector3 delta )
		{
			// Both screen points are projected at the camera's polar radius as depth, so the same
			// pixel drag moves the object further when the camera is further out.
			float depth = Camera.main.GetComponent<PolarTransform>().polar.radius;
			
			Vector3 a = Vector3.zero;
			Vector3 b = delta;
			a.z = depth;
			b.z = depth;

			Vector3 wa = Camera.main.ScreenToWorldPoint(a);
			Vector3 wb = Camera.main.ScreenToWorldPoint(b);

			Vector3 delta2d = wb - wa;
			Vector3 delta3d = axis * Vector3.Dot(axis, delta2d);
			return delta3d;
		}


		private void OnDragX( GizmoClickDetector.DragInfo info, bool pressingPlane )
		{
			Vector3 delta = info.position - info.startPosition;
			
			delta = SmoothDelta( m_Target.transform.right, delta );

			m_Target.transform.position = m_PrevPosition + delta;
		}

		private void OnDragY( GizmoClickDetector.DragInfo info, bool pressingPlane )
		{
			Vector3 delta = info.position - info.startPosition;

			delta = SmoothDelta( m_Target.transform.up, delta );
			
			Vector3 position = m_PrevPosition + delta;
			if( Mathf.Abs(position.y) < FloorSnapDistance )
			{
				position.y = 0;
			}
			
			m_Target.transform.position = position;
		}

		private void OnDragZ( GizmoClickDetector.DragInfo info, bool pressingPlane )
		{
			Vector3 delta = info.position - info.startPosition;
			
			delta = SmoothDelta( m_Target.transform.forward, delta );
			
			m_Target.transform.position = m_PrevPosition + delta;
		}
		
		
		
		
		private void OnBeginDrag()
		{
			m_PrevPosition = m_Target.transform.position;
		}
		
		private void OnEndDrag()
		{
			ChangePositionCommand command = CommandManager.I.Create<ChangePositionCommand>().SetParameter( m_Target.GetComponent<EditableObject>().Id, m_PrevPosition, m_Target.transform.position );
			CommandManager.I.Handle( command );
		}
	}
}
