/*
 * Downloads a semicolon-separated version list over HTTP, turns each line after the first into a
 * Software record, and answers lookups by lowercased name against that list. CheckFile must run
 * before the lookup methods or IsThereANewerVersionThan; until then the list is empty and they
 * return -1, "" or false. The Get methods return the first matching record, and CheckFile appends
 * to the list without clearing it.
 */
using System;
using System.Collections.Generic;
using System.Net;

namespace Calraro
{
    class UpdateCheck
    {
        /// <summary>
        /// Filled by Dekodieren in file order, so for a duplicate name the earliest line answers
        /// the Get methods.
        /// </summary>
        List<Software> software = new List<Software>(); 

        const string Versionsfile = "https://www.vendor.example/versioninfo/Versions.csv";

        /// <summary>
        /// Result of CheckFile: download failure, parse failure, or success.
        /// </summary>
        public enum UpdateCheckReturn
        {
            ServerNotFound, 
            ErrorInFile,
            OK
        };


        /// <summary>
        /// Überprüft und lädt die Datei mit den Versionsnummern
        /// </summary>
        public UpdateCheckReturn CheckFile()
        {
            String content;
            WebClient client = null;

            // Any exception while creating the client or downloading maps to ServerNotFound, and
            // the client is disposed on both paths.
            try
            {
                client = new WebClient();
                content = client.DownloadString(new Uri(Versionsfile));
                client.Dispose();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                if (client != null) client.Dispose();
                return UpdateCheckReturn.ServerNotFound;
            }

            // A parse exception, such as a non-numeric version field, yields ErrorInFile; records
            // added before the failing line stay in the list.
            try
            {
                Dekodieren(content);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);
                return UpdateCheckReturn.ErrorInFile;
            }

            return UpdateCheckReturn.OK;
        }

        private void Dekodieren(String s)
        {
            String[] zeilen;

            zeilen = s.Split('\n');

            // Starts at 1 to skip the header row. A trailing newline leaves an empty last element,
            // which becomes a Software with Name "" because it has too few fields.
            for (int count = 1; count < zeilen.Length; count++)
            {
                software.Add(new Software(zeilen[count]));
            }
        }

        /// <summary>
        /// Returns -1 when no record matches; the name is lowercased because stored names are.
        /// </summary>
        public int GetLatestMajorVersionOf(String name)
        {
            name = name.ToLower();

            foreach (Software sw in software)
            {
                if (sw.Name == name)
                    return sw.Major;
            }

            return -1;
        }

        public int GetLatestMinorVersionOf(String name)
        {
            name = name.ToLower();
            foreach (Software sw in software)
            {
                if (sw.Name == name)
                    return sw.Minor;
            }

            return -1;
        }

        public int GetLatestRevisionVersionOf(String name)
        {
            name = name.ToLower();
            foreach (Software sw in software)
            {
                if (sw.Name == name)
                    return sw.Revision;
            }

            return -1;
        }

        /// <summary>
        /// Returns the empty string when no record matches.
        /// </summary>
        public String GetComment(String name)
        {
            name = name.ToLower();
            foreach (Software sw in software)
            {
                if (sw.Name == name)
                    return sw.Hinweise;
            }

            return "";
        }

        public String GetURL(String name)
        {
            name = name.ToLower();
            foreach (Software sw in software)
            {
                if (sw.Name == name)
                    return sw.URL;
            }

            return "";
        }

        /// <summary>
        /// Checks every record with this name and returns true if any is newer. The version needs
        /// at least two dot-separated parts, and parse errors reach the caller. Example: "2.5b"
        /// becomes major 2, minor 4, revision 0, so a list entry 2.5.0 counts as newer. For
        /// "2.5.3", an entry 2.5.4 counts only when revision_pruefen is true.
        /// </summary>
        public Boolean IsThereANewerVersionThan(String name, String version, Boolean revision_pruefen)
        {
            name = name.ToLower();

            int v_major;
            int v_minor;
            int v_revision = 0;
            String[] parts;

            if (version.EndsWith("b"))
            {
                // Replace removes every "b" in the string, not only the trailing one.
                version = version.Replace("b", "");
                parts = version.Split('.');

                v_major = int.Parse(parts[0]);
                v_minor = int.Parse(parts[1]);
                // "Schmiere wegen b"
                v_minor--;
            }
            else
            {
                parts = version.Split('.');

                v_major = int.Parse(parts[0]);
                v_minor = int.Parse(parts[1]);
                // A two-part version such as "2.5" has no third part, so revision falls back to 0.
                try
                {
                    v_revision = int.Parse(parts[2]);
                }
                catch
                {
                   v_revision = 0;
                }
            }

            foreach (Software sw in software)
            {
                if (sw.Name == name)
                {
                    if (sw.Major > v_major)
                    {
                        return true; ;
                    }

                    if (sw.Major == v_major && sw.Minor > v_minor)
                    {
                        return true;
                    }

                    if (revision_pruefen)
                    {
                        if (sw.Major == v_major && sw.Minor == v_minor && sw.Revision > v_revision)
                            return true;
                    }
                }
            }

            return false;
        }
    }

    /// <summary>
    /// One parsed line of the version file, laid out as name;version;comment;url.
    /// </summary>
    class Software
    {
        String name;
        int major;
        int minor;
        int revision;
        String hinweise;
        String url;

        public String Name { get { return name; } set { name = value; } }
        public int Major { get { return major; } set { major = value; } }
        public int Minor { get { return minor; } set { minor = value; } }
        public int Revision { get { return revision; } set { revision = value; } }
        public String Hinweise { get { return hinweise; } set { hinweise = value; } }
        public String URL { get { return url; } set { url = value; } }

        public Software(String s)
        {
            Name = "";
            Major = 0;
            Minor = 0;
            Revision = 0;
            Hinweise = "";
            URL = "";

            // Dekodieren splits only on '\n', so CRLF files leave a trailing '\r' that would
            // otherwise end up in the URL.
            if (s.EndsWith("\r"))
            {
                s = s.Remove(s.Length - 1);
            }

            String[] s2 = s.Split(';');

            // Lines with fewer than four fields keep the empty and zero defaults and never match a
            // real name.
            if (s2.Length > 3)
            {
                Name = s2[0].ToLower();
                Hinweise = s2[2];
                URL = s2[3];

                String[] version = s2[1].Split('.');
                Major = Int32.Parse(version[0]);
                Minor = Int32.Parse(version[1]);

                // A version such as "3.1" has no third part, so Revision stays 0.
                try
                {
                    Revision = Int32.Parse(version[2]);
                }
                catch
                {
                    Revision = 0;
                }
            }
        }
    }
}
