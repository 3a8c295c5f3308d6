// Stand-in for Unity's UnityEngine.Camera, Light, Animation, Canvas and CanvasGroup components. No rendering: the camera only
// converts points (perspective, 60 degree field of view, aspect Screen.width/height); Animation keeps clip state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float aspect => (float)Screen.width / Screen.height;

        // The first active, enabled camera in creation order.
        public static Camera main => Engine.Cameras.FirstOrDefault(c => !c.m_Destroyed && !c.gameObject.m_Sleeping && c.isActiveAndEnabled);

        private float HalfHeight(float depth) => depth * (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        // position.z is the distance in front of the camera.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float h = HalfHeight(position.z);
            float nx = position.x / Screen.width * 2f - 1f;
            float ny = position.y / Screen.height * 2f - 1f;
            var local = new Vector3(nx * h * aspect, ny * h, position.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float h = HalfHeight(local.z);
            if (Math.Abs(h) < 1e-12f) return new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, local.z);
            float nx = local.x / (h * aspect);
            float ny = local.y / h;
            return new Vector3((nx + 1f) * 0.5f * Screen.width, (ny + 1f) * 0.5f * Screen.height, local.z);
        }
    }

    public sealed class Light : Behaviour
    {
    }

    public sealed class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationClip> m_Clips = new();
        private string m_Playing;

        public AnimationClip clip { get; set; }
        public bool isPlaying => m_Playing != null;

        public void AddClip(AnimationClip clip, string newName)
        {
            if (clip != null) m_Clips[newName] = clip;
        }

        public AnimationClip GetClip(string name) => name != null && m_Clips.TryGetValue(name, out var c) ? c : null;

        public bool Play()
        {
            if (clip == null) return false;
            if (GetClip(clip.name) == null) AddClip(clip, clip.name);
            return Play(clip.name);
        }

        public bool Play(string animation)
        {
            if (GetClip(animation) == null) return false;
            m_Playing = animation;
            return true;
        }

        // Poses the object at the current time; there is nothing to pose here.
        public void Sample()
        {
        }

        // Not in Unity's Animation (src/HumanAnimator calls it): samples the playing clip at a normalized time.
        public void Sample(float normalizedTime)
        {
        }
    }

    public sealed class Canvas : Behaviour
    {
    }

    public sealed class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
        public bool blocksRaycasts { get; set; } = true;
    }
}
