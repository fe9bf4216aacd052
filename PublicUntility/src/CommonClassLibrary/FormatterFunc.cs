using System;
using System.IO;
using System.Xml.Serialization;

namespace CommonClassLibrary
{
    /// <summary>
    /// Saves and loads an object's public fields and properties as XML, which needs no
    /// [Serializable] attribute.
    /// </summary>
    public static class FormatterFunc
    {
        /// <summary>
        /// Reads the object from the file; false, with obj unchanged, when the file is missing or
        /// does not hold one.
        /// </summary>
        public static bool LoadObj<T>(string filePath, ref T obj)
        {
            try
            {
                using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    obj = (T)new XmlSerializer(typeof(T)).Deserialize(fs);
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the object to the file, creating its folder.
        /// </summary>
        public static void SaveObj<T>(string filePath, T obj)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(filePath));
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(T)).Serialize(fs, obj);
            }
        }
    }
}
