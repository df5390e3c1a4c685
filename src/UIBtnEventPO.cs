/*
 * A protobuf-net record for one button event. It has an id, a description, a window id, an event
 * name, an event type and a list of int parameters.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class UIBtnEventPO 
    {
		public UIBtnEventPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string desc = default(string);

        [global::ProtoBuf.ProtoMember(3)]
		public int windowId = default(int);

        /// <summary>
        /// This member is spelled evenName, and serialization ties it to tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
		public string evenName = default(string);

        [global::ProtoBuf.ProtoMember(5)]
		public int eventType = default(int);

        /// <summary>
        /// The parameters are a public tagged list that starts empty, and the getter returns it
        /// unchanged.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
		public List<int>  _eventParam= new List<int>();
		public List<int> eventParam { get { return _eventParam;}}

    }
