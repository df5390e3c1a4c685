/*
 * A protobuf-net record with an id, a name and a list of award ids exposed through a getter over
 * the same list.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class TaskAwardInfoPO 
    {
		public TaskAwardInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public List<int>  _awardsId= new List<int>();
		public List<int> awardsId { get { return _awardsId;}}

        [global::ProtoBuf.ProtoMember(3)]
		public string name = default(string);

    }
