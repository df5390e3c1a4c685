/*
 * Holds int-keyed tables of TaskAwardInfoPO and TaskRandomInfoPO records as protobuf-net map
 * members. GetPrototypeDic returns the table matching the generic argument, and GetPrototypeValue
 * reads one record from it by id.
 */
using System.Collections.Generic;
using ProtoBuf;

    [global::ProtoBuf.ProtoContract()]
    public class TaskInfoPO 
    {
		public TaskInfoPO(){}
		[global::ProtoBuf.ProtoMember(1)]
		public Dictionary<int, TaskAwardInfoPO> TaskAwardInfoPODic = new Dictionary<int, TaskAwardInfoPO>();

		[global::ProtoBuf.ProtoMember(2)]
		public Dictionary<int, TaskRandomInfoPO> TaskRandomInfoPODic = new Dictionary<int, TaskRandomInfoPO>();

		public System.Collections.IDictionary GetPrototypeDic<T>()
		{
			var type = typeof(T);

			// T is compared exactly, so only these two record types find a table.
			if (type == typeof(TaskAwardInfoPO))
			{
				return TaskAwardInfoPODic ;
			}

			if (type == typeof(TaskRandomInfoPO))
			{
				return TaskRandomInfoPODic ;
			}

			return null;
		}

        /// <summary>
        /// A missing key yields null through the non-generic indexer, and T must be one of the two
        /// record types.
        /// </summary>
        public T GetPrototypeValue<T>(int id)   where T : class
        {
            System.Collections.IDictionary dic = GetPrototypeDic<T>();
            return dic[id] as T;
        }

        /// <summary>
        /// Looks the id up as an int key, and returns null for an absent id.
        /// </summary>
        public T GetPrototypeValue<T>(long id)   where T : class
        {
            System.Collections.IDictionary dic = GetPrototypeDic<T>();
            // For example, 40L passes the range test and is looked up as key 40. The value
            // 2147483648L fails the test, so the conditional yields null.
            return (id >= int.MinValue && id <= int.MaxValue) ? dic[(int)id] as T : null;
        }

    }
