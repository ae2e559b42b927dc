/*
 * Reads an appSettings key and converts it to T with Convert.ChangeType; a missing or empty value
 * gives default(T), for example 0 for int.
 */
using System;
using System.Configuration;

namespace VELBEZA.CPOS.BAL.Configuration
{
    /// <summary>
    /// Reads the application settings.
    /// </summary>
    public static class Config<T>
    {
        public static T ReadKey(string key)
        {
            var value = ConfigurationManager.AppSettings[key];
            return string.IsNullOrEmpty(value) ? default(T) : (T)Convert.ChangeType(value, typeof(T));
        }
    }
}
