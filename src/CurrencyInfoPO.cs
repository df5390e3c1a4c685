using System.Collections.Generic;
using ProtoBuf;

    /// <summary>
    /// Currency row; the id is the Currency value.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class CurrencyInfoPO 
    {
		public CurrencyInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public string name = default(string);

        /// <summary>
        /// Package and item name of the small icon.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
		public List<string>  _btnIconName= new List<string>();
		public List<string> btnIconName { get { return _btnIconName;}}

        /// <summary>
        /// Package and item name of the large icon.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
		public List<string>  _bigIconName= new List<string>();
		public List<string> bigIconName { get { return _bigIconName;}}

        /// <summary>
        /// Amount a new user starts with.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5)]
		public int initCount = default(int);

    }
