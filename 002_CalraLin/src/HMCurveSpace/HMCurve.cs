/*
 * Reads a curve file into an array of HMCurveItem point sets, each holding parallel X, Y and
 * optional Z sequences. Open picks a reader from the file extension. The two text readers both
 * detect the separator from the first line and pass every field through DecimalSeparatorCheck
 * before converting it. The WAV reader parses the RIFF header and splits interleaved samples into
 * one item per channel. AutoSeparator and the separator properties are read during parsing, so
 * they must be set before Open is called.
 */
using System;
using System.Threading;

using System.IO;
using System.Windows.Forms;

namespace HMCurveSpace
{
    /// <summary>
    /// This class is used to read curves from disk and provide an interface
    /// to use these curves in the ELBELIA NXT framework.
    /// </summary>
    public class HMCurve
    {

        public enum FileFormat { CSV, WAV, HMPC }

        /// <summary>
        /// The Data of this curve
        /// </summary>
        HMCurveItem[] curveItems;
        /// <summary>
        /// Format of this object - where did it comes from on disk?
        /// </summary>
        FileFormat fileFormat;
        /// <summary>
        /// Name of the file
        /// </summary>
        string name;
        /// <summary>
        /// what was used to seperate the columns
        /// </summary>
        string col_sep;
        /// <summary>
        /// What was used to sepereate the "decimal" part of a number
        /// </summary>
        string dec_sep;

        /// <summary>
        /// track state of separators
        /// </summary>
        bool autoSeparators;
        
        /// <summary>
        /// Use this to access the data of this object
        /// </summary>
        public HMCurveItem[] Item { get => curveItems; set => curveItems = value; }
        /// <summary>
        /// Format of the file the curve was read from
        /// </summary>
        public FileFormat Format { get => fileFormat; private set => fileFormat = value; }
        /// <summary>
        /// Filename of the Curve
        /// </summary>
        public string FileName { get => name; private set => name = value; }
        /// <summary>
        /// Column separator used when automatic detection is off
        /// </summary>
        public string ColumnsSeparator { get => col_sep; set => col_sep = value; }
        /// <summary>
        /// Decimal separator used when automatic detection is off
        /// </summary>
        public string DecimalSeparator { get => dec_sep; set => dec_sep = value; }
        /// <summary>
        /// Detect the separators automatically
        /// </summary>
        public bool AutoSeparator { get => autoSeparators; set => autoSeparators = value; }

        /// <summary>
        /// Constructor
        /// </summary>
        public HMCurve()
        {
            // Starting with an empty array rather than null lets Open's final loop run even when
            // the extension matches no reader and Item is left untouched.
            curveItems = new HMCurveItem[0];
            // With auto detection on by default, the ';' and ',' values below only take effect
            // once AutoSeparator is set to false.
            autoSeparators = true;
            col_sep = ";";
            dec_sep = ",";
            
        }

        /// <summary>
        /// Returns a single item. The first line is read only to pick the column separator and is
        /// never parsed as data, so a header row is expected.
        /// </summary>
        private HMCurveItem[] OpenCSV(StreamReader fs)
        {
            HMCurveItem[] items = new HMCurveItem[1];
            items[0] = new HMCurveItem();

            string line = fs.ReadLine() ?? "";

            String sep;
            if (AutoSeparator)
            {

                
                // Semicolon wins over comma, so a line such as 1,5;2,0 splits on ';' and keeps the
                // commas as decimal marks. A line with neither falls back to ','.
                if (line.Contains(";"))
                    sep = ";";
                else if (line.Contains(","))
                    sep = ",";
                else
                    sep = ",";
            }
            else
                sep = ColumnsSeparator;

            try
            {
                while ((line = fs.ReadLine()) != null)
                {
                    // Reading stops at the first line lacking the separator, such as a blank line,
                    // and anything after it is ignored.
                    if(!line.Contains(sep))
                    {
                        break;
                    }

                    // RemoveEmptyEntries drops empty fields, so a trailing separator as in 1;2;
                    // still yields two values.
                    string[] values = line.Split(new string[] { sep }, StringSplitOptions.RemoveEmptyEntries);

                    double time = 0, current = 0, voltage = 0;

                    // Rows with two fields fill only X and Y, three fields fill Z too, and any
                    // other count is skipped. If a file mixes both kinds of row, Z ends up shorter
                    // than X.
                    switch (values.Length)
                    {
                        case 2: //kein voltage für current klappe
                            time = Convert.ToDouble(DecimalSeparatorCheck(values[0]));
                            current = Convert.ToDouble(DecimalSeparatorCheck(values[1]));
                            items[0].X.Add(time);
                            items[0].Y.Add(current);

                            break;

                        case 3:
                            time = Convert.ToDouble(DecimalSeparatorCheck(values[0]));
                            current = Convert.ToDouble(DecimalSeparatorCheck(values[1]));
                            voltage = Convert.ToDouble(DecimalSeparatorCheck(values[2]));
                            items[0].X.Add(time);
                            items[0].Y.Add(current);
                            items[0].Z.Add(voltage);
                            break;

                        default:
                            break;

                    }
                }
            }
            catch (Exception er)
            {
                // Points parsed before the failing row stay in items and are still returned, so a
                // bad row cuts the curve short instead of discarding it.
                Console.WriteLine(er.Message);
                MessageBox.Show("Reading error: not supported format");
            }
            fs.Close();
            return items;
        }



