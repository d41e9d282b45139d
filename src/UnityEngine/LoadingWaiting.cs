/*
 * Fades a waiting overlay in and out with LeanTween over half a second, using _done to ignore a
 * second start while shown and _playing to report whether a fade is running.
 */
using UnityEngine;

namespace UnityEngine
{
    public class LoadingWaiting : BrineZoObject
    {
        //! Instance
        public static LoadingWaiting Instance;

        public CanvasGroup _canvasWaiting;

        public bool _done;

        // Playing
        public bool _playing;
        
        protected override void Awake()
        {
            base.Awake();

            this.CreateSingleton(ref Instance);
        }

        void Start()
        {
            // Starts hidden and idle, so the first StartWaiting is accepted.
            _canvasWaiting.gameObject.SetActive(false);
            _done = true;
            _playing = false;
        }

        // Start Waiting
        public void StartWaiting()
        {
            if (!_done)
                return;
            _playing = true;
            _done = false;
            _canvasWaiting.gameObject.SetActive(true);
            // _done stays false after fade-in; only EndWaiting's completion sets it back and
            // deactivates the overlay.
            LeanTween.alphaCanvas(_canvasWaiting, 1f, .5f).setOnComplete(() =>
            {
                _playing = false;
            });
        }

        // End Waiting
        public void EndWaiting()
        {
            if (_done)
                return;

            _playing = true;
            LeanTween.alphaCanvas(_canvasWaiting, 0f, .5f).setOnComplete(() =>
            {
                _playing = false;
                _done = true;
                _canvasWaiting.gameObject.SetActive(false);
            });
        }
    }
}
