/*
 * Collects a caught exception together with process, thread, culture, runtime and loaded-assembly
 * details into an HMException, then has it write itself to a time-named file in the given
 * directory. Create sets every report property before calling Save, because Save writes them in a
 * fixed order that Open reads back.
 */
namespace HMExplorer
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    public static class HMExceptionCreator
    {
        #region Methods

        /// <summary>
        /// Create a bugreport.
        /// </summary>
        /// <param name="e">Thrown exception catched by a try-catch statement.</param>
        /// <param name="path">Debug report directory path.</param>
  
        public static void Create(Exception e, string path)
        {
            // CreateDirectory also creates any missing parent directories.
            if (!Directory.Exists(path))
                Directory.CreateDirectory(path);

            // The name is the year, month and day joined by underscores, then hours, minutes and
            // seconds with no separator. Two reports made in the same second get the same name,
            // and Save's FileMode.Create overwrites the first one.
            string file = string.Format("{0}\\{1:yyyy}_{1:MM}_{1:dd}_{1:HH}{1:mm}{1:ss}.hmex", path , DateTime.Now);

   
            //create report
            HMException report = new HMException();
            report.FileName = file;
            report.ReportDate = DateTime.Now;
            report.StartTime = Process.GetCurrentProcess().StartTime;
            // The build date counts the assembly version's Build number as days after the DateTime
            // built here, so a Build of 100 gives the date 100 days later.
            report._BuildDate = new DateTime(2000,1,1).AddDays(Assembly.GetExecutingAssembly().GetName().Version.Build);
            report.OSVersion = Environment.OSVersion.VersionString;
            report.CurrentInputLanguage = Application.CurrentInputLanguage.LayoutName;
            report.CurrentCulture = Application.CurrentCulture.Name;
            // User processor time is stored in 100-nanosecond ticks, while the next line stores
            // total processor time, which adds kernel time.
            report._tickCount = Process.GetCurrentProcess().UserProcessorTime.Ticks;
            report._timeSpanProcTime = Process.GetCurrentProcess().TotalProcessorTime;
            report.ProcessID = Process.GetCurrentProcess().Id;
            report.ThreadsCount = Process.GetCurrentProcess().Threads.Count;
            report.ManagedThreadId = Thread.CurrentThread.ManagedThreadId;
            report.ExecutablePath = Application.ExecutablePath;
            report.ProductVersion = Application.ProductVersion;
            report.ProcessName = Process.GetCurrentProcess().ProcessName;
            report.VersionSW = Environment.Version.ToString();
            report.Error = e;

            //loaded assemblies
            Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
            // This count must match the Assemblies length, because Save writes the count and then
            // the names, and V02 reads back exactly that many names.
            report.LoadedAssemblies = assemblies.Length;
            List<string> assemblyNames = new List<string>();

            foreach (Assembly assembly in assemblies)
                assemblyNames.Add(assembly.ToString());

            report.Assemblies = assemblyNames.ToArray();
            
            // save and close
            report.Save();
        }

        #endregion Methods
    }
}
