// A small working replacement for the camera-shake library (EZCameraShake), which no package
// registry serves: only what Boss1Controller and Boss3Controller call, written from those callers.
using UnityEngine;

namespace EZCameraShake
{
    /// <summary>
    /// Shakes its own transform around where it rests: the shake fades in, then out, and leaves the
    /// transform at rest.
    /// </summary>
    public class CameraShaker : MonoBehaviour
    {
        public static CameraShaker Instance;

        public CameraShakeState state = CameraShakeState.Inactive;
        Vector3 rest;
        float magnitude, roughness, fadeInTime, fadeOutTime, phaseTime, tick;

        void Awake()
        {
            Instance = this;
        }

        /// <summary>
        /// Magnitude is how far it moves, roughness how fast; the fades are in seconds.
        /// </summary>
        public void ShakeOnce(float magnitude, float roughness, float fadeInTime, float fadeOutTime)
        {
            if (state == CameraShakeState.Inactive) rest = transform.localPosition;
            this.magnitude = magnitude;
            this.roughness = roughness;
            this.fadeInTime = fadeInTime;
            this.fadeOutTime = fadeOutTime;
            state = CameraShakeState.FadingIn;
            phaseTime = 0;
        }

        void Update()
        {
            if (state == CameraShakeState.Inactive) return;
            phaseTime += Time.deltaTime;
            float strength;
            if (state == CameraShakeState.FadingIn)
            {
                strength = fadeInTime > 0 ? Mathf.Lerp(0, 1, phaseTime / fadeInTime) : 1;
                if (phaseTime >= fadeInTime)
                {
                    state = CameraShakeState.FadingOut;
                    phaseTime = 0;
                }
            }
            else
            {
                strength = fadeOutTime > 0 ? Mathf.Lerp(1, 0, phaseTime / fadeOutTime) : 0;
                if (phaseTime >= fadeOutTime)
                {
                    state = CameraShakeState.Inactive;
                    transform.localPosition = rest;
                    return;
                }
            }
            tick += Time.deltaTime * roughness;
            var offset = new Vector3(System.MathF.Sin(tick * 7.3f), System.MathF.Sin(tick * 5.9f + 1.7f), 0);
            transform.localPosition = rest + offset * (magnitude * strength * 0.1f);
        }
    }
}
