/*
 * A protobuf-net record with an id, a tip and four int ids: one for an effect and one each for the
 * start, fly and damage tails.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class PlayerPlaneInfoPO 
    {
		public PlayerPlaneInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string tip = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public int effectId = default(int);

        /// <summary>
        /// The three tail ids are separate ints at tags 4 to 6, each defaulting to 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
		public int startTailId = default(int);

        [global::ProtoBuf.ProtoMember(5)]
		public int flyTailId = default(int);

        [global::ProtoBuf.ProtoMember(6)]
		public int damageTailId = default(int);

    }
