using UnityEngine;

/// <summary>
/// Camera shake as an offset that CameraController adds to the camera position each frame. A shake
/// starts at its full strength and fades out evenly over its time.
/// </summary>
public class CameraShakeController
{
    static CameraShakeController msInstance;

    public static CameraShakeController Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new CameraShakeController();
            }
            return msInstance;
        }
    }

    private float _amount;
    private float _duration;
    private float _time;

    private void Shake(float amount, float duration)
    {
        _amount = amount;
        _duration = duration;
        _time = duration;
    }

    /// <summary>
    /// A side hit: a short, light shake.
    /// </summary>
    public void ShakeStagger()
    {
        Shake(0.15f, 0.3f);
    }

    /// <summary>
    /// A deadly hit: a longer, stronger shake.
    /// </summary>
    public void ShakeLose3()
    {
        Shake(0.4f, 0.6f);
    }

    /// <summary>
    /// Advances the shake by this frame's time and returns the offset for the camera; zero when no
    /// shake is running.
    /// </summary>
    public Vector3 UpdateShakeController()
    {
        if (_time <= 0f)
        {
            return Vector3.zero;
        }
        _time -= Time.deltaTime;
        float strength = _amount * Mathf.Clamp01(_time / _duration);
        return new Vector3(Random.Range(-strength, strength), Random.Range(-strength, strength), 0f);
    }
}
