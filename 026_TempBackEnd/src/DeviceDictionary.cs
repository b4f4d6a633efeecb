/*
 * Keeps one process-wide map from integer keys to DeviceWrapper objects, held in static fields so
 * every caller shares it. GetDevDict returns null for an absent key, and SetDevDict adds a new
 * entry or replaces an existing one.
 */
using System.Collections.Generic;

namespace TempBackEnd
{
    public class DeviceDictionary
    {
        public static Dictionary<int, DeviceWrapper> devDict = new Dictionary<int, DeviceWrapper>();
        public static int counter = 0;

        public static DeviceWrapper GetDevDict(int word)
        {
            DeviceWrapper dev;
            if (devDict.TryGetValue(word, out dev))
            {
                return dev;
            }
            return null;
        }

        public static void SetDevDict(int key, DeviceWrapper dev)
        {
            if (devDict.ContainsKey(key))
            {
                devDict[key] = dev;
                return;
            }
            devDict.Add(key, dev);
            return;
        }
    }
}
