/*
 * Stores one home record for protobuf-net in 26 members tagged 1 through 26, mixing ints, strings
 * and lists of ints, floats and strings. It has no logic of its own. Each list is a public tagged
 * field that starts empty on construction and has a getter-only property returning that same
 * instance.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class HomeInfoPO 
    {
		public HomeInfoPO(){}
		/// <summary>
		/// The tags are contiguous from 1 to 26, so a new member needs tag 27 or higher to avoid
		/// taking an existing slot.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int type = default(int);

        [global::ProtoBuf.ProtoMember(3)]
		public int rootLevelId = default(int);

        [global::ProtoBuf.ProtoMember(4)]
		public int levelDataId = default(int);

        /// <summary>
        /// Strings start as null, not empty, and stay null when a message leaves their tag out.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5)]
		public string name = default(string);

        /// <summary>
        /// This list and the group-id list below are separate tagged members. Any pairing by index
        /// between them is up to the code that reads them.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
		public List<int>  _changeCommunalFacilityCount= new List<int>();
		public List<int> changeCommunalFacilityCount { get { return _changeCommunalFacilityCount;}}

        [global::ProtoBuf.ProtoMember(7)]
		public List<int>  _changeCommunalFacilityGroupIds= new List<int>();
		public List<int> changeCommunalFacilityGroupIds { get { return _changeCommunalFacilityGroupIds;}}

        [global::ProtoBuf.ProtoMember(8)]
		public int communalFacilityId = default(int);

        [global::ProtoBuf.ProtoMember(9)]
		public int homeTerrainId = default(int);

        [global::ProtoBuf.ProtoMember(10)]
		public int curveIndex = default(int);

        [global::ProtoBuf.ProtoMember(11)]
		public int defDifficulty = default(int);

        [global::ProtoBuf.ProtoMember(12)]
		public List<int>  _changeDifficultys= new List<int>();
		public List<int> changeDifficultys { get { return _changeDifficultys;}}

        [global::ProtoBuf.ProtoMember(13)]
		public List<int>  _spawnOTF= new List<int>();
		public List<int> spawnOTF { get { return _spawnOTF;}}

        [global::ProtoBuf.ProtoMember(14)]
		public int specialTerrainCount = default(int);

        [global::ProtoBuf.ProtoMember(15)]
		public int groundObjectId = default(int);

        [global::ProtoBuf.ProtoMember(16)]
		public List<int>  _npcGroupIds= new List<int>();
		public List<int> npcGroupIds { get { return _npcGroupIds;}}

        [global::ProtoBuf.ProtoMember(17)]
		public List<int>  _spawnTunnel= new List<int>();
		public List<int> spawnTunnel { get { return _spawnTunnel;}}

        [global::ProtoBuf.ProtoMember(18)]
		public List<int>  _entryTunnelOdds= new List<int>();
		public List<int> entryTunnelOdds { get { return _entryTunnelOdds;}}

        /// <summary>
        /// Unlike the other id lists in this record, this one holds strings.
        /// </summary>
        [global::ProtoBuf.ProtoMember(19)]
		public List<string>  _entryTunnelGroupId= new List<string>();
		public List<string> entryTunnelGroupId { get { return _entryTunnelGroupId;}}

        [global::ProtoBuf.ProtoMember(20)]
		public int consumeId = default(int);

        // 家的icon图标
        [global::ProtoBuf.ProtoMember(21)]
		public string iconName = default(string);

        /// <summary>
        /// Each fog member is a list rather than a single value; a record without fog data holds
        /// empty lists.
        /// </summary>
        [global::ProtoBuf.ProtoMember(22)]
		public List<int>  _fogColor= new List<int>();
		public List<int> fogColor { get { return _fogColor;}}

        [global::ProtoBuf.ProtoMember(23)]
		public List<float>  _fogHighDistance= new List<float>();
		public List<float> fogHighDistance { get { return _fogHighDistance;}}

        [global::ProtoBuf.ProtoMember(24)]
		public List<float>  _fogLowDistance= new List<float>();
		public List<float> fogLowDistance { get { return _fogLowDistance;}}

        [global::ProtoBuf.ProtoMember(25)]
		public int skyBackgoundId = default(int);

        // 提示
        [global::ProtoBuf.ProtoMember(26)]
		public string tip = default(string);

    }
