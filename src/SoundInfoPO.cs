/*
 * A protobuf-net record for one sound. It has an id, a tip, a resource id, a pool size, type and
 * repeat type codes, and float volume and time values.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class SoundInfoPO 
    {
		public SoundInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string tip = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public int resId = default(int);

        [global::ProtoBuf.ProtoMember(4)]
		public int poolsize = default(int);

        [global::ProtoBuf.ProtoMember(5)]
		public int type = default(int);

        [global::ProtoBuf.ProtoMember(6)]
		public int repeatType = default(int);

        /// <summary>
        /// Volume and time are the two float members, and both read as 0 when absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7)]
		public float volume = default(float);

        [global::ProtoBuf.ProtoMember(8)]
		public float time = default(float);

    }
