/*
 * Converts objects to and from JSON with Newtonsoft.Json, printing any exception's message to the
 * console and returning null instead of throwing.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace com.eldenix.www.tools
{
    class JsonStringAndObjectConverter
    {

        public static String getJsonStringFromObject(object obj)
        {
            String jsonString = null;

            try
            {
                jsonString = JsonConvert.SerializeObject(obj);
            }
            catch(Exception e) 
            {
                System.Console.WriteLine(e.Message);
            }

            return jsonString;
        }

        /// <summary>
        /// Yields null when parsing fails, when jsonString is null (StringReader throws, which is
        /// caught), or when the parsed value is not a T.
        /// </summary>
        public static T getObjectFromJsonString<T>(string jsonString) where T : class
        {
            try
            {
                JsonSerializer serializer = new JsonSerializer();
                StringReader sr = new StringReader(jsonString);
                object o = serializer.Deserialize(new JsonTextReader(sr), typeof(T));
                return o as T;
            }
            catch (Exception e)
            {
                System.Console.WriteLine(e.Message);
            }


            return default(T);
        }
    }
}
