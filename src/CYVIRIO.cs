/*
 * Reads and writes objects of any type T as XML files through XmlSerializer, reporting failures in
 * a message box. ReadXml and WriteXML each take their own process-local mutex, so reads queue
 * behind other reads and writes queue behind other writes, and then call the matching helper. A
 * failed read yields default(T), and a failed write yields false.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Threading;

namespace HostPC
{
    public static  class CYVIRIO
    {
        /// <summary>
        /// An unnamed mutex, so it only orders threads inside this process; ReadXml takes it.
        /// </summary>
        private static Mutex muDeserializeFromXml = new Mutex();
        public static void SerializeToXml<T>(string filePath, T obj)
        {
            try
            {
                // StreamWriter creates the file or truncates an existing one, so the whole file is
                // replaced.
                using (StreamWriter sw = new StreamWriter(filePath))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(T));
                    serializer.Serialize(sw, obj);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("SerializeToXml Error....");
                // Rethrown so that WriteXML can return false, which means a failed write shows two
                // message boxes.
                throw ex;
            }
        }

        public static T DeserializeFromXml<T>(string filePath)
        {
            try
            {
                if (!File.Exists(filePath))
                {
                    // A missing file goes to the catch below and yields default(T), which is null
                    // for reference types.
                    throw new ArgumentNullException(filePath + "not exsits!");
                }
                using (StreamReader sr = new StreamReader(filePath))
                {
                    XmlReaderSettings settings = new XmlReaderSettings();
                    // DTDs are refused and no resolver is set, so the reader does not fetch
                    // external entities or documents.
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(sr, settings))
                    {
                        XmlSerializer serializer = new XmlSerializer(typeof(T));
                        return (T)serializer.Deserialize(reader);
                    }
                }
            }
            catch (Exception)
            {                
                MessageBox.Show("DeserializeFromXml Error....");
                return default(T);
            }
        }

        /// <summary>
        /// Taken only by WriteXML and separate from the read mutex.
        /// </summary>
        private static Mutex muSerializeToXml = new Mutex();
        public static T ReadXml<T>(string filePath)
        {
            muDeserializeFromXml.WaitOne();
            T configData = default(T);
            try
            {
                configData = DeserializeFromXml<T>(filePath);
                return configData;
            }
            catch (Exception ex)
            {
                MessageBox.Show("ReadXml Error" + ex.ToString());
                return configData;
            }
            finally
            {
                // Released in finally on every exit path, so a failed read does not leave later
                // readers blocked.
                muDeserializeFromXml.ReleaseMutex();
            }   
        }

        public static bool  WriteXML<T>(string filePath ,T obj)
        {
            muSerializeToXml.WaitOne();
            try
            {
                SerializeToXml<T>(filePath, obj);
                return true;
            }
            catch (Exception ex)
            {
                MessageBox.Show("WriteXML Error" + ex.ToString());
                return false;
            }
            finally
            {
                muSerializeToXml.ReleaseMutex();
            }
            
        }
    }
}
