/*
 * Polls the touch panel once per Update, keeping this frame's and the previous frame's touch
 * collections so IsNewTouch and IsNewRelease can detect first contact and lift-off. Each Update
 * also drains every queued gesture into _gestures and leaves the last one read in CurrentGesture,
 * which the gesture predicates test; a frame with no gesture leaves CurrentGesture at its older
 * value.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Input.Touch;


namespace PRIROVEX.Peripherals
{
    public class TouchInput
    {
        private bool _cursorMoved;
        public bool supportsTouch;

        public readonly List<GestureSample> _gestures;
        public TouchCollection _currentTouchState;
        TouchCollection _lastTouchState;

        public GestureSample CurrentGesture;

        public TouchCollection TouchCollection
        {
            get
            {
                return _currentTouchState;
            }
        }

        public TouchInput()
        {
            supportsTouch = TouchPanel.GetCapabilities().IsConnected;
            // The touch panel queues only these gesture types, so other gestures never reach the
            // predicates.
            TouchPanel.EnabledGestures = GestureType.Tap | GestureType.Hold | GestureType.DoubleTap | GestureType.FreeDrag | GestureType.Flick | GestureType.Pinch;
            _gestures = new List<GestureSample>();
            _currentTouchState = TouchPanel.GetState();

        }

        public bool IsNewTouch()
        {
            return _currentTouchState.Count > 0 && _lastTouchState.Count == 0;
        }

        public bool IsNewRelease()
        {
            return _currentTouchState.Count == 0 && _lastTouchState.Count > 0;
        }


        public void Update(float gameTime)
        {
            _lastTouchState = _currentTouchState;
             _currentTouchState = TouchPanel.GetState();
            // Cleared every frame, so the list holds only gestures read during the latest Update.
            _gestures.Clear();

            // Empties the queue so gestures are not left over for later frames.
            while (TouchPanel.IsGestureAvailable)
            {
                GestureSample gestureTemp = TouchPanel.ReadGesture();
                CurrentGesture = gestureTemp;
                _gestures.Add(gestureTemp);
            }


            // Compares only the first touch point; when either frame has no touch, the moved flag
            // keeps its previous value.
            if (_currentTouchState.Count > 0 && _lastTouchState.Count > 0)
            {
                if (_currentTouchState[0].Position != _lastTouchState[0].Position)
                {
                    _cursorMoved = true;
                }
                else
                {
                    _cursorMoved = false;
                }
            }
        }

        public bool Tapped()
        {
            return CurrentGesture.GestureType == GestureType.Tap;
        }

        public bool DoubleTapped()
        {
            return CurrentGesture.GestureType == GestureType.DoubleTap;
        }

        public bool TouchHold()
        {
            return CurrentGesture.GestureType == GestureType.Hold;
        }

        public bool FreeDrag()
        {
            return CurrentGesture.GestureType == GestureType.FreeDrag;
        }

        public bool Flick()
        {
            return CurrentGesture.GestureType == GestureType.Flick;
        }

        public bool Pinch()
        {
            return CurrentGesture.GestureType == GestureType.Pinch;
        }
    }
}
