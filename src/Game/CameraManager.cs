/*
 * Turns touch gestures from InputManager into orbit-camera moves on the main camera's
 * PolarTransform. A one-finger drag orbits the center, a two-finger drag pans the center in the
 * screen plane, and a pinch changes the distance. Handlers subscribe while the component is
 * enabled and unsubscribe when it is disabled. Each handler edits the shared Polar object in place
 * and then calls Apply, so the camera moves at once. Releasing the press is only passed on through
 * onPressUp.
 */
using System;
using UnityEngine;

namespace DRADEVO.Game
{
    public class CameraManager : Singleton<CameraManager>
    {
        [SerializeField]
        private PolarTransform m_PolarTransform;

        /// <summary>
        /// 1ピクセルあたりの回転角度
        /// </summary>
        [SerializeField]
        private float m_RotateSpeed = 0.2f;

        [SerializeField]
        private float m_MinTheta = 5f;

        [SerializeField]
        private float m_MaxTheta = 175f;

        [SerializeField]
        private float m_MinRadius = 1f;

        [SerializeField]
        private float m_MaxRadius = 30f;

        public PolarTransform PolarTransform
        {
            get
            {
                if (m_PolarTransform == null)
                {
                    // Falls back to the main camera's component when none is assigned, and keeps
                    // looking it up only until one is found.
                    m_PolarTransform = Camera.main.GetComponent<PolarTransform>();
                }
                return m_PolarTransform;
            }
        }

        public event Action onPressUp;

        private void OnEnable()
        {
            InputManager.I.onDrag += OnDrag;
            InputManager.I.onDoubleDrag += OnDoubleDrag;
            InputManager.I.onPinch += OnPinch;
            InputManager.I.onPressUp += OnPressUp;
        }

        private void OnDisable()
        {
            // Skips unsubscribing when InputManager.IsValid() is false, so disabling does not
            // reach for an input singleton that is gone.
            if (!InputManager.IsValid())
            {
                return;
            }
            InputManager.I.onDrag -= OnDrag;
            InputManager.I.onDoubleDrag -= OnDoubleDrag;
            InputManager.I.onPinch -= OnPinch;
            InputManager.I.onPressUp -= OnPressUp;
        }

        public Vector3 GetCenter()
        {
            return PolarTransform.Center;
        }

        public void Forcus(Vector3 center)
        {
            PolarTransform.Center = center;
        }

        // 1本指: 中心のまわりを回る
        private void OnDrag(Vector3 delta)
        {
            Polar polar = PolarTransform.polar;
            // The % operator keeps the sign, so -370 becomes -10, not 350.
            polar.phi = (polar.phi - delta.x * m_RotateSpeed) % 360f;
            // Example: theta 170 plus a 40-pixel drag at 0.2 gives 178, clamped to 175, so the
            // camera stays off the poles.
            polar.theta = Mathf.Clamp(polar.theta + delta.y * m_RotateSpeed, m_MinTheta, m_MaxTheta);
            PolarTransform.Apply();
        }

        // 2本指: 画面の平面上で中心を動かす (指の下の点が指についてくる)
        private void OnDoubleDrag(Vector3 delta)
        {
            Camera camera = PolarTransform.GetComponent<Camera>();
            float depth = PolarTransform.polar.radius;
            // Projecting the screen origin and the delta at the orbit radius gives the world
            // distance that one drag step covers at the depth of the center.
            Vector3 a = new Vector3(0f, 0f, depth);
            Vector3 b = new Vector3(delta.x, delta.y, depth);
            Vector3 worldDelta = camera.ScreenToWorldPoint(b) - camera.ScreenToWorldPoint(a);
            Forcus(GetCenter() - worldDelta);
        }

        // ピンチ: 広げると近づく
        private void OnPinch(float scale)
        {
            // Rejects NaN, infinite and non-positive scales, which would make the division below
            // meaningless or negative.
            if (float.IsNaN(scale) || float.IsInfinity(scale) || scale <= 0f)
            {
                return;
            }
            Polar polar = PolarTransform.polar;
            // Dividing by scale shrinks the radius when fingers spread: radius 10 with scale 2
            // becomes 5, then clamped to 1..30 by default.
            polar.radius = Mathf.Clamp(polar.radius / scale, m_MinRadius, m_MaxRadius);
            PolarTransform.Apply();
        }

        private void OnPressUp()
        {
            onPressUp?.Invoke();
        }
    }
}