        /// <summary>
        /// Returns one item per channel, with sample values in Y and the frame index in X; Z stays
        /// empty. The reader is closed on both return paths.
        /// </summary>
        private HMCurveItem[] OpenWave(BinaryReader fs)
        {
            HMCurveItem[] items = new HMCurveItem[0];

            UInt16 AudioFormat=0;
            UInt32 SampleRate=0, ByteRate=0; 
            UInt16 BlockAlign = 0, BitsPerSample=0;

            char[] RIFF = fs.ReadChars(4);
            UInt32 ChunkSize = fs.ReadUInt32();
            char[] WAVE = fs.ReadChars(4);

            char[] fmt = fs.ReadChars(4);
            UInt32 Subchunk1Size = fs.ReadUInt32();
            // Remembering where the fmt body starts lets the jump below skip any fmt bytes beyond
            // the sixteen read here, using the size the file declares.
            long pos_bevor_fmt = fs.BaseStream.Position;
           AudioFormat = fs.ReadUInt16();
           
            UInt16 NumChannels = fs.ReadUInt16();
            
            SampleRate = fs.ReadUInt32();
            ByteRate = fs.ReadUInt32();
            BlockAlign = fs.ReadUInt16();
           BitsPerSample = fs.ReadUInt16();

            // This guard also keeps BlockAlign non-zero, so the divisions below never divide by
            // zero; the caller then gets an empty array.
            if (NumChannels == 0 || BlockAlign < NumChannels)
            {
                fs.Close();
                return items;
            }

            items = new HMCurveItem[NumChannels];

       // Chunks between the fmt and the data chunk, such as LIST, are skipped by their declared
       // size, padded to an even count; a file without a data chunk gives no samples.
       fs.BaseStream.Position = pos_bevor_fmt + Subchunk1Size;

            char[] data = fs.ReadChars(4);
            UInt32 Subchunk2Size = fs.ReadUInt32();
            while (new string(data) != "data" && fs.BaseStream.Position + Subchunk2Size + Subchunk2Size % 2 + 8 <= fs.BaseStream.Length)
            {
                fs.BaseStream.Position += Subchunk2Size + Subchunk2Size % 2;
                data = fs.ReadChars(4);
                Subchunk2Size = fs.ReadUInt32();
            }

            long available = new string(data) == "data" ? Math.Max(fs.BaseStream.Length - fs.BaseStream.Position, 0) : 0;
            // The declared data size is capped at the bytes actually left. For example, a size of
            // 1000 with 800 bytes remaining and BlockAlign 4 gives 200 frames, and a trailing
            // partial frame is dropped.
            long frameCount = Math.Min((long)Subchunk2Size, available) / BlockAlign;

            for (int i = 0; i < items.Length; i++)
            {
                items[i] = new HMCurveItem();
            }

            for (int frame = 0; frame < frameCount; frame++)
            {
                for (int channel = 0; channel < items.Length; channel++)
                {
                    // Bytes per sample is the frame size divided by the channel count, using
                    // integer division. BlockAlign 4 with two channels gives 2 and reads Int16;
                    // with one channel it gives 4 and reads Int32; other widths record NaN.
                    switch (BlockAlign / items.Length)
                    {
                        case 2:
                            // Samples are stored as raw integers, with no scaling to a range.
                            items[channel].Y.Add(fs.ReadInt16());
                            break;
                        case 4:
                            items[channel].Y.Add(fs.ReadInt32());
                            break;
                        default:
                            items[channel].Y.Add(double.NaN);
                            break;
                    }
                    // All channels share the frame index as X because each frame holds one
                    // interleaved sample per channel.
                    items[channel].X.Add(frame);
                }
            }

            fs.Close();

            return items;
        }

