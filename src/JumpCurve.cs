using UnityEngine;

/// <summary>
/// The jump's vertical speed over time, in units of the jump power: it starts at 2 and falls evenly
/// to -2 at 0.6 s, so the runner rises for 0.3 s and is back down at 0.6 s. Past the end it stays at
/// -2 until the runner lands.
/// </summary>
public class JumpCurve
{
    static JumpCurve msInstance;

    public static JumpCurve Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new JumpCurve();
            }
            return msInstance;
        }
    }

    public AnimationCurve curve = AnimationCurve.Linear(0f, 2f, 0.6f, -2f);
}
