using ProtoBuf;

    /// <summary>
    /// Task condition row; type is a TaskType.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ConditionInfoPO 
    {
		public ConditionInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int type = default(int);

        [global::ProtoBuf.ProtoMember(3)]
		public string iconName = default(string);

        /// <summary>
        /// Object id that counts, or for lockAction the action that breaks it; 0 counts every object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
		public int param = default(int);

    }
