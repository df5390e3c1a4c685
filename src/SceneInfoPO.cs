/*
 * A protobuf-net record mapping an id to a scene name and a stage resource id.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class SceneInfoPO 
    {
		public SceneInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string sceneName = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public int stageResId = default(int);

    }
