/*
 * Builds editable objects from spawn descriptions or saved data. The general Create overloads
 * dispatch on the runtime type, and the typed ones spawn a new object at the camera's center.
 * PostCreation stamps an increasing id and raises onCreated for listeners.
 */
using System;
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// オブジェクトを作るクラス
    /// </summary>
    public class ObjectFactory : MonoBehaviour
    {
        /// <summary>
        /// Starts at 1 and is only ever incremented, so ids stay unique for the life of this
        /// component, even across scene clears.
        /// </summary>
        private int m_CurrentId = 1;

        public event Action<EditableObject> onCreated;

        public EditableObject Create(ObjectStruct objectStruct)
        {
            if (objectStruct is HumanStruct)
            {
                return Create(objectStruct as HumanStruct);
            }
            if (objectStruct is StuffStruct)
            {
                return Create(objectStruct as StuffStruct);
            }
            // Unknown kinds, including null, fall through to null.
            return null;
        }

        public EditableObject Create(ObjectSaveData saveData)
        {
            if (saveData is HumanSaveData)
            {
                return Create(saveData as HumanSaveData);
            }
            if (saveData is StuffSaveData)
            {
                return Create(saveData as StuffSaveData);
            }
            return null;
        }
        
        public EditableHuman Create(HumanStruct humanStruct)
        {
            // An unbuildable description returns null without spawning anything or raising
            // onCreated.
            if (!humanStruct.CanCreate()) return null;
            
            var editableHuman=new GameObject("EditableHuman").AddComponent<EditableHuman>();
            editableHuman.transform.position = CameraManager.I.GetCenter();
            editableHuman.HumanType = humanStruct.Type;
            editableHuman.Play(humanStruct.AnimationId);
            PostCreation(editableHuman);
            return editableHuman;
        }

        public EditableHuman Create(HumanSaveData saveData)
        {
            // onCreated has already fired inside this call, so listeners see the object at the
            // camera center before the saved transform is applied below.
            var editableHuman = Create(saveData.CreateStruct());
            if (editableHuman != null)
            {
                saveData.ToTransform(editableHuman.transform);
            }
            return editableHuman;
        }

        public EditableStuff Create(StuffStruct struffStruct)
        {
            if (!struffStruct.CanCreate()) return null;


            var editableStuff = new GameObject("EditableStuff").AddComponent<EditableStuff>();
            // New props appear at the camera's focus point, as characters do.
            editableStuff.transform.position = CameraManager.I.GetCenter();
            editableStuff.CreateModel(struffStruct.Id);
            PostCreation(editableStuff);
            return editableStuff;
        }
        
        public EditableStuff Create(StuffSaveData saveData)
        {
            var editableStuff = Create(saveData.CreateStruct());
            if (editableStuff!= null)
            {
                saveData.ToTransform(editableStuff.transform);
            }
            return editableStuff;
        }



        private void PostCreation(EditableObject editableObject)
        {
            // The id is stamped before onCreated fires because the editor's listener selects the
            // object by its id.
            editableObject.Id = m_CurrentId;
            m_CurrentId++;
            onCreated?.Invoke(editableObject);
        }
    }
}
