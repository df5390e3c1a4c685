/*
 * A protobuf-net record holding an id, an item count, a model resource id and four lists, two of
 * ints and two of floats. Members are matched on the wire by their ProtoMember numbers, not by
 * where they are declared.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class EggAwardInfoPO 
    {
		public EggAwardInfoPO(){}
		/// <summary>
		/// The tags run 1, 3, 5, 2, 4, 6, 7 in declaration order. Renumbering a member would leave
		/// it empty when reading data that is already written.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(3)]
		public int normalboxItemCount = default(int);

        // 模型id
        [global::ProtoBuf.ProtoMember(5)]
		public int eggModelResId = default(int);

        /// <summary>
        /// The public field carries the tag. The getter returns this same list object, so anything
        /// added through the property is serialized.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
		public List<int>  _normalboxPrizeList= new List<int>();
		public List<int> normalboxPrizeList { get { return _normalboxPrizeList;}}

        [global::ProtoBuf.ProtoMember(4)]
		public List<float>  _normalboxPrizeListProb= new List<float>();
		public List<float> normalboxPrizeListProb { get { return _normalboxPrizeListProb;}}

        [global::ProtoBuf.ProtoMember(6)]
		public List<int>  _normalboxDiamondList= new List<int>();
		public List<int> normalboxDiamondList { get { return _normalboxDiamondList;}}

        [global::ProtoBuf.ProtoMember(7)]
		public List<float>  _normalboxDiamondListProb= new List<float>();
		public List<float> normalboxDiamondListProb { get { return _normalboxDiamondListProb;}}

    }
