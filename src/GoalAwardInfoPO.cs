/*
 * A protobuf-net record with an int id at tag 1 and a list of ints at tag 2, also exposed through
 * a getter over the same list.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class GoalAwardInfoPO 
    {
		public GoalAwardInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public List<int>  _goalPrizeList= new List<int>();
		public List<int> goalPrizeList { get { return _goalPrizeList;}}

    }
