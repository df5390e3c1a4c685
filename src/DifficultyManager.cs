// 难度管理器
// 包含难度上升，荧光棒生成，隧道生成，公共设施组别切换
using UnityEngine;
using System.Collections.Generic;

public class DifficultyManager : SingletonManagerBase<DifficultyManager> {

	/// <summary>
	/// Cursor into changeDifficultys. It only advances on an exact match, so entries must be
	/// ascending and each must actually be reached.
	/// </summary>
	private int changeIndex;

	private int otfChangeIndex;

    private int tunnelChangeIndex;
	//保存随机管道
	List<List<int>> _randomTunnel = new List<List<int>>();

	public void StartGame(HomeInfoPO homeInf)
	{
		changeIndex = 0;
		otfChangeIndex = 0;
        tunnelChangeIndex = 0;

		_randomTunnel.Clear ();
		// Each entry such as "3#7" becomes [3,7], and int.Parse throws on any non-numeric piece.
		// The list's position matches the same position in spawnTunnel and entryTunnelOdds.
		for(int i = 0; i < homeInf.entryTunnelGroupId.Count; i++)
		{
			string arrayid = homeInf.entryTunnelGroupId[i];
			string[] idArray = arrayid.Split('#');
			List<int> list = new List<int>();
			for(int j=0;j<idArray.Length;j++)
			{
				string idStr = idArray[j];
				list.Add(int.Parse(idStr));
			}
			_randomTunnel.Add (list);
		}
	}
	/// <summary>
	/// 生成路面难度变化
	/// </summary>
	/// <param name="inf">Inf.</param>
	/// <param name="showTe">Show te.</param>
	public void SetTerrainDifficulty(HomeInfoPO inf, TerrainManagerV3.ShowTerrain showTe)
	{
		// tIndex counts from 0 while the tables count from 1, so tIndex 4 matches an entry of 5.
		int addIndex = showTe.tIndex + 1;

		if (changeIndex > inf.changeDifficultys.Count - 1) {
			return;
		}

		int indexItem = inf.changeDifficultys[changeIndex];
		if (indexItem == addIndex) {
			SingletonManagerBase<TerrainManagerV3>.GetInstance().AddDifficulty();
			changeIndex++;
		}
	}
	/// <summary>
	/// 设置是否显示荧光棒
	/// </summary>
	/// <returns><c>true</c>, if terrain T was spawned, <c>false</c> otherwise.</returns>
	/// <param name="inf">Inf.</param>
	/// <param name="showTe">Show te.</param>
    //是否生成荧光棒
	public bool SetTerrainOTF(HomeInfoPO inf, TerrainManagerV3.ShowTerrain showTe)
	{
		int addIndex = showTe.tIndex + 1;

		if (otfChangeIndex > inf.spawnOTF.Count - 1) {
			return false;
		}

		int indexItem = inf.spawnOTF[otfChangeIndex];
		if (indexItem == addIndex) {
			otfChangeIndex++;
			return true;
		}
		return false;
	}
	/// <summary>
	/// 是否生产管道
	/// </summary>
	/// <returns><c>true</c>, if terrain tu was spawned, <c>false</c> otherwise.</returns>
	/// <param name="dataInf">Data inf.</param>
	/// <param name="curIndex">Cur index.</param>
	/// <param name="groupId">Group identifier.</param>
	public bool SetTerrainTunnel(HomeInfoPO dataInf, int curIndex, ref int groupId)
	{
		if (tunnelChangeIndex > dataInf.spawnTunnel.Count - 1) {
			return false;
		}

		// An empty odds list, or a single zero, turns tunnels off entirely.
		if (dataInf.entryTunnelOdds.Count == 0 || (dataInf.entryTunnelOdds.Count == 1 && dataInf.entryTunnelOdds[0] == 0)) {
			return false;
		}

		int spawnTileIndex = dataInf.spawnTunnel[tunnelChangeIndex];
		if (spawnTileIndex == curIndex) {
			// The cursor advances whether or not the roll succeeds, so each scheduled slot gets
			// exactly one roll.
			int curCount = tunnelChangeIndex;
			tunnelChangeIndex ++;

			int itemRate = dataInf.entryTunnelOdds[curCount];
            if (itemRate == 0) {
                return false;
            }
			// Random.Range with ints excludes the upper bound, giving 0 to 99. A rate of 30
			// therefore passes on 31 values, and a rate of 100 always passes.
			if (Random.Range (0, 100) <= itemRate) {
				// Indexed by slot position, so entryTunnelGroupId needs at least as many entries
				// as spawnTunnel.
				List<int> curList = _randomTunnel[curCount];
				groupId = curList[Random.Range (0, curList.Count)];
				return true;
			} else {
				return false;
			}
		}
		return false;
	}
	/// <summary>
	/// 添加公共设施
	/// </summary>
	/// <returns><c>true</c>, if facility group was changed, <c>false</c> otherwise.</returns>
	/// <param name="changeCommunalCount">Change communal count.</param>
	public bool ChangeCommunalFacilityGroup(HomeInfoPO inf, int curDifficulty, int changeCommunalCount)
	{
		// When curDifficulty lies beyond the table, no group change happens.
		if (curDifficulty > inf.changeCommunalFacilityCount.Count - 1) {
			return false;
		}

		int curCommunalCount = changeCommunalCount;
		// True only on exact equality with the caller-supplied count.
		if (curCommunalCount == inf.changeCommunalFacilityCount[curDifficulty]) {
			return true;
		}
		return false;
	}
}
