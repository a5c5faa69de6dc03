/*
 * Treats two FileInfo objects as equal when their names and last write times match, while hashing
 * on name plus length.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace ContactSharing4OL {
    class FileCompare : IEqualityComparer<FileInfo> {
        public bool Equals(FileInfo f1, FileInfo f2) {
            return (f1.Name == f2.Name && f1.LastWriteTime == f2.LastWriteTime);
        }

        public int GetHashCode(FileInfo fi) {
            string s = String.Format("{0}{1}", fi.Name, fi.Length);
            return s.GetHashCode();
        }

    }
}
