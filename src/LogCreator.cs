/*
 * Appends timestamped, banner-framed entries to one text log file, with four entry kinds (plain
 * messages, important notices, errors and exceptions), each switched on or off by its own flag.
 * Every logging call opens a StreamWriter, writes its lines and closes it, so no file handle is
 * held between calls. The first enabled write of an instance creates or truncates the file and
 * writes a header, and later writes append. A time separator block is written whenever GetTime
 * returns a string different from the last one recorded in CurrentTime, so entries logged at the
 * same formatted time share one separator.
 */
using System;
using System.IO;

namespace SystemPluginCreator
{
    public class LogCreator
    {
        public string FilePath;
        /// <summary>
        /// Stays false until the first enabled write and decides between overwriting and appending,
        /// so a new instance pointed at an existing path replaces that file's contents on its first
        /// entry.
        /// </summary>
        public bool WasFileCreated;
        public bool IsLoggingErrors;
        public bool IsLoggingExceptions;
        public bool IsLoggingMessages;
        public bool IsLoggingImportants;
        /// <summary>
        /// Holds the last time string written as a separator, and each call compares it with the
        /// new time to decide whether a separator block is needed.
        /// </summary>
        public string CurrentTime;
        
        /// <summary>
        /// Reads true only when all four flags are off. Setting it true turns every flag off and
        /// setting it false turns every flag on, which overwrites any flags set one by one.
        /// </summary>
        public bool IsDummy
        {
            get
            {
                if (IsLoggingExceptions == false && IsLoggingErrors == false && IsLoggingImportants == false && IsLoggingMessages == false)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            set
            {
                IsLoggingErrors = !value;
                IsLoggingExceptions = !value;
                IsLoggingImportants = !value;
                IsLoggingMessages = !value;
            }
        }
        /// <summary>
        /// All four entry kinds start enabled, and the file is not touched until the first write.
        /// </summary>
        public LogCreator(string filepath)
        {
            FilePath = filepath;
            WasFileCreated = false;
            IsLoggingErrors = true;
            IsLoggingExceptions = true;
            IsLoggingImportants = true;
            IsLoggingMessages = true;
            CurrentTime = "";
        }
        public void LogString(string s)
        {
            if (IsLoggingMessages == true)
            {
                // The time is captured before the header is written, so the header calls GetTime
                // again on its own.
                string ctime = GetTime();
                StreamWriter open;
                if (!WasFileCreated)
                {
                    // Without the append argument the writer truncates an existing file, which is
                    // why this branch runs only once per instance.
                    open = new StreamWriter(this.FilePath);
                    open.WriteLine("#This is the dump of the LogCreator: *ID COMES HERE*");
                    open.WriteLine("#This log file was created on: " + GetTime());
                    open.WriteLine("########################################");
                    // Set after the header so every later call takes the append branch.
                    WasFileCreated = true;
                }
                else
                {
                    open = new StreamWriter(this.FilePath, true);
                }
                // For example, two calls at the same formatted time write the separator once, and
                // a third call whose time string has changed writes a new one.
                if (ctime != CurrentTime)
                {
                    open.WriteLine("## -------------------- ##");
                    open.WriteLine("####################");
                    open.WriteLine("#######>>>" + ctime);
                    CurrentTime = ctime;
                }
                open.WriteLine("#>>>" + s);
                // Closing flushes the lines and releases the file so the next call can reopen it.
                open.Close();
            }
        }
        /// <summary>
        /// Follows the same open, header and separator steps as LogString, then frames the text in
        /// an IMPORTANT banner.
        /// </summary>
        public void LogImportant(string imp)
        {
            if (IsLoggingImportants == true)
            {
                string ctime = GetTime();
                StreamWriter open;
                if (!WasFileCreated)
                {
                    open = new StreamWriter(this.FilePath);
                    open.WriteLine("#This is the dump of the LogCreator: *ID COMES HERE*");
                    open.WriteLine("#This log file was created on: " + GetTime());
                    open.WriteLine("########################################");
                    WasFileCreated = true;
                }
                else
                {
                    open = new StreamWriter(this.FilePath, true);
                }
                if (ctime != CurrentTime)
                {
                    open.WriteLine("## -------------------- ##");
                    open.WriteLine("####################");
                    open.WriteLine("#######>>>" + ctime);
                    CurrentTime = ctime;
                }
                open.WriteLine("< =========================================== >");
                open.WriteLine("<================= IMPORTANT =================>");
                open.WriteLine("-----> " + imp);
                open.WriteLine("<=============== END IMPORTANT ===============>");
                open.WriteLine("< =========================================== >");
                open.Close();
            }
        }
        /// <summary>
        /// Follows the same steps as LogString but is gated by IsLoggingErrors and wraps the text
        /// in an ERROR banner.
        /// </summary>
        public void LogError(string error)
        {
            if (IsLoggingErrors == true)
            {



                string ctime = GetTime();
                StreamWriter open;
                if (!WasFileCreated)
                {
                    open = new StreamWriter(this.FilePath);
                    open.WriteLine("#This is the dump of the LogCreator: *ID COMES HERE*");
                    open.WriteLine("#This log file was created on: " + GetTime());
                    open.WriteLine("########################################");
                    WasFileCreated = true;
                }
                else
                {
                    open = new StreamWriter(this.FilePath, true);
                }
                if (ctime != CurrentTime)
                {
                    open.WriteLine("## -------------------- ##");
                    open.WriteLine("####################");
                    open.WriteLine("#######>>>" + ctime);
                    CurrentTime = ctime;
                }
                open.WriteLine("< --------------------------------------- >");
                open.WriteLine("<----------------- ERROR ----------------->");
                open.WriteLine("-----> " + error);
                open.WriteLine("<--------------- END ERROR --------------->");
                open.WriteLine("< --------------------------------------- >");
                open.Close();
            

            }

        }
        public void LogException(Exception e)
        {
            // Passes an empty extra string, so the exception block gets no extra line.
            LogException(e, "");
        }
        public void LogException(Exception e, string extra)
        {
            if (IsLoggingExceptions == true)
            {



                string ctime = GetTime();
                StreamWriter open;
                if (!WasFileCreated)
                {
                    open = new StreamWriter(this.FilePath);
                    open.WriteLine("#This is the dump of the LogCreator: *ID COMES HERE*");
                    open.WriteLine("#This log file was created on: " + GetTime());
                    open.WriteLine("########################################");
                    WasFileCreated = true;
                }
                else
                {
                    open = new StreamWriter(this.FilePath, true);
                }
                if (ctime != CurrentTime)
                {
                    open.WriteLine("## -------------------- ##");
                    open.WriteLine("####################");
                    open.WriteLine("#######>>>" + ctime);
                    CurrentTime = ctime;
                }
                open.WriteLine("< ------------------------------------------- >");
                open.WriteLine("<----------------- EXCEPTION ----------------->");
                // The caller's extra text gets its own line only when it is not empty.
                if (extra != "")
                {
                    open.WriteLine("-----> " + extra);
                }
                // Exception.ToString already includes the type, message, inner exceptions and
                // stack trace, and the following lines list the main parts again one by one.
                open.WriteLine("Exception: " + e.ToString());
                open.WriteLine("Message: " + e.Message);
                open.WriteLine("Source: " + e.Source);
                // TargetSite is null for an exception that was created but never thrown, so the
                // method name is then left empty.
                open.WriteLine("MethodName: " + e.TargetSite?.Name);
                // StackTrace is null for an exception that was never thrown, and concatenating
                // null leaves the field empty.
                open.WriteLine("StackTrace: " + e.StackTrace);
                open.WriteLine("<--------------- END EXCEPTION --------------->");
                open.WriteLine("< ------------------------------------------- >");
                open.Close();
            
            }

        }
        public string GetTime()
        {
            // Uses local time in the current culture's default format, and the precision of that
            // string decides which entries share a time separator.
            return DateTime.Now.ToString();
        }
    }
}
