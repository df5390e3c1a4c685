/*
 * A protobuf-net record naming one prefab resource by bundle name, path and prefab name, plus an
 * id and a tip. The strings default to null.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class ResPrefabeInfoPO 
    {
		public ResPrefabeInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string tip = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public string bundleName = default(string);

        [global::ProtoBuf.ProtoMember(4)]
		public string path = default(string);

        [global::ProtoBuf.ProtoMember(5)]
		public string prefabName = default(string);

    }
