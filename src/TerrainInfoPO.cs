/*
 * A protobuf-net record mapping an id to a resource id and a tip string.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class TerrainInfoPO 
    {
		public TerrainInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int resId = default(int);

        [global::ProtoBuf.ProtoMember(3)]
		public string tip = default(string);

    }
