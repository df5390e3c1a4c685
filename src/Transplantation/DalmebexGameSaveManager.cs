/*
 * Loads saved game data. Awake calls the base Awake and then creates the XmlSaver. LoadGameData
 * builds the path from the persistent data path and a fixed file name, and returns null when the
 * file is missing or empty. Otherwise it returns the text deserialized as GameData.
 */
using UnityEngine;
using System;

namespace Transplantation
{
    public class DalmebexGameSaveManager : SingletonManagerBase<DalmebexGameSaveManager>
    {
        private XmlSaver xmlSaver;
       
        private string fileName = "teldanex_zzx_cjxyx.dat";
        protected override void Awake()
        {
            base.Awake();
            // LoadGameData uses xmlSaver directly, so it must not be called before Awake has run.
            xmlSaver = new XmlSaver();
          
        }

        public GameData LoadGameData()
        {
            string gamedataPath = GetFilePatch() + fileName;
            if (!xmlSaver.hasFile(gamedataPath))
                return null;
            string data = xmlSaver.LoadXML(gamedataPath);
            if (data.Equals(string.Empty) || data == null)
                return null;
            GameData data1 = xmlSaver.DeserializeObject(data, typeof(GameData)) as GameData;
            return data1;
        }

        private string GetFilePatch()
        {
        return Application.persistentDataPath + "/";
        }
    }
}
