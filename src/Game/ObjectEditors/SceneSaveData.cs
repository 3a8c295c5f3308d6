/*
 * One saved scene: an id and name plus the camera view, saved characters and props, caption texts
 * and the light transform. Create snapshots the live editor into it.
 */
using System.Collections.Generic;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// 編集中のシーンデータのセーブ
    /// </summary>
    [System.Serializable]
    public class SceneSaveData
    {
        public int id;
        public string name;
        public CameraSaveData camera = new CameraSaveData();
        public List<HumanSaveData> humans=new List<HumanSaveData>();
        public List<StuffSaveData> stuffs=new List<StuffSaveData>();
        public TelopSaveData telop = new TelopSaveData();
        public LightingSaveData lighting= new LightingSaveData();

        public static SceneSaveData Create(int id,string name,ObjectContainer container, CameraManager cameraManager,UITelop telop,Lighting lighting)
        {
            SceneSaveData scene = new SceneSaveData();
            scene.id = id;
            scene.name = name;
            scene.camera = new CameraSaveData(cameraManager);
            // Each list is built fresh from the container, filtered by object kind and kept in
            // container order.
            scene.humans= container.CreateHumanSaveData();
            scene.stuffs= container.CreateStuffSaveData();
            scene.telop = new TelopSaveData()
            {
                telop = telop.TelopText,
                caption = telop.CaptionText,
            };
            scene.lighting = new LightingSaveData();
            scene.lighting.FromTransform(lighting.transform);
            return scene;
        }

        /// <summary>
        /// Yields characters before props, which is the order in which loading recreates them and
        /// the factory hands out ids.
        /// </summary>
        public IEnumerable<ObjectSaveData> GetAllObjectSaveData()
        {
            foreach (var humanSaveData in humans)
            {
                yield return humanSaveData;
            }
            foreach (var stuffSaveData in stuffs)
            {
                yield return stuffSaveData;
            }
        }


        /// <summary>
        /// Only placed objects count; camera, captions and lighting are ignored.
        /// </summary>
        public bool IsDefault()
        {
            return humans.Count == 0 && stuffs.Count == 0;
        }

        /// <summary>
        /// Empties the object lists in place and resets the other parts to their defaults.
        /// </summary>
        public void Clean()
        {
            humans.Clear();
            stuffs.Clear();
            camera.Clear();
            telop.Clear();
            lighting.Clear();
        }
    }
}
