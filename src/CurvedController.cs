using UnityEngine;
public class CurvedController : MonoBehaviour
{
    public void CallStart(HomeInfoPO inf) { }
    public void CallChange(HomeInfoPO inf) { }
    public void CallRelease() { }
}
