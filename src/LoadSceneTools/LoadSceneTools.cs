/*
 * Loads a scene in two ordered steps: the binary scene data file first, then the scene asset
 * bundle path. LoadConfig parses the file through SceneDataParser and logs the common resource
 * list when parsing returns data.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using EditorTools;

namespace LoadSceneTools
{
    public class LoadSceneTools{
		public LoadSceneTools ()
		{
		}

        /// <summary>
        /// 加载一个数据文件,场景资源AssetBundle
        /// </summary>
        /// <param name="configPath"></param>
        /// <param name="assetbundlePath"></param>
        public static void LoadScene(string configPath,string assetbundlePath)
        {
            // An exception while reading the config file ends LoadScene before the asset bundle
            // step runs.
            LoadConfig(configPath);
            LoadSceneAssetbundle(assetbundlePath);
        }
        /// <summary>
        /// 在得到数据文件后,加载数据文件
        /// </summary>
        /// <param name="configPath"></param>
        private static void LoadConfig(string configPath)
        {
            SceneData data;
            // FileMode.Open throws if the file does not exist; the using block closes the stream
            // before the parsed data is checked.
            using (FileStream fs = new FileStream(configPath, FileMode.Open))
            {
                data = SceneDataParser.ParserSceneDataByBinary(fs);
            }
            if (data != null)
            {
                Debug.Log(data.GetCommonResList());
            }
        }
        /// <summary>
        /// 加载场景中的通用资源.
        /// </summary>
        /// <param name="mList"></param>
        private static void LoadCommonRes(List<string> mList)
        {
            int size = mList.Count;
            for (int index = 0; index < size; index++)
            {
            }
        }
        private static void LoadSceneAssetbundle(string assebundlePath)
        {
        
        }
      
    }


}
