/*
 * Reads the settings, a server path and a debug flag, back from a file written with
 * BinaryFormatter; a missing, corrupt or differently typed file makes it throw.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace ContactSharing4OL {
    [Serializable]
    public class CfgData {
        public String myServerPath;
        public bool myDebug;
    }

    public class BinarySerializerWrapper {
        public CfgData DeserializeFromFile(String path) {
            using (FileStream fs = File.OpenRead(path)) {
                return (CfgData)new BinaryFormatter().Deserialize(fs);
            }
        }
    }
}
