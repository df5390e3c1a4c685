/*
 * A protobuf-net record linking an id to a level id and a group id, with two int lists of group
 * ids and a tip string.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class LevelGroupInfoPO 
    {
		public LevelGroupInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int levelId = default(int);

        [global::ProtoBuf.ProtoMember(3)]
		public int groupId = default(int);

        /// <summary>
        /// Both group-id lists are public tagged fields that start empty. Their getters hand back
        /// the same list objects.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
		public List<int>  _terrainGroupIds= new List<int>();
		public List<int> terrainGroupIds { get { return _terrainGroupIds;}}

        [global::ProtoBuf.ProtoMember(5)]
		public List<int>  _finalGroupIds= new List<int>();
		public List<int> finalGroupIds { get { return _finalGroupIds;}}

        [global::ProtoBuf.ProtoMember(6)]
		public string tip = default(string);

    }
