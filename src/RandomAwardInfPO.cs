/*
 * A protobuf-net record with an id, a describing string and two ints, min and max, at tags 3 and
 * 4.
 */
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class RandomAwardInfPO 
    {
		public RandomAwardInfPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string itemDescribe = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public int min = default(int);

        [global::ProtoBuf.ProtoMember(4)]
		public int max = default(int);

    }
