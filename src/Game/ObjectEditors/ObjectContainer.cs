/*
 * Tracks every editable object in the editor and which one is selected. Select and Unselect drive
 * each object's own selection state and raise the shared editor events. The container also builds
 * save data lists and clears the scene.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// Editor中のObjectを管理する
    /// </summary>
    public class ObjectContainer : MonoBehaviour
    {
        /// <summary>
        /// At most one object is selected; null means none.
        /// </summary>
        private EditableObject m_Current;

        private List<EditableObject> m_EditableObjectList = new List<EditableObject>();

        public EditableObject Current => m_Current;

        public void ChangeEditMode(EditMode editMode)
        {
            // Without a selection, the edit mode request is ignored.
            if (m_Current==null)
            {
                return;
            }
            m_Current.EditMode = editMode;
        }
        
        public IEnumerable<EditableObject> All()
        {
            return m_EditableObjectList;
        }
        
        public EditableObject Find(int id)
        {
            return m_EditableObjectList.Find(editableObject => editableObject.Id == id);
        }

        public void Add(EditableObject editableObject)
        {
            m_EditableObjectList.Add(editableObject);
        }

        public EditableObject Select(int objectId)
        {
            var editableObject = Find(objectId);
            if (editableObject != null)
            {
                Select(editableObject);
            }
            return editableObject;
        }

        public void Select(EditableObject editableObject)
        {
            // Selecting the already selected object does nothing and raises no events.
            var isSameSelect = m_Current == editableObject;
            if (m_Current != null && !isSameSelect)
            {
                // The previous object is unselected first, which raises the unselect event and a
                // switch to EditMode.None before the new selection is announced.
                Unselect();
            }

            // Passing null while something is selected leaves nothing selected and raises no
            // select event.
            if (!isSameSelect)
            {
                m_Current = editableObject;
                m_Current?.Select();
                if (m_Current!=null)
                {
                    ObjectEditorEvents.I.InvokeSelect(m_Current);
                }
            }
        }

        public void Unselect()
        {
            if (m_Current != null)
            {
                m_Current.Unselect();
                m_Current = null;
            }
            // These events fire even when nothing was selected.
            ObjectEditorEvents.I.InvokeUnSelect();
            ObjectEditorEvents.I.InvokeChangeEditMode(EditMode.None);
        }

        public void Delete(EditableObject editableObject)
        {
            // Unselecting first lets listeners react before the object is removed from the list
            // and deleted.
            if (m_Current == editableObject)
            {
                Unselect();
            }
            m_EditableObjectList.Remove(editableObject);
            editableObject.Delete();
        }

        public List<HumanSaveData> CreateHumanSaveData()
        {
            // Only objects of the matching kind are kept, in list order; a ToSaveData result of
            // another type becomes null through the as cast.
            return m_EditableObjectList
                .Where(editableObject => editableObject is EditableHuman)
                .ToList()
                .ConvertAll(editableObject => (editableObject as EditableHuman).ToSaveData() as HumanSaveData);
        }

        public List<StuffSaveData> CreateStuffSaveData()
        {
            return m_EditableObjectList
                .Where(editableObject => editableObject is EditableStuff)
                .ToList()
                .ConvertAll(editableObject => (editableObject as EditableStuff).ToSaveData() as StuffSaveData);
        }

        public void Clear()
        {
            // Unselecting before deleting raises the unselect events even for an empty scene.
            Unselect();
            foreach (var editableObject in m_EditableObjectList)
            {
                editableObject.Delete();
            }
            m_EditableObjectList.Clear();
        }
    }
}
