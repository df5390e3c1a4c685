using UnityEngine;

/// <summary>
/// The small hop of a lane change, in units of the jump power: up at 0.5 and down to -0.5 over the
/// 0.3 s the move takes.
/// </summary>
public class TranslationCurve
{
    static TranslationCurve msInstance;

    public static TranslationCurve Instance
    {
        get
        {
            if (msInstance == null)
            {
                msInstance = new TranslationCurve();
            }
            return msInstance;
        }
    }

    public AnimationCurve curve = AnimationCurve.Linear(0f, 0.5f, 0.3f, -0.5f);
}
