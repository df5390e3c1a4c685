/*
 * A protobuf-net record with an id, a name and three lists: float durations, int consume ids and
 * string upgrade icon names.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class PropValueInfoPO 
    {
		public PropValueInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string name = default(string);

        /// <summary>
        /// The three lists are separate tagged fields that each start empty. Any matching by index
        /// across them is left to the reading code.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
		public List<float>  _duration= new List<float>();
		public List<float> duration { get { return _duration;}}

        [global::ProtoBuf.ProtoMember(4)]
		public List<int>  _consumeIds= new List<int>();
		public List<int> consumeIds { get { return _consumeIds;}}

        [global::ProtoBuf.ProtoMember(5)]
		public List<string>  _upgradeIconName= new List<string>();
		public List<string> upgradeIconName { get { return _upgradeIconName;}}

    }
