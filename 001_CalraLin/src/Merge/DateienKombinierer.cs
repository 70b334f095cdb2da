/*
 * Packs several files into one target file and unpacks such a file into a folder again. For each
 * source, MergeFiles writes a record: the file name and the byte length as UTF-8 text lines ending
 * in '\n', then the raw bytes. DivideFiles reads the records back with GetString and int.Parse
 * until the stream ends. For example, a 3-byte "a.txt" becomes "a.txt\n3\n" followed by its 3
 * bytes. GetTargetPath decides where each unpacked file may be written.
 */
using System;
using System.Collections.Generic;

namespace Merge
{
    class DateienKombinierer
    {
        public static void MergeFiles(string[] Filenames, string TargetFilename)
        {
            // The target must not exist yet, because FileMode.Create below would overwrite it.
            if (System.IO.File.Exists(TargetFilename))
                throw new Exception(TargetFilename + " is already existing");
            System.IO.BinaryWriter writer = new System.IO.BinaryWriter(new System.IO.FileStream(TargetFilename, System.IO.FileMode.Create));
            foreach (string filename in Filenames)
            {
                if (System.IO.File.Exists(filename) == false)
                {
                    // The writer is closed before throwing, so the target file stays on disk and
                    // holds the records written so far.
                    writer.Close();
                    throw new Exception(filename + " is not existing");
                }
                System.IO.FileInfo info = new System.IO.FileInfo(filename);
                System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.FileStream(filename, System.IO.FileMode.Open));
                // FileInfo.Name is the name without its directory, so unpacking puts every file
                // directly into the folder.
                writer.Write(String2ByteArray(info.Name + "\n"));
                writer.Write(String2ByteArray(reader.BaseStream.Length + "\n"));
                byte[] data = new byte[reader.BaseStream.Length];
                reader.Read(data, 0, (int)reader.BaseStream.Length);
                writer.Write(data);
                reader.Close();
            }
            writer.Close();
        }

        public static void DivideFiles(string Filename, string Folder)
        {
            // The list of names returned by the three-argument overload is discarded here.
            DivideFiles(Filename, Folder, false);
        }

        public static string[] DivideFiles(string Filename, string Folder, bool egal)
        {
            List<string> FileName = new List<string>();
            if (System.IO.File.Exists(Filename) == false)
                throw new Exception(Filename + " is not existing");
            System.IO.BinaryReader reader = new System.IO.BinaryReader(new System.IO.FileStream(Filename, System.IO.FileMode.Open));
            string Name;
            try
            {
                // The do-while reads at least one record, so an empty merged file makes the first
                // GetString throw EndOfStreamException.
                do
                {
                    Name = GetString(ref reader);
                    FileName.Add(Name);
                    int anzahl = int.Parse(GetString(ref reader));
                    byte[] data = new byte[anzahl];
                    reader.Read(data, 0, anzahl);
                    string ZielPfad = GetTargetPath(Folder, Name);
                    // FileMode.Create overwrites an existing file, so when two records share a
                    // name the later one wins.
                    System.IO.BinaryWriter writer = new System.IO.BinaryWriter(new System.IO.FileStream(ZielPfad, System.IO.FileMode.Create, System.IO.FileAccess.Write));
                    writer.Write(data);   
                    writer.Close();
                } while (reader.BaseStream.Length != reader.BaseStream.Position);
            }
            finally
            {
                // The finally block closes the reader even when a record fails to parse or to be
                // written.
                reader.Close();
            }
            return FileName.ToArray();
        }

        private static string GetTargetPath(string Folder, string Name)
        {
            // Both paths go through GetFullPath, so ".." parts are resolved before the comparison.
            // With Folder "C:\out" and Name "..\x", the target is "C:\x", which does not start
            // with "C:\out\" and is rejected. An empty Name resolves to the folder itself and
            // fails the length check.
            string basePath = System.IO.Path.GetFullPath(Folder + "\\");
            string target = System.IO.Path.GetFullPath(Folder + "\\" + Name);
            if (!target.StartsWith(basePath, StringComparison.OrdinalIgnoreCase) || target.Length == basePath.Length)
                throw new Exception(Name + " is not a valid file name");
            return target;
        }

        private static string GetString(ref System.IO.BinaryReader leser)
        {
            List<byte> read = new System.Collections.Generic.List<byte>();
            do
            {
                // ReadByte throws at the end of the stream, so every name and length line must end
                // with '\n'.
                byte zeichen = leser.ReadByte();
                if (zeichen == '\n') break;
                read.Add(zeichen);
            } while (true);
            return ByteArray2String(read.ToArray());
        }

        private static byte[] String2ByteArray(string s)
        {
            List<byte> read = new System.Collections.Generic.List<byte>();
            foreach (byte c in System.Text.Encoding.UTF8.GetBytes(s))
                read.Add(c);
            return read.ToArray();
        }

        private static string ByteArray2String(byte[] array)
        {
            string s = "";
            try
            {
                // This decoder throws on invalid UTF-8 instead of inserting replacement
                // characters, which lets the catch block take over.
                s = new System.Text.UTF8Encoding(false, true).GetString(array);
            }
            catch (System.Text.DecoderFallbackException)
            {
                // ältere Dateien: ein Byte je Zeichen
                foreach (byte b in array)
                    s = s + (char)b;
            }
            return s;
        }
    }
}
