/*
 * Streams terrain pieces forward past the player. CreateNewGame clears the fly boost, has the
 * manager build terrain data for the level and adds three initial terrains. Then, while the game
 * runs, RollTerrain is driven by either Update or FixedUpdate, chosen by
 * Constant.isUseFixedUpdate. Each call hands the oldest shown terrain to the manager's release
 * list once it falls behind a release point, and adds one new terrain when the newest falls behind
 * the spawn point. The fly methods switch speedUpMultiple between its two constants, and
 * EndFlyAddSpeed brings back the normal value after one second.
 */
using UnityEngine;
using ProtoBuf;
/// <summary>
/// 地形游戏逻辑
/// </summary>
public class TerrainGameV3 : MonoBehaviour
{
    private TerrainManagerV3 manager;
    public float FLY_ADD_SPEED = 50;
    public const float SPEEDUPNORMALMULTIPLE = 2.5f;
    public const float SPEEDUPFLYMULTIPLE = 1f;
    public float flyAddSpeed;
    /// <summary>
    /// flyAddSpeed and speedUpMultiple are written here by the game and fly methods but not read in
    /// this class.
    /// </summary>
    public float speedUpMultiple;

    void Awake()
    {
        manager = SingletonManagerBase<TerrainManagerV3>.GetInstance();
    }

    //创建一个新游戏
    public void CreateNewGame(int levelId)
    {
        // Cleared before the level is built so a new game does not inherit a fly boost left over
        // from the last one.
        flyAddSpeed = 0;
        manager.CreateTerrainData(levelId);
        speedUpMultiple = SPEEDUPNORMALMULTIPLE;
        // Runs only after CreateTerrainData, so the three AddNewTerrain(true) calls come after the
        // level data is set up.
        CreateFirstTerrain();
    }

    /// <summary>
    /// 初始创建3个
    /// </summary>
    private void CreateFirstTerrain()
    {
        for (int i = 0; i < 3; i++)
        {
            manager.AddNewTerrain(true);
        }
    }

    public void StartFlyAddSpeed()
    {
        this.flyAddSpeed = FLY_ADD_SPEED;
        this.speedUpMultiple = SPEEDUPFLYMULTIPLE;
    }

    public void EndFlyAddSpeed()
    {
        this.flyAddSpeed = 0;
        // The multiple stays at the fly value (1) for one second and then goes back to 2.5. If
        // StartFlyAddSpeed is called again within that second, the pending coroutine still sets
        // 2.5.
        this.speedUpMultiple = SPEEDUPFLYMULTIPLE;
        StartCoroutine(DelayEndFlyMultiple());        
    }

    float lastFixedUpdateTime = 0;
    System.Collections.IEnumerator DelayEndFlyMultiple()
    {
        yield return new WaitForSeconds(1f);
        this.speedUpMultiple = SPEEDUPNORMALMULTIPLE; 
    }

    void Update()
    {
        if (!GameManager.IsRun())
            return;

        // Exactly one of Update and FixedUpdate calls RollTerrain, depending on this flag. Both
        // return early while GameManager.IsRun() is false.
        if (!Constant.isUseFixedUpdate)
        {
            RollTerrain();
        }
    }

    void FixedUpdate()
    {
        if (!GameManager.IsRun())
            return;

        if (Constant.isUseFixedUpdate)
        {
            RollTerrain();
        }
    }

    private void RollTerrain()
    {
        //特殊地形创建,不接受地形滚动
        if (TerrainManagerV3.IsCreateSpecial)
        {
        	return;
        }
        if(TerrainManagerV3.IsNotRoll)
        {
            return;
        }
        // The head (to release) and the tail (to extend from) must both exist. With fewer than two
        // terrains the error is logged and nothing moves.
        if (manager.ShowTerrains.Count < 2)
        {
            Debug.LogError("地形逻辑错误!!!");
            return;
        }

        TerrainManagerV3.ShowTerrain EndTerrain = null;
        // ShowTerrains is used as a queue (Peek/Dequeue), which gives no direct access to its last
        // item, so the loop walks it to leave the newest terrain in EndTerrain.
        foreach (TerrainManagerV3.ShowTerrain element in manager.ShowTerrains)
        {
            EndTerrain = element;
        }
        TerrainManagerV3.ShowTerrain releaseTerrain = manager.ShowTerrains.Peek();
        //播放地形一定放到玩家位置后德尔t，位置
        float playerPos = SingletonManagerBase<PlayerManager>.GetInstance().GetGamePlayerPosZ();
        float releasePosZ = playerPos + TerrainManagerV3.releaseTerrainDistance;
        // For example, player z 300 and releaseTerrainDistance -100 give 200, so a head terrain at
        // z 190 is released. At most one terrain is released per call.
        if (releaseTerrain.terrain.transform.position.z <= releasePosZ)
        {
            manager.AddReleaseTerrainList(releaseTerrain);
            manager.ShowTerrains.Dequeue();
        }

        float newPosZ = playerPos + TerrainManagerV3.newTerrainDistance;
        if (EndTerrain != null)
        {
            // For example, player z 300 and newTerrainDistance 400 give 700. A newest terrain at z
            // 600 is below 700 - 96 = 604, so one terrain is added. At most one is added per call.
            if (EndTerrain.terrain.transform.position.z < (newPosZ - 96))
            {
                manager.AddNewTerrain();
            }
        }
    }
}
