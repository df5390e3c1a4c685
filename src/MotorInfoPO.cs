/*
 * A protobuf-net record with an id, a name, a resource id, an icon name and a string pay id, at
 * tags 1 to 5.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class MotorInfoPO 
    {
		public MotorInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string name = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public int resId = default(int);

        [global::ProtoBuf.ProtoMember(4)]
		public string iconName = default(string);

        [global::ProtoBuf.ProtoMember(5)]
		public string payId = default(string);

    }
