using ProtoBuf;

    /// <summary>
    /// Effect row: the prefab, how long a spawned effect lives (0 = until despawned) and the pool size.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class EffectInfoPO 
    {
		public EffectInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int resId = default(int);

        [global::ProtoBuf.ProtoMember(3)]
		public float lifeTime = default(float);

        [global::ProtoBuf.ProtoMember(4)]
		public int poolsize = default(int);

    }
