namespace HMExplorer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Windows.Forms;

    /// <summary>
    /// Can read and write HMExplorerbugreports.
    /// </summary>
    public class HMException
    {
        public float Version
        {
            get { return 0.2f; }
        }

        private string fileName;

        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        #region Constructor

        /// <summary>
        /// Empty constructor.
        /// </summary>
        public HMException()
        {
        }

        #endregion Constructor

        #region HMExplorer values

        /// <summary>
        /// For saving information about the Date of report creation.
        /// </summary>
        private DateTime timeReportDate;

        public DateTime ReportDate
        {
            get { return timeReportDate; }
            set { timeReportDate = value; }
        }

        /// <summary>
        /// For saving information about the Date of process start.
        /// </summary>
        private DateTime timeCreationDate;

        public DateTime StartTime
        {
            get { return timeCreationDate; }
            set { timeCreationDate = value; }
        }

        /// <summary>
        ///For saving information about Date of build.
        /// </summary>
        private DateTime timeBuildDate;

        public DateTime _BuildDate
        {
            get { return timeBuildDate; }
            set { timeBuildDate = value; }
        }

        /// <summary>
        /// For saving information about the current operating system.
        /// </summary>
        private string _OSVersion;

        public string OSVersion
        {
            get { return _OSVersion; }
            set { _OSVersion = value; }
        }

        /// <summary>
        /// For saving information about the current inpunt language (English, German, ...).
        /// </summary>
        private string _CurrentInputLanguage;

        public string CurrentInputLanguage
        {
            get { return _CurrentInputLanguage; }
            set { _CurrentInputLanguage = value; }
        }

        /// <summary>
        /// For saving information about the current language (US, Bruitish, ...).
        /// </summary>
        private string _CurrentCulture;

        public string CurrentCulture
        {
            get { return _CurrentCulture; }
            set { _CurrentCulture = value; }
        }

        /// <summary>
        /// For saving information about the CPU-time.
        /// </summary>
        private long TickCount;

        public long _tickCount
        {
            get { return TickCount; }
            set { TickCount = value; }
        }

        /// <summary>
        /// For saving information about used processor time in HMExplorer.
        /// </summary>
        private TimeSpan timeProcTime;

        public TimeSpan _timeSpanProcTime
        {
            get { return timeProcTime; }
            set { timeProcTime = value; }
        }

        /// <summary>
        /// For showing report of HMExplorer process ID.
        /// </summary>
        private int iProcessID;

        public int ProcessID
        {
            get { return iProcessID; }
            set { iProcessID = value; }
        }

        /// <summary>
        /// For showing report of HMExplorer threds active count.
        /// </summary>
        private int iThreadsCount;

        public int ThreadsCount
        {
            get { return iThreadsCount; }
            set { iThreadsCount = value; }
        }

        /// <summary>
        /// For saving information about the current running thread
        /// </summary>
        private int iManagedThreadId;

        public int ManagedThreadId
        {
            get { return iManagedThreadId; }
            set { iManagedThreadId = value; }
        }

        /// <summary>
        /// For saving the file path of the executed HMExplorer.
        /// </summary>
        private string _ExecutablePath;

        public string ExecutablePath
        {
            get { return _ExecutablePath; }
            set { _ExecutablePath = value; }
        }

        /// <summary>
        /// For saving the product version HMExplorer.
        /// </summary>
        private string sProductVersion;

        public string ProductVersion
        {
            get { return sProductVersion; }
            set { sProductVersion = value; }
        }

        /// <summary>
        /// For saving the name of the file (HMExplorer.exe).
        /// </summary>
        private string sProcessName;

        public string ProcessName
        {
            get { return sProcessName; }
            set { sProcessName = value; }
        }

        /// <summary>
        /// For saving version HMExplorer.
        /// </summary>
        private string _VersionSW;

        public string VersionSW
        {
            get { return _VersionSW; }
            set { _VersionSW = value; }
        }

        /// <summary>
        /// For saving the exceptions.
        /// </summary>
        private Exception error;

        public Exception Error
        {
            get { return error; }
            set { error = value; }
        }

        /// <summary>
        /// Amount loaded .NET assemblies.
        /// </summary>
        private int loadedAssemblies;

        public int LoadedAssemblies
        {
            get { return loadedAssemblies; }
            set { loadedAssemblies = value; }
        }

        /// <summary>
        /// For saving the loaded a .NET assemblies.
        /// </summary>
        private string[] assemblies;

        public string[] Assemblies
        {
            get { return assemblies; }
            set { assemblies = value; }
        }

        #endregion HMExplorer values

        #region Methods

        /// <summary>
        /// Saves the report to the <see cref="FileName">report</see> file.
        /// </summary>
        public void Save()
        {
            //create or overwrite the report file.
            try
            {
                using (Stream stream = File.Open(FileName, FileMode.Create))
                if (stream != null)
                {
                    BinaryFormatter bf = new BinaryFormatter();

                    //save BugReport version
                    bf.Serialize(stream, Version);

                    bf.Serialize(stream, ReportDate);
                    bf.Serialize(stream, FileName);
                    bf.Serialize(stream, StartTime);
                    bf.Serialize(stream, _BuildDate);
                    bf.Serialize(stream, CurrentInputLanguage);
                    bf.Serialize(stream, CurrentCulture);
                    bf.Serialize(stream, _tickCount);
                    bf.Serialize(stream, _timeSpanProcTime);
                    bf.Serialize(stream, ProcessID);
                    bf.Serialize(stream, ThreadsCount);
                    bf.Serialize(stream, ManagedThreadId);
                    bf.Serialize(stream, ExecutablePath);
                    bf.Serialize(stream, ProductVersion);
                    bf.Serialize(stream, ProcessName);
                    bf.Serialize(stream, ProductVersion);
                    bf.Serialize(stream, VersionSW);
                    bf.Serialize(stream, OSVersion);
                    if (Error == null)
                        Error = new Exception();
                    bf.Serialize(stream, Error);

                    //save amount assemblies.
                    bf.Serialize(stream, LoadedAssemblies);
                    //save assemblies.
                    foreach (string assembly in Assemblies)
                        bf.Serialize(stream, assembly);

                    //close report file.
                    stream.Close();
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(string.Format("Can not creat error report because of {0}", e.Message));
            }
        }

        /// <summary>
        /// Opens an existing report from a file.
        /// </summary>
        /// <param name="file">File path to report.</param>
        public void Open(string file)
        {
            using (Stream stream = File.OpenRead(file))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Binder = new ReportBinder();

                float fileVersion = (float)bf.Deserialize(stream);

                if (fileVersion == Version)
                    V02(stream, bf);

                stream.Close();
            }
        }

        /// <summary>
        /// Admits only the types a report holds: its values and the saved exception.
        /// </summary>
        private sealed class ReportBinder : SerializationBinder
        {
            private static readonly Type[] Allowed = { typeof(float), typeof(DateTime), typeof(string), typeof(long), typeof(TimeSpan), typeof(int),
                typeof(Exception).Assembly.GetType("System.Collections.ListDictionaryInternal"), typeof(Exception).Assembly.GetType("System.Collections.ListDictionaryInternal+DictionaryNode") };

            public override Type BindToType(string assemblyName, string typeName)
            {
                foreach (Type t in Allowed)
                    if (t != null && t.FullName == typeName) return t;
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && typeof(Exception).IsAssignableFrom(type)) return type;
                throw new SerializationException("Unexpected type in report: " + typeName);
            }
        }

        private void V02(Stream st, BinaryFormatter bf)
        {
            ReportDate = (DateTime)bf.Deserialize(st);
            FileName = (string)bf.Deserialize(st);
            StartTime = (DateTime)bf.Deserialize(st);
            _BuildDate = (DateTime)bf.Deserialize(st);
            CurrentInputLanguage = (string)bf.Deserialize(st);
            CurrentCulture = (string)bf.Deserialize(st);
            _tickCount = (long)bf.Deserialize(st);
            _timeSpanProcTime = (TimeSpan)bf.Deserialize(st);
            ProcessID = (int)bf.Deserialize(st);
            ThreadsCount = (int)bf.Deserialize(st);
            ManagedThreadId = (int)bf.Deserialize(st);
            ExecutablePath = (string)bf.Deserialize(st);
            ProductVersion = (string)bf.Deserialize(st);
            ProcessName = (string)bf.Deserialize(st);
            ProductVersion = (string)bf.Deserialize(st);
            VersionSW = (string)bf.Deserialize(st);
            OSVersion = (string)bf.Deserialize(st);
            Error = (Exception)bf.Deserialize(st);

            LoadedAssemblies = (int)bf.Deserialize(st);
            Assemblies = new string[LoadedAssemblies];
            for (int i = 0; i < LoadedAssemblies; i++)
                Assemblies[i] = (string)bf.Deserialize(st);
        }

        /// <summary>
        /// Returns all values as a list of arrays with two strings.
        /// </summary>
        /// <returns>
        /// <para>[...][0], Name of the property</para>
        /// <para>[...][1], Value of the property</para>
        /// </returns>
        public string[][] GetAllValues()
        {
            List<string[]> all = new List<string[]>();

            //base values
            all.Add(new string[2] { "ReportDate", ReportDate.ToString() });
            all.Add(new string[2] { "StartTime", StartTime.ToString() });
            all.Add(new string[2] { "CreationDate", _BuildDate.ToString() });
            all.Add(new string[2] { "OSVersion", OSVersion.ToString() });
            all.Add(new string[2] { "CurrentInputLanguage", CurrentInputLanguage });
            all.Add(new string[2] { "CurrentCulture", CurrentCulture });
            all.Add(new string[2] { "TickCount", _tickCount.ToString() });
            all.Add(new string[2] { "TimeSpanProcTime", _timeSpanProcTime.ToString() });
            all.Add(new string[2] { "ProcessID", ProcessID.ToString() });
            all.Add(new string[2] { "ThreadsCount", ThreadsCount.ToString() });
            all.Add(new string[2] { "ManagedThreadId", ManagedThreadId.ToString() });
            all.Add(new string[2] { "ExecutablePath", ExecutablePath });
            all.Add(new string[2] { "ProductVersion", ProductVersion });
            all.Add(new string[2] { "ProcessName", ProcessName });
            all.Add(new string[2] { "VersionSW", VersionSW });

            all.Add(new string[2] { "Error.Source", Error.Source });
            all.Add(new string[2] { "Error.Message", Error.Message });
            if (Error.InnerException != null)
                all.Add(new string[2] { "Error.InnerException", Error.InnerException.ToString() });

            string[] stackTrace = (Error.StackTrace ?? "").Split(new string[1] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            all.Add(new string[2] { "Error.StackTrace", "" });
            foreach (string value in stackTrace)
                all.Add(new string[2] { "", value });

            if (Error.TargetSite != null)
                all.Add(new string[2] { "Error.TargetSite", Error.TargetSite.ToString() });

            //loaded assemblies
            foreach (string value in Assemblies)
                all.Add(new string[2] { "Assemblies", value });

            return all.ToArray();
        }

        #endregion Methods
    }
}
