using System.Collections.Generic;
using ProtoBuf;

    /// <summary>
    /// Game constants; row 1 is the one in use (Global.GetConstants).
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ConstantsInfoPO 
    {
		public ConstantsInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public int id = default(int);

        /// <summary>
        /// Length of one terrain piece.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2)]
		public float terrainLength = default(float);

        /// <summary>
        /// Distance ahead of the runner where objects appear.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3)]
		public float rangeRunObj = default(float);

        [global::ProtoBuf.ProtoMember(4)]
		public float accelerateSpeed = default(float);

        /// <summary>
        /// How far ahead a helmet clears obstacles.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5)]
		public float helmetRODistance = default(float);

        /// <summary>
        /// Run speed of each difficulty, from difficulty 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6)]
		public List<float>  _gameDifficultys= new List<float>();
		public List<float> gameDifficultys { get { return _gameDifficultys;}}

        /// <summary>
        /// Score multiple above which the props can be bought in a run.
        /// </summary>
        [global::ProtoBuf.ProtoMember(7)]
		public int openGameBuyProp = default(int);

        [global::ProtoBuf.ProtoMember(8)]
		public int reviveGameConsumeId = default(int);

        /// <summary>
        /// Consume row of opening the queued egg, and of the egg machine.
        /// </summary>
        [global::ProtoBuf.ProtoMember(9)]
		public int normalboxXH = default(int);

        [global::ProtoBuf.ProtoMember(10)]
		public int diamondboxXH = default(int);

        [global::ProtoBuf.ProtoMember(11)]
		public int buyJGId = default(int);

        /// <summary>
        /// Minutes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12)]
		public int normalboxCD = default(int);

        /// <summary>
        /// Minutes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(13)]
		public int freeboxCD = default(int);

        /// <summary>
        /// Eggs the machine gives (EggAwardInfoPO ids).
        /// </summary>
        [global::ProtoBuf.ProtoMember(14)]
		public List<int>  _EggList= new List<int>();
		public List<int> EggList { get { return _EggList;}}

        /// <summary>
        /// Weights of EggList.
        /// </summary>
        [global::ProtoBuf.ProtoMember(15)]
		public List<float>  _EggListProb= new List<float>();
		public List<float> EggListProb { get { return _EggListProb;}}

        /// <summary>
        /// Distances of the defenders, by difficulty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(16)]
		public List<float>  _flutterDistance= new List<float>();
		public List<float> flutterDistance { get { return _flutterDistance;}}

        [global::ProtoBuf.ProtoMember(17)]
		public List<float>  _bumpDistance= new List<float>();
		public List<float> bumpDistance { get { return _bumpDistance;}}

        [global::ProtoBuf.ProtoMember(18)]
		public List<float>  _shoveDistance= new List<float>();
		public List<float> shoveDistance { get { return _shoveDistance;}}

    }
