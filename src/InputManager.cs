/*
 * Turns raw touches into one gesture at a time: while idle it waits for a finger to move past a
 * threshold, classifies the gesture by touch count and direction, then reports per-frame deltas or
 * pinch scale until all fingers lift, and finally fires onPressUp. It runs as a handler of
 * InputUpdater, and returning true from InputUpdate while a gesture is active stops later handlers
 * from seeing that frame.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace DRADEVO
{
    [DefaultExecutionOrder(-1)]
    public class InputManager : Singleton<InputManager>, IInputHandler
    {
        public enum TapType
        {
            None,
            Single,
            Double,
            Triple,
            Pinch,
            End
        }

        public class PinchInfo
        {
            public float distance;
            public Vector3 center;
        }

        public class DragInfo
        {
            public float distance;
            public Vector3 startPosition;
            public Vector3 position;
        }

        public class TapInfo
        {
            public TapType tapType;
            public TouchPhase phase;
        }

        /// <summary>
        /// Distance in pixels a touch must move from its start before a gesture is recognised; set
        /// in Init.
        /// </summary>
        private int CONTROL_THRESHOLD_PX;

        private int m_TouchCount = 0;
     
        public event Action onClick;
     
        public event Action<Vector3> onDrag;
     
        public event Action<Vector3> onDoubleDrag;
     
        public event Action<Vector3> onTripleDrag;
     
        
        public event Action<float> onPinch;

        public event Action<Vector2> onScroll;
     
        public event Action onPressUp;
     
        private  PointerEventData       m_PointerEventData;
     
        private float                   m_PinchDistance;
     
        private Vector3                 m_PinchCenter;
     
        /// <summary>
        /// Its tapType is the state that the switch in InputUpdate runs on.
        /// </summary>
        private readonly TapInfo m_TapInfo = new TapInfo();
     
        private TouchPhase              m_TouchPhase;

        private Vector2 m_StartPosition = default;

        private TapInfo m_DoubleTapInfo;

        private Vector3 m_RawMousePosition;
        private Vector3 m_PrevMousePosition;
        private bool m_IsDrag;

        /// <summary>
        /// Start positions of the first and second touch, taken on their Began phase and used to
        /// measure movement while idle.
        /// </summary>
        private Vector2 m_TouchStartPosition;
        private Vector2 m_Touch2StartPosition;

        /// <summary>
        /// Registers only if InputUpdater.IsValid reports true; OnDisable mirrors this.
        /// </summary>
        private void OnEnable()
        {
            if (InputUpdater.IsValid())
            {
                InputUpdater.I.Register(this);
            }
        }

        private void OnDisable()
        {
            if (InputUpdater.IsValid())
            {
                InputUpdater.I.Unregister(this);
            }
        }

        public int priority => 1;

        protected override void Init()
        {
            // Integer tenth of the screen height, e.g. 1920 px gives 192 px.
            CONTROL_THRESHOLD_PX = Screen.height / 10;
        }

        /// <summary>
        /// Returns true while a gesture is being tracked and false when idle, including the frame
        /// that fires onPressUp.
        /// </summary>
        public bool InputUpdate()
        {
            switch (m_TapInfo.tapType)
            {
                // Idle: a quick tap that never moves past the threshold never leaves this state,
                // so it fires no event.
                case TapType.None:
                    if (Input.touchCount == 1)
                    {
                        var touch = Input.GetTouch(0);
                        if (touch.phase == TouchPhase.Began)
                        {
                            m_TouchStartPosition = touch.position;
                        }

                        // Measured every frame from the Began position, so slow drags count once
                        // their total movement passes the threshold.
                        var delta = touch.position - m_TouchStartPosition;
                        if (delta.magnitude > CONTROL_THRESHOLD_PX)
                        {
                            m_TapInfo.tapType = TapType.Single;
                        }
                    }
                    else if (Input.touchCount == 2)
                    {
                        var touch1   = Input.GetTouch(0);
                        var touch2 = Input.GetTouch(1);
                        if (touch1.phase == TouchPhase.Began)
                        {
                            m_TouchStartPosition = touch1.position;
                        }

                        if (touch2.phase == TouchPhase.Began)
                        {
                            m_Touch2StartPosition = touch2.position;
                        }

                        var delta = touch1.position - m_TouchStartPosition;
                        var delta2 = touch2.position - m_Touch2StartPosition;
                        // Either finger alone crossing the threshold is enough.
                        var maxDeltaMagnitude = Mathf.Max(delta.magnitude, delta2.magnitude);
                        if (maxDeltaMagnitude > CONTROL_THRESHOLD_PX)
                        {
                            // Dot of the unit deltas: both moving right gives 1 and a Double drag;
                            // moving apart gives -1 and a Pinch. A finger that has not moved
                            // normalizes to zero, giving 0 and thus Pinch.
                            var direction = Vector2.Dot(delta.normalized, delta2.normalized);
                            if (direction > 0)
                            {
                                m_TapInfo.tapType = TapType.Double;
                            }
                            else
                            {
                                m_TapInfo.tapType = TapType.Pinch;
                            }
                        }
                    }
                    else if (Input.touchCount == 3)
                    {
                        // Only the first of three touches is checked against the threshold.
                        var touch1 = Input.GetTouch(0);
                        if (touch1.phase == TouchPhase.Began)
                        {
                            m_TouchStartPosition = touch1.position;
                        }

                        var delta = touch1.position - m_TouchStartPosition;
                        if (delta.magnitude > CONTROL_THRESHOLD_PX)
                        {
                            m_TapInfo.tapType = TapType.Triple;
                        }
                    }
                    

                    break;
                // Keeps reporting the first touch's frame delta even if more fingers join; the
                // gesture ends only when all touches lift.
                case TapType.Single:
                    if (Input.touchCount >= 1)
                    {
                        var touch   = Input.GetTouch(0);
                        var delta       = touch.deltaPosition;
                        onDrag?.Invoke(delta);

                    }
                    else if (Input.touchCount == 0)
                    {
                        m_TapInfo.tapType = TapType.End;
                    }
                    break;
                case TapType.Double:
                    // Other counts, such as one finger lifted, emit nothing and keep the state
                    // until no touch is left.
                    if (Input.touchCount == 2)
                    {
                        var touch = Input.GetTouch(0);
                        var touch2 = Input.GetTouch(1);
                        // Halfway lerp is the average of both frame deltas.
                        var delta = Vector2.Lerp(touch.deltaPosition, touch2.deltaPosition, 0.5f);
                        onDoubleDrag?.Invoke(delta);
                    }
                    else if (Input.touchCount == 0)
                    {
                        m_TapInfo.tapType = TapType.End;
                    }
                    break;
                case TapType.Triple:
                    if (Input.touchCount == 3)
                    {
                        var touch = Input.GetTouch(0);
                        var touch2 = Input.GetTouch(1);
                        var touch3 = Input.GetTouch(2);

                        var deltaPosition = touch.deltaPosition + touch2.deltaPosition + touch3.deltaPosition;
                        // Average of the three frame deltas, e.g. (3,0), (6,0) and (0,0) give
                        // (3,0).
                        var delta = deltaPosition / 3f;
                        onTripleDrag?.Invoke(delta);
                    }
                    else if (Input.touchCount == 0)
                    {
                        m_TapInfo.tapType = TapType.End;
                    }
                    break;
                case TapType.Pinch:
                    if (Input.touchCount == 2)
                    {
                        var touch   = Input.GetTouch(0);
                        var touch2 = Input.GetTouch(1);
                        // Distance between the two touches in the previous frame, rebuilt by
                        // subtracting each frame delta.
                        var prevDistance    = ((touch.position - touch.deltaPosition) - (touch2.position - touch2.deltaPosition)).magnitude;
                        var distance        = (touch.position - touch2.position).magnitude;
                        // Ratio of this frame's spread to the last, e.g. 220 px after 200 px gives
                        // 1.1; above 1 means the fingers are moving apart.
                        var scale           = distance / prevDistance;
                        onPinch?.Invoke(scale);
                    }
                    else if (Input.touchCount == 0)
                    {
                        m_TapInfo.tapType = TapType.End;
                    }
                    break;
                // Reached the frame after all touches lift; resets to idle before raising
                // onPressUp, so a handler sees the manager idle.
                case TapType.End:
                    m_TapInfo.tapType = TapType.None;
                    onPressUp?.Invoke();
                    break;
            }

            return m_TapInfo.tapType != TapType.None;
        }
    }
}
