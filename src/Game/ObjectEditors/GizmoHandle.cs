/*
 * Base for handle components, holding the object they act on.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
	public class GizmoHandle : MonoBehaviour
	{
		protected GameObject m_Target;

		public void SetTarget( GameObject target )
		{
			m_Target = target;
		}
	}
}
