using ProtoBuf;

    /// <summary>
    /// Reward row. Type 1 gives value2 of the currency value1; type 2 unlocks the character value1.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class AwardInfoPO 
    {
		public AwardInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int type = default(int);

        [global::ProtoBuf.ProtoMember(3)]
		public int value1 = default(int);

        [global::ProtoBuf.ProtoMember(4)]
		public int value2 = default(int);

    }
