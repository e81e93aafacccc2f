using System;
using System.IO;

namespace calravia.common.Logging
{
    /// <summary>
    /// Appends a plugin's messages to the file "pluginName.log" in the given directory. Exceptions
    /// are always written; other messages only from level 1 up.
    /// </summary>
    public class Logger
    {
        private string _fileName;
        private int _level;

        public Logger(string directory, string pluginName, int level)
        {
            _fileName = Path.Combine(directory, pluginName + ".log");
            _level = level;
        }

        public void LogException(string source, Exception ex)
        {
            Write(source + " " + ex);
        }

        public void Log(string text)
        {
            if (_level > 0)
                Write(text);
        }

        private void Write(string text)
        {
            File.AppendAllText(_fileName, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + text + Environment.NewLine);
        }
    }
}
