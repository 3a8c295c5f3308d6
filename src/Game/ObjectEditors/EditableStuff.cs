/*
 * Editable prop that instantiates a model from StuffModelTable under itself by model id, resizes
 * its collider to fit, and saves its transform together with that model id.
 */
using UnityEngine;
using DRADEVO.Databases;

namespace DRADEVO.Game.ObjectEditors
{
	public class EditableStuff : EditableObject
	{
		private GameObject m_Stuff;
		private int m_ModelId;
		
		public void CreateModel( int modelId )
		{
			m_ModelId = modelId;
			m_Stuff = Database.I.StuffModelTable.Find( modelId ).Instantiate( this.transform );

			GetComponent<EditableObjectCollider>().Resize();
		}
		
		public override ObjectSaveData ToSaveData()
		{
			var saveData = new StuffSaveData();
			saveData.FromTransform( this.transform );
			saveData.modelId = m_ModelId;
			return saveData;
		}
	}
}
