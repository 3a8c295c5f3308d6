/*
 * Central editor facade on one object. RequireComponent guarantees that the factory, container,
 * recorder and inspector sit beside it, and Init wires the factory's creation event into the
 * container. Every new object is registered, hooked for clicks and selected by passing a select
 * command to the command manager. It also resets, saves and reloads whole scenes by coordinating
 * the container with the recorder.
 */
using DRADEVO.Game.ObjectEditors;
using UnityEngine;

namespace DRADEVO.Game
{
    [RequireComponent(typeof(ObjectFactory))]
    [RequireComponent(typeof(ObjectContainer))]
    [RequireComponent(typeof(ObjectEditRecorder))]
    [RequireComponent(typeof(ObjectEditorInspector))]
    public class ObjectEditor : Singleton<ObjectEditor>
    {
        private ObjectFactory m_Factory;
        private ObjectContainer m_Container;
        private ObjectEditRecorder m_Recorder;
        public ObjectFactory Factory => m_Factory;

        public ObjectContainer Container => m_Container;

        public EditableObject CurrentEditableObject => m_Container.Current;

        /// <summary>
        /// The components are fetched here, so the properties and methods below rely on Init having
        /// run.
        /// </summary>
        protected override void Init()
        {
            base.Init();
            m_Factory = GetComponent<ObjectFactory>();
            // This subscription is what puts every factory-made object into the container.
            m_Factory.onCreated += OnCreatedEditableObject;
            m_Container = GetComponent<ObjectContainer>();
            m_Recorder = GetComponent<ObjectEditRecorder>();
        }

        public void ChangeEditMode(EditMode editMode)
        {
            m_Container.ChangeEditMode(editMode);
        }
        
        public EditableObject Find(int id)
        {
            return m_Container.Find(id);
        }

        public EditableObject Create(ObjectStruct objectStruct)
        {
            return m_Factory.Create(objectStruct);
        }

        public T Create<T>(ObjectStruct objectStruct)
            where T : EditableObject
        {
            // Returns null when the factory builds nothing or builds a kind other than T.
            return m_Factory.Create(objectStruct) as T;
        }

        /// <summary>
        /// 作成した場合にContainerに登録する
        /// </summary>
        /// <param name="editableObject"></param>
        private void OnCreatedEditableObject(EditableObject editableObject)
        {
            m_Container.Add(editableObject);
            // Clicks on the object go through the same select command as the automatic selection
            // below.
            editableObject.onClick += Clicked;
            
            // 作ったら選択状態にする
            Clicked(editableObject);
        }

        private void Clicked(EditableObject editableObject) 
        {
            // 処理の汎用化と実行順の保障を効かせるためにCommandを介して実行する
            var command = CommandManager.I.Create<SelectCommand>()
                .SetParameter(editableObject.Id);
            CommandManager.I.Handle(command);
        }

        public void Delete(EditableObject editableObject)
        {
            // Removal, including unselecting first, is left to the container.
            m_Container.Delete(editableObject);
        }

        /// <summary>
        /// シーンを初期化する
        /// </summary>
        public void NewScene()
        {
            // Objects are removed before the recorder picks a fresh editing id, so the next save
            // becomes a new scene instead of overwriting the loaded one.
            m_Container.Clear();
            m_Recorder.NewScene();
        }
        
        /// <summary>
        /// シーンの保存
        /// </summary>
        public void SaveScene()
        {
            // Saving twice without NewScene or a load in between overwrites the same saved scene.
            m_Recorder.SaveScene(m_Container);
        }

        public void LoadSceneFromSaveData(SceneSaveData saveData)
        {
            // Clearing first means the loaded objects replace the current ones instead of joining
            // them.
            m_Container.Clear();
            
            // キャラクターを読み込み
            foreach (var objectSaveData in saveData.GetAllObjectSaveData())
            {
                // Each creation raises the factory event, so every loaded object is added to the
                // container and gets a select command. Ids continue from the factory's running
                // counter instead of restarting.
                m_Factory.Create(objectSaveData);
            }
            // 所定の場所に配置を行う処理を行ってから、シーン読み込みの設定
            m_Recorder.LoadFromSaveData(saveData);
        }
    }
}
