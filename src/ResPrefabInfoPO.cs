using System.Collections.Generic;
using ProtoBuf;

    /// <summary>
    /// Holds the table of ResPrefabeInfoPO rows.
    /// </summary>
    [global::ProtoBuf.ProtoContract()]
    public class ResPrefabInfoPO 
    {
		public ResPrefabInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public Dictionary<int, ResPrefabeInfoPO> ResPrefabeInfoPODic = new Dictionary<int, ResPrefabeInfoPO>();

		/// <summary>
		/// Returns null for any type other than ResPrefabeInfoPO.
		/// </summary>
		public System.Collections.IDictionary GetPrototypeDic<T>()
		{
			var type = typeof(T);

			if (type == typeof(ResPrefabeInfoPO))
			{
				return ResPrefabeInfoPODic ;
			}

			return null;
		}

        /// <summary>
        /// Throws on null when T is unsupported, and returns null for an absent id.
        /// </summary>
        public T GetPrototypeValue<T>(int id)   where T : class
        {
            System.Collections.IDictionary dic = GetPrototypeDic<T>();
            return dic[id] as T;
        }

        /// <summary>
        /// Looks up by the int key; returns null for an absent id or one outside the int range.
        /// </summary>
        public T GetPrototypeValue<T>(long id)   where T : class
        {
            System.Collections.IDictionary dic = GetPrototypeDic<T>();
            if (id < int.MinValue || id > int.MaxValue) return null;
            return dic[(int)id] as T;
        }

    }
