/*
 * Reads and rewrites an ini file line by line and keeps no file content between calls: each method
 * reopens the file named at construction and processes at most MaxLineCount lines. ReadSetting,
 * GetSections and GetEntries only scan the file. WriteSetting and DeleteSetting never edit in
 * place. They stream a changed copy into a sibling file named with a trailing '~', then delete the
 * original and move the copy onto its name. Exceptions that
 * DocTrayExceptionHelper.IsSystemException recognises are always rethrown. Other exceptions are
 * swallowed only in the three-argument ReadSetting and in the delete step of the two rewriting
 * methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using PeldeRel.Dokumentekorb.Public;
namespace PeldeRel.Dokumentekorb.Base
{
    /// <summary>
    /// Encapsulates the access to an ini file
    /// </summary>
    public class IniFile
    {
        #region private members

        /// <summary>
        /// Default line cap; the constructor copies it into MaxLineCount, which every scan loop
        /// checks.
        /// </summary>
        private const int MAX_LINES_COUNT = 10000;
        /// <summary>
        /// Windows-1252 code page; every method reads the file with it, and WriteSetting and
        /// DeleteSetting write their copy with it.
        /// </summary>
        private const int AnsiCodePage = 1252;
        /// <summary>
        /// Prefix marking a comment line; each method tests it before looking for section headers
        /// or entries.
        /// </summary>
        private const string INI_COMMENT = ";";

        /// <summary>
        /// Path given to the constructor; every method reopens this file, and WriteSetting and
        /// DeleteSetting build their temp file name by appending '~' to it.
        /// </summary>
        private readonly string _fileName;

        #endregion

        #region construction

        /// <summary>
        /// Initializes a new instance of the <see cref="IniFile"/> class.
        /// </summary>
        /// <param name="fileName">Name of the ini file.</param>
        public IniFile(string fileName)
        {
            // The path is not checked here. Each method handles a missing file itself: ReadSetting
            // returns null, WriteSetting creates the file, and the others throw
            // FileNotFoundException.
            this._fileName = fileName;
            this.MaxLineCount = MAX_LINES_COUNT;
        }

        #endregion


        #region properties

        /// <summary>
        /// Full filename of the ini file
        /// </summary>
        /// <value>The name of the file.</value>
        public string FileName
        {
            get { return this._fileName; }
        }

        /// <summary>
        /// Maximum number of lines read from the ini file
        /// </summary>
        /// <value>The maximum number of lines.</value>
        public int MaxLineCount { get; set; }

        #endregion

        #region public methods
        /// <summary>
        /// Reads a setting from ini file by specifying the name of the section and entry 
        /// and returns defaultValue if the section or entry don't exist.
        /// </summary>
        /// <param name="section">Name of the section.</param>
        /// <param name="entry">Name of the entry.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <returns>Returns a string if the value was found.</returns>
        public string ReadSetting(string section, string entry, string defaultValue)
        {
            // Starts as defaultValue so that a swallowed exception still yields it.
            string result = defaultValue;
            try
            {
                // The two-argument overload returns null for a missing file, section or entry, and
                // ?? turns that into defaultValue. Example: with no [Db] section,
                // ReadSetting("Db", "Port", "5432") gives "5432".
                result = ReadSetting(section, entry) ?? defaultValue;
            }
            catch (System.Exception e)
            {
                // Exceptions flagged by IsSystemException propagate unchanged; any other failure
                // leaves result at defaultValue.
                if (DocTrayExceptionHelper.IsSystemException(e))
                {
                    throw;
                }
            }
            return result;
        }

        /// <summary>
        /// Reads a setting from ini file by specifying the name of the section and entry 
        /// and returns the value or null if the section or entry don't exist.
        /// </summary>
        /// <param name="section">Name of the section.</param>
        /// <param name="entry">Name of the entry.</param>
        /// <returns>Returns a string with the value or null</returns>
        public string ReadSetting(string section, string entry)
        {
            bool sectionFound = false;
            // A missing file counts as "not set" rather than as an error.
            if (!File.Exists(this._fileName))
            {
                return null;
            }
            // Opens read-only with FileShare.Read, so other readers are not blocked while this one
            // scans.
            using (StreamReader sr = new StreamReader(File.Open(this._fileName, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding(AnsiCodePage)))
            {
                string curLine;
                int count = 0;
                // count++ is evaluated only after a line was read, so at most MaxLineCount lines
                // are examined. With MaxLineCount 0 nothing is examined and the method returns
                // null.
                while ((curLine = sr.ReadLine()) != null && count++ < this.MaxLineCount)
                {
                    curLine = curLine.Trim();
                    if (string.IsNullOrEmpty(curLine) || curLine.StartsWith(INI_COMMENT))
                    {
                        continue;
                    }
                    // Every header re-evaluates sectionFound, so the next header ends the wanted
                    // section. The comparison ignores case: "[general]" matches section "General".
                    if (curLine.StartsWith("[") && curLine.EndsWith("]"))
                    {
                        sectionFound = string.Equals(curLine, ("[" + section + "]"), StringComparison.OrdinalIgnoreCase);
                    }
                    else
                    {
                        if (!sectionFound)
                        {
                            continue;
                        }
                        // The key is the trimmed text before the first '='. A line without '=' is
                        // ignored, and the key match ignores case.
                        int index = curLine.IndexOf('=');
                        if ((index > -1) && string.Equals((curLine.Substring(0, index).Trim()), entry, StringComparison.OrdinalIgnoreCase))
                        {
                            // The first match wins, and the value keeps any further '=': the line
                            // "Conn = a=b" returns "a=b".
                            return curLine.Substring(index + 1).Trim();
                        }
                    }
                }
            }
            return null;
        }
        /// <summary>
        /// Writes a setting into the ini file.
        /// </summary>
        /// <param name="section">Name of the section.</param>
        /// <param name="entry">Name of the entry.</param>
        /// <param name="value">The value.</param>
        public void WriteSetting(string section, string entry, string value)
        {
            // Any leftover temp file is removed before the copy is written.
            string tempFile = this._fileName + "~";
            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }

            using (StreamWriter sw = new StreamWriter(tempFile, false, Encoding.GetEncoding(AnsiCodePage)))
            {
                bool sectionFound = false;
                bool entryWritten = false;
                // Creating an empty target lets the reader below open it. The loop then finds
                // nothing, so the section and the entry are appended at the end.
                if (!File.Exists(this._fileName))
                {
                    File.Create(this.FileName).Close();
                }

                using (StreamReader sr = new StreamReader(File.Open(this._fileName, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding(AnsiCodePage)))
                {
                    string curLine;
                    int count = 0;
                    while ((curLine = sr.ReadLine()) != null && count++ < this.MaxLineCount)
                    {
                        // Comment lines are copied exactly as read, untrimmed.
                        if (curLine.StartsWith(INI_COMMENT))
                        {
                            sw.WriteLine(curLine);
                            continue;
                        }
                        if (curLine.Trim().StartsWith("[") && curLine.Trim().EndsWith("]"))
                        {
                            // Reaching the header that follows the target section without having
                            // replaced the entry inserts it there, so it lands at the end of its
                            // own section.
                            if (sectionFound && !entryWritten)
                            {
                                sw.WriteLine(entry + "=" + value);
                                entryWritten = true;
                            }
                            sw.WriteLine(curLine);
                            // As in ReadSetting, the trimmed header matches "[" + section + "]"
                            // ignoring case.
                            sectionFound = !sectionFound && string.Equals(curLine.Trim(), ("[" + section + "]"), StringComparison.OrdinalIgnoreCase);
                        }
                        else
                        {
                            if (!entryWritten)
                            {
                                // As in ReadSetting, a line is replaced when its trimmed key before
                                // the first '=' equals the entry, ignoring case. Once the entry is
                                // written, all remaining lines are copied unchanged.
                                if (sectionFound && IsEntryLine(curLine, entry))
                                {
                                    sw.WriteLine(entry + "=" + value);
                                    entryWritten = true;
                                }
                                else
                                {
                                    sw.WriteLine(curLine);
                                }
                            }
                            else
                            {
                                sw.WriteLine(curLine);
                            }
                        }
                    }
                }
                // The entry has not been placed yet. If the target section was the last one,
                // sectionFound is still true and only the entry line is appended. Otherwise a new
                // header comes first. Example: for a file holding [A] and x=1, WriteSetting("B",
                // "y", "2") appends "[B]" and "y=2".
                if (!entryWritten)
                {
                    if (!sectionFound)
                    {
                        sw.WriteLine("[" + section + "]");
                    }
                    sw.WriteLine(entry + "=" + value);
                }
            }

            try
            {
                // The original must be gone before the move, because File.Move does not overwrite
                // an existing target.
                File.Delete(this._fileName);
            }
            catch (System.Exception ex)
            {
                if (DocTrayExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
            }
            File.Move(tempFile, this._fileName);
        }
        /// <summary>
        /// Deletes a whole section including entries
        /// </summary>
        /// <param name="section">Name of the section.</param>
        public void DeleteSetting(string section)
        {
            // A null entry selects whole-section removal in the overload below.
            this.DeleteSetting(section, null);
        }
        /// <summary>
        /// Deletes an entry in a specific section
        /// </summary>
        /// <param name="section">Name of the section.</param>
        /// <param name="entry">Name of the entry.</param>
        public void DeleteSetting(string section, string entry)
        {
            // Only section is required; an empty string counts as missing.
            if (string.IsNullOrEmpty(section))
            {
                throw new System.ArgumentNullException("section");
            }
            // Unlike ReadSetting, a missing file is an error here.
            if (!File.Exists(this._fileName))
            {
                throw new FileNotFoundException("File <" + this._fileName + "> not found");
            }

            string tempFile = this._fileName + "~";
            if (File.Exists(tempFile))
            {
                File.Delete(tempFile);
            }

            using (StreamWriter sw = new StreamWriter(tempFile, false, Encoding.GetEncoding(AnsiCodePage)))
            {
                bool sectionFound = false;
                bool entrySectionFound = false;
                using (StreamReader sr = new StreamReader(File.Open(this._fileName, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding(AnsiCodePage)))
                {
                    string curLine;
                    int count = 0;
                    while ((curLine = sr.ReadLine()) != null && count++ < this.MaxLineCount)
                    {
                        // Comments will not be parsed.
                        curLine = curLine.Trim();
                        // Comment lines are copied as in WriteSetting, so the rewritten file
                        // keeps them.
                        if (curLine.StartsWith(INI_COMMENT))
                        {
                            sw.WriteLine(curLine);
                            continue;
                        }

                        if (curLine.StartsWith("[") && curLine.EndsWith("]"))
                        {
                            // Both sides are upper-cased, so case does not matter. In
                            // whole-section mode the matching header is not copied and
                            // sectionFound drops its following lines as well. In entry mode it is
                            // copied and entrySectionFound marks the lines the entry is sought in.
                            if (curLine.ToUpper() == ("[" + section.ToUpper() + "]"))
                            {
                                if (string.IsNullOrEmpty(entry))
                                {
                                    sectionFound = true;
                                    continue;
                                }
                                entrySectionFound = true;
                                sw.WriteLine(curLine);
                                continue;
                            }
                            // Any other header ends a deleted section and is kept.
                            sectionFound = false;
                            entrySectionFound = false;
                            sw.WriteLine(curLine);
                        }
                        else
                        {
                            // Lines inside a section being deleted are dropped. With an entry
                            // given, a line of the named section is dropped when, as in
                            // ReadSetting, its trimmed key before the first '=' equals the entry
                            // ignoring case. Entry "port" drops "PORT=80" and "port = 80".
                            if (!sectionFound)
                            {
                                if (string.IsNullOrEmpty(entry))
                                {
                                    sw.WriteLine(curLine);
                                    continue;
                                }
                                if (!entrySectionFound || !IsEntryLine(curLine, entry))
                                {
                                    sw.WriteLine(curLine);
                                }
                            }
                        }
                    }
                }
            }

            // Same replace sequence as in WriteSetting: delete the original, then move the temp
            // file onto its name.
            try
            {
                File.Delete(this._fileName);
            }
            catch (System.Exception ex)
            {
                if (DocTrayExceptionHelper.IsSystemException(ex))
                {
                    throw;
                }
            }
            
            File.Move(tempFile, this._fileName);
        }

        /// <summary>
        /// Gets all sections of a specific ini file
        /// </summary>
        /// <returns>A collection of sections</returns>
        public List<string> GetSections()
        {
            List<string> lstSections = new List<string>();
            // Throws for a missing file instead of returning an empty list.
            if (!File.Exists(this._fileName))
            {
                throw new FileNotFoundException("File <" + this._fileName + "> not found");
            }

            using (StreamReader sr = new StreamReader(File.Open(this._fileName, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding(AnsiCodePage)))
            {
                string curLine;
                int count = 0;
                while ((curLine = sr.ReadLine()) != null && count++ < this.MaxLineCount)
                {
                    curLine = curLine.Trim();
                    if (string.IsNullOrEmpty(curLine) || curLine.StartsWith(INI_COMMENT))
                    {
                        continue;
                    }
                    if (curLine.StartsWith("[") && curLine.EndsWith("]"))
                    {
                        // Only the brackets are stripped. Inner spaces stay, and a name that
                        // appears twice is listed twice: "[ Db ]" gives " Db ".
                        lstSections.Add(curLine.Substring(1, curLine.Length - 2));
                    }
                }
            }
            return lstSections;
        }
        /// <summary>
        /// Gets the entries of a specific section
        /// </summary>
        /// <param name="section">Name of the section.</param>
        /// <returns>List of entries</returns>
        public List<string> GetEntries(string section)
        {
            List<string> lstEntries = new List<string>();
            if (!File.Exists(this._fileName))
            {
                throw new FileNotFoundException("File <" + this._fileName + "> not found");
            }

            bool bSectionFound = false;
            using (StreamReader sr = new StreamReader(File.Open(this._fileName, FileMode.Open, FileAccess.Read, FileShare.Read), Encoding.GetEncoding(AnsiCodePage)))
            {
                string curLine;
                int count = 0;
                while ((curLine = sr.ReadLine()) != null && count++ < this.MaxLineCount)
                {
                    if (string.IsNullOrEmpty(curLine.Trim()))
                    {
                        continue;
                    }
                    if (curLine.StartsWith(INI_COMMENT))
                    {
                        continue;
                    }
                    // Header match on the trimmed line ignores case. Any other line starting with
                    // '[' leaves the section.
                    if (curLine.Trim().Equals("[" + section + "]", StringComparison.CurrentCultureIgnoreCase))
                    {
                        bSectionFound = true;
                    }
                    else if (curLine.Trim().StartsWith("[") && !curLine.Trim().Equals("[" + section + "]", StringComparison.CurrentCultureIgnoreCase))
                    {
                        bSectionFound = false;
                    }
                    else
                    {
                        if (!bSectionFound)
                        {
                            continue;
                        }
                        int index = curLine.IndexOf('=');
                        if (index > 1)
                        {
                            // Only the trimmed key before the first '=' is collected; values are
                            // not returned.
                            lstEntries.Add(curLine.Substring(0, index).Trim());
                        }
                    }
                }
            }
            return lstEntries;
        }

        #endregion

        /// <summary>
        /// True when the line's trimmed key before the first '=' equals the entry, ignoring case,
        /// the match ReadSetting makes; WriteSetting and DeleteSetting use it.
        /// </summary>
        private static bool IsEntryLine(string line, string entry)
        {
            int index = line.IndexOf('=');
            return index > -1 && string.Equals(line.Substring(0, index).Trim(), entry, StringComparison.OrdinalIgnoreCase);
        }
    }
}
