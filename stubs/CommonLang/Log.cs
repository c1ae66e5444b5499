// Stands in for CommonLang.Log: the logger factory the library logs through (to the console by default).
using System;

namespace CommonLang.Log
{
    public class Logger
    {
        public string Name { get; private set; }
        public Logger(string name) { Name = name; }
        public virtual void Info(object msg) { Console.WriteLine("[" + Name + "] " + msg); }
        public virtual void Warn(object msg) { Console.WriteLine("[" + Name + "] warning: " + msg); }
        public virtual void Error(object msg) { Console.Error.WriteLine("[" + Name + "] error: " + msg); }
    }

    public class LoggerFactory
    {
        private static LoggerFactory s_factory = new LoggerFactory();

        public static void SetFactory(LoggerFactory factory) { s_factory = factory ?? new LoggerFactory(); }

        protected virtual Logger CreateLogger(string name) { return new Logger(name); }
    }
}
