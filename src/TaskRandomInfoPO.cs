/*
 * A protobuf-net record with an id, a list of condition ids, a maxCount int and a name.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class TaskRandomInfoPO 
    {
		public TaskRandomInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public List<int>  _conditionId= new List<int>();
		/// <summary>
		/// The getter returns the tagged list itself, so any edits through it are serialized.
		/// </summary>
		public List<int> conditionId { get { return _conditionId;}}

        [global::ProtoBuf.ProtoMember(3)]
		public int maxCount = default(int);

        [global::ProtoBuf.ProtoMember(4)]
		public string name = default(string);

    }
