using System.Collections.Generic;
using ProtoBuf;

    /// <summary>
    /// Ad row, keyed by ADManager.ADID.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ADInfoPO 
    {
		public ADInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        [global::ProtoBuf.ProtoMember(2)]
		public int adType = default(int);

        /// <summary>
        /// Cooldown minutes after each rewarded view of the day; the last entry repeats.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
		public List<int>  _cdTimes= new List<int>();
		public List<int> cdTimes { get { return _cdTimes;}}

        /// <summary>
        /// Minutes of the cooldown shared by every ad.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4)]
		public int addGlobalCdTime = default(int);

    }
