/*
 * A protobuf-net record for a terrain group. It has an id, a list of long terrain ids, a lock
 * number, a difficulty type code and a tip.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class TerrainGroupInfoPO 
    {
		public TerrainGroupInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        /// <summary>
        /// This is the only long list in these records. The long GetPrototypeValue overloads in the
        /// table classes return null for values outside the int range.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
		public List<long>  _terrainIds= new List<long>();
		public List<long> terrainIds { get { return _terrainIds;}}

        [global::ProtoBuf.ProtoMember(3)]
		public int lockNum = default(int);

        // 1--简单2--中等3--困难
        [global::ProtoBuf.ProtoMember(4)]
		public int difficultyType = default(int);

        [global::ProtoBuf.ProtoMember(5)]
		public string tip = default(string);

    }
