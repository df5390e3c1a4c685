using ProtoBuf;

    /// <summary>
    /// Price row: value2 of the currency value1.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ConsumeInfoPO 
    {
		public ConsumeInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int type = default(int);

        /// <summary>
        /// Currency id.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
		public int value1 = default(int);

        /// <summary>
        /// Amount.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
		public int value2 = default(int);

    }
