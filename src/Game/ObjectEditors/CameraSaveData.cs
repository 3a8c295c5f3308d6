/*
 * Captures a camera's polar orbit and focus point for saving, and writes both back with ApplyTo.
 */
using UnityEngine;

namespace DRADEVO.Game.ObjectEditors
{
    /// <summary>
    /// カメラのセーブ用データ
    /// </summary>
    [System.Serializable]
    public class CameraSaveData
    {
        public Vector3 center;
        public Polar polar = new Polar(5f, 60f, 0f);

        public CameraSaveData(CameraManager cameraManager= null)
        {
            // This is Unity's object check, so a null or destroyed manager leaves the field
            // defaults in place.
            if (cameraManager)
            {
                polar = cameraManager.PolarTransform.polar;
                center = cameraManager.GetCenter();
            }
        }

        public void ApplyTo(CameraManager cameraManager)
        {
            if (cameraManager)
            {
                cameraManager.PolarTransform.polar = polar;
                cameraManager.Forcus(center);
            }
        }

        public void Clear()
        {
            // Restores exactly the values the field initializers give.
            polar = new Polar(5f, 60f, 0f);
            center = Vector3.zero;
        }
    }
}
