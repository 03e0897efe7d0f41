// Stand-in for Thinksquirrel's CameraShake (ThinksquirrelSoftware.Utilities): shakes the main camera for a moment.
// The camera is moved by a fading random offset on each frame and put back where it was when the shake ends.
using UnityEngine;

namespace ThinksquirrelSoftware.Utilities
{
    public class CameraShake : MonoBehaviour
    {
        private static CameraShake _instance;

        // The scene's CameraShake; one is made on first use when the scene has none.
        public static CameraShake instance
        {
            get
            {
                if (_instance == null)
                {
                    GameObject go = new GameObject("CameraShake");
                    _instance = go.AddComponent<CameraShake>();
                }
                return _instance;
            }
        }

        private const float ShakeAmount = 0.1f;
        private const float ShakeDuration = 0.5f;
        private const float SmallShakeAmount = 0.03f;
        private const float SmallShakeDuration = 0.2f;

        private Transform _shaken;
        private Vector3 _restPosition;
        private float _amount;
        private float _duration;
        private float _left;

        private void Awake()
        {
            if (_instance == null) _instance = this;
        }

        private void OnDestroy()
        {
            if (_instance == this) _instance = null;
        }

        public void DoShake()
        {
            StartShake(ShakeAmount, ShakeDuration);
        }

        public void DoSmallShake()
        {
            StartShake(SmallShakeAmount, SmallShakeDuration);
        }

        private void StartShake(float amount, float duration)
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            if (_shaken == null || _left <= 0f || _shaken != cam.transform)
            {
                StopShake();
                _shaken = cam.transform;
                _restPosition = _shaken.localPosition;
            }
            // A new shake during one goes on from the same rest position with the stronger of the two.
            _amount = Mathf.Max(amount, _left > 0f ? _amount : 0f);
            _duration = duration;
            _left = Mathf.Max(_left, duration);
        }

        private void StopShake()
        {
            if (_shaken != null) _shaken.localPosition = _restPosition;
            _shaken = null;
            _left = 0f;
        }

        private void Update()
        {
            if (_shaken == null || _left <= 0f) return;
            _left -= Time.deltaTime;
            if (_left <= 0f)
            {
                StopShake();
                return;
            }
            float strength = _amount * Mathf.Clamp01(_left / _duration);
            _shaken.localPosition = _restPosition + Random.insideUnitSphere * strength;
        }
    }
}
