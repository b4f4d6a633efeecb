using System;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows;
using System.Xml.Serialization;

namespace IT_480.Common
{
    /// <summary>
    /// Helpers shared by the program: version text, deep copies, culture-independent numbers,
    /// the XML settings files and window sizes.
    /// </summary>
    public static class Utility
    {
        public static string GetSoftwareVersion()
        {
            return typeof(Utility).Assembly.GetName().Version.ToString();
        }

        public static string GetAssemblyInformationalVersion()
        {
            var attribute = typeof(Utility).Assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>();
            return attribute == null ? GetSoftwareVersion() : attribute.InformationalVersion;
        }

        /// <summary>Copies a [Serializable] object graph through the binary formatter.</summary>
        public static T DeepCopy<T>(T source)
        {
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, source);
                stream.Position = 0;
                return (T)formatter.Deserialize(stream);
            }
        }

        /// <summary>Parses a number written with a period, whatever the PC's culture.</summary>
        public static bool TryParseInvariant(string text, out double value)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public static double ToDoubleInvariant(string text)
        {
            return Convert.ToDouble(text, CultureInfo.InvariantCulture);
        }

        /// <summary>True when both values are equal after rounding to the given decimals.</summary>
        public static bool CompareReal(double a, double b, int digits)
        {
            return Math.Round(a, digits, MidpointRounding.AwayFromZero) == Math.Round(b, digits, MidpointRounding.AwayFromZero);
        }

        /// <summary>Writes obj to path as XML; false when the file cannot be written.</summary>
        public static bool Serialize(string path, object obj)
        {
            try
            {
                var serializer = new XmlSerializer(obj.GetType());
                using (var writer = new StreamWriter(path, false))
                {
                    serializer.Serialize(writer, obj);
                }

                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
        }

        /// <summary>Reads an object of the given type from an XML file; throws when the file is missing or not valid.</summary>
        public static object DeSerialize(string path, Type type)
        {
            var serializer = new XmlSerializer(type);
            using (var reader = new StreamReader(path))
            {
                return serializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// Fits a window of the given size into the screen's work area and centres it there; a size
        /// that is not set (NaN) stays NaN, so the window sizes itself.
        /// </summary>
        public static Rect CalcWindowPositionAndSize(double height, double width)
        {
            Rect area = SystemParameters.WorkArea;
            double w = Math.Min(width, area.Width);
            double h = Math.Min(height, area.Height);
            return new Rect(area.Left + ((area.Width - w) / 2), area.Top + ((area.Height - h) / 2), w, h);
        }
    }
}
