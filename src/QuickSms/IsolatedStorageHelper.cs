/*
 * Stores any serializable object in IsolatedStorageSettings.ApplicationSettings as a JSON string
 * under a key. SaveObject serializes it with DataContractJsonSerializer using the object's runtime
 * type. GetObject reads the string back and deserializes it as T, and DeleteObject removes the
 * entry. Only the JSON text is kept, not its type, so the T used to read should describe the same
 * shape that was saved.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Runtime.Serialization.Json;
using System.Text;

namespace QuickSMS
{
    /// <summary>
    /// 数据持久化存储，使用本地缓存方式
    /// </summary>
    public static class IsolatedStorageHelper
    {
        /// <summary>
        /// 根据Key值,获取对应的对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="key">Key值</param>
        /// <returns>具体对象</returns>
        public static T GetObject<T>(string key)
        {
            //先判断,是否存在
            if (IsolatedStorageSettings.ApplicationSettings.Contains(key))
            {
                //获取存储的对象值
                string jsonString = IsolatedStorageSettings.ApplicationSettings[key].ToString();

                //反序列化
                return Deserialize<T>(jsonString);

            }

            //如果不存在,则返回为Null
            return default(T);
        }

        /// <summary>
        /// 保存对象
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="key">对象键值</param>
        /// <param name="objectToSave">对象</param>
        public static void SaveObject<T>(string key, T objectToSave)
        {
            //处理为JSON字符串
            string serializedJsonString = Serialize(objectToSave);

            //保存
            IsolatedStorageSettings.ApplicationSettings[key] = serializedJsonString;
        }

        /// <summary>
        /// 根据Key值删除Settings里面存储的对象
        /// </summary>
        /// <param name="key">要删除的Key值</param>
        public static void DeleteObject(string key)
        {
            // Removing a key that is not present leaves the settings unchanged and raises no
            // error.
            IsolatedStorageSettings.ApplicationSettings.Remove(key);
        }


        #region 公共方法

        /// <summary>
        /// 序列化
        /// </summary>
        /// <param name="objectToSerialize">对象</param>
        /// <returns>序列化后的Json字符串</returns>
        private static string Serialize(object objectToSerialize)
        {
            // A null objectToSerialize fails at GetType() below, because the runtime type chooses
            // the data contract; a derived object is written with its own type's members.
            using (MemoryStream memoryStream = new MemoryStream())
            {
                //使用DataContractJsonSerializer.序列化时需要制定对象类型
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(objectToSerialize.GetType());
                serializer.WriteObject(memoryStream, objectToSerialize);
                // Rewinds to the start so the reader sees the whole written JSON rather than
                // starting at the end of the stream.
                memoryStream.Position = 0L;

                // Decodes the serializer's bytes with the reader's default UTF-8 encoding.
                using (StreamReader streamReader = new StreamReader(memoryStream))
                {
                    return streamReader.ReadToEnd();
                }
            }
        }

        /// <summary>
        /// 反序列化
        /// </summary>
        /// <typeparam name="T">对象类型</typeparam>
        /// <param name="jsonString">Json字符串</param>
        /// <returns>指定对象类型</returns>
        private static T Deserialize<T>(string jsonString)
        {
            // Encodes the stored text as UTF-16 bytes for the serializer to read.
            using (MemoryStream memoryStream = new MemoryStream(Encoding.Unicode.GetBytes(jsonString)))
            {
                //使用DataContractJsonSerializer.序列化时需要制定对象类型
                DataContractJsonSerializer serializer = new DataContractJsonSerializer(typeof(T));
                // Malformed JSON makes ReadObject throw; GetObject does not catch it.
                return (T)serializer.ReadObject(memoryStream);
            }
        }
        #endregion
    }
}
