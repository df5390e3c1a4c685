/*
 * Startup component: on Awake it makes sure a BXSDKManager exists, targets 60 fps, enables
 * logging, enters the server and loads the Cover interface.
 */
using UnityEngine;
using DG.Tweening;

public class Inlet: MonoBehaviour {
    void Awake() {

        if (GameObject.Find("BXSDK") == null) {
            BXMonoUtil.GetOrAddComponent<BXSDKManager>(new GameObject("BXSDKManager"));

        }

        Application.targetFrameRate = 60;

        Debug.logger.logEnabled = true;

        ChannelQihooUtils.EnterServer();
        SingletonManagerBase<LoaderManager>.GetInstance().Load(FUIInterfaceId.Cover);
    }

    void Start() {
    }
}
