/*
 * A protobuf-net record for one terrain object. It has an id and resource id, object type, type
 * parameter and collision type codes, a pool size, a float length, use and effect ids, and a tip.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class TerrainObjectPO 
    {
		public TerrainObjectPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int resId = default(int);

        // 1--障碍2--道具3--安全通道4--地面物品5--移动障碍物
        [global::ProtoBuf.ProtoMember(3)]
		public int objectType = default(int);

        // 1、种类2、类型3、方向
        [global::ProtoBuf.ProtoMember(4)]
		public int typeParam = default(int);

        // 0--无碰撞检查1--相对于中线(1,0,0)2--相对于中线(-1,0,0)3--相对于中线(-1,0,0)和(1,0,0)4--相对于中线(0,1,0)5--相对于中线(-1,0,0)和(0,1,0)6--相对于中线(1,0,0)和(0,1,0)7--相对于中线(-1,0,0)和(1,0,0)和(0,1,0)
        [global::ProtoBuf.ProtoMember(5)]
		public int colType = default(int);

        /// <summary>
        /// The pool size is a plain int and reads as 0 when its tag is absent.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
		public int poolsize = default(int);

        // 长度
        [global::ProtoBuf.ProtoMember(7)]
		public float length = default(float);

        /// <summary>
        /// These are plain ints whose values are interpreted outside this record.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8)]
		public int use = default(int);

        [global::ProtoBuf.ProtoMember(9)]
		public int effectId = default(int);

        [global::ProtoBuf.ProtoMember(10)]
		public string tip = default(string);

    }
