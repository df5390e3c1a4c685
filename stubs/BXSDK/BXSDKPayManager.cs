// Stand-in for the maker's SDK pay manager: Instance is there once the SDK manager has woken.
using UnityEngine;

public class BXSDKPayManager : MonoBehaviour
{
    public static BXSDKPayManager Instance;

    private void Awake()
    {
        Instance = this;
    }
}