        /// <summary>
        /// Works like OpenCSV, including separator detection from a skipped first line, but keeps
        /// only rows with exactly three fields, so X, Y and Z always stay the same length.
        /// </summary>
        private HMCurveItem[] OpenHMPCurve(StreamReader fs)
        {
            HMCurveItem[] items = new HMCurveItem[1];
            items[0] = new HMCurveItem();

            string line = fs.ReadLine() ?? "";

            string sep;
            if (AutoSeparator)
            {
                if (line.Contains(";"))
                    sep = ";";
                else if (line.Contains(","))
                    sep = ",";
                else
                    sep = ",";
            }
            else
                sep = ColumnsSeparator;

            try
            {
                while ((line = fs.ReadLine()) != null)
                {
                    if(!line.Contains(sep))
                    {
                        break;
                    }

                    string[] values = line.Split(new string[] { sep }, StringSplitOptions.RemoveEmptyEntries);
                    if (values.Length == 3)
                    {
                        double x, y, z;

                        x = Convert.ToDouble(DecimalSeparatorCheck(values[0]));
                        y = Convert.ToDouble(DecimalSeparatorCheck(values[1]));
                        z = Convert.ToDouble(DecimalSeparatorCheck(values[2]));
                        items[0].X.Add(x);
                        items[0].Y.Add(y);
                        items[0].Z.Add(z);
                    }
                }
            }
            catch (Exception er)
            {
                Console.WriteLine(er.Message);
                MessageBox.Show("Fehler beim einlesen");
            }
            fs.Close();
            return items;
        }

        /// <summary>
        /// In auto mode both '.' and ',' become the current culture's decimal separator, which
        /// Convert.ToDouble reads, so 1.5 turns into 1,5 under a culture that uses a comma. With auto
        /// mode off, only dec_sep is replaced.
        /// </summary>
        string DecimalSeparatorCheck(string s)
        {
            string ss = s;
            if (AutoSeparator)
            {
                ss = ss.Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                ss = ss.Replace(",", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }
            else
            {
                ss = ss.Replace(dec_sep, Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
            }
            return ss;
        }
        /// <summary>
        /// Open the given file and extact the Data from it. 
        /// The Format is deduced with the files extention.
        /// </summary>
        /// <param name="file">Full Path to an Input file</param>
        public bool Open(string file)
        {
            // The result is false only for a missing file. Every other path, including an unknown
            // extension, returns true.
            if (!File.Exists(file))
                return false;

            // A dot before the last backslash belongs to a folder name, so the file has no extension.
            int dot = file.LastIndexOf('.') > file.LastIndexOf('\\') ? file.LastIndexOf('.') : file.Length;
            this.FileName = file.Substring(file.LastIndexOf('\\') + 1, dot - file.LastIndexOf('\\') - 1);
            // The extension keeps its dot and is lowercased, so sig.CSV matches .csv.
            string file_type = file.Substring(dot, file.Length - dot).ToLower();

            switch (file_type)
            {
                case ".csv":

                    this.Item = OpenCSV(new StreamReader(file));
                    this.Format = FileFormat.CSV;
                    break;
                // -- > a WAVE file import
                case ".wav":

                    this.Item = OpenWave(new BinaryReader(File.Open(file, FileMode.Open, FileAccess.Read)));
                    this.Format = FileFormat.WAV;
                    break;
                case ".hmpc":
                    this.Item = OpenHMPCurve(new StreamReader(file));
                    this.Format = FileFormat.HMPC;
                    break;
                // An unknown extension leaves Item and Format as they were, from the constructor
                // or an earlier Open.
                default:
                    break;
            }

            // Any item whose Z count equals its X count switches Format to HMPC. A three-column
            // CSV therefore reports HMPC, and so does a curve with an item that has no points at
            // all, since 0 equals 0.
            foreach (HMCurveItem  c in this.Item)
                if (c.Z.Count == c.X.Count) this.Format = FileFormat.HMPC;



            return true;
        }

        /// <summary>
        /// NOT SUPPORTED!!!
        /// </summary>
        public bool Save(string path, double[] x, double[] y, double[] z)
        {
            return true;
        }
    }
}
