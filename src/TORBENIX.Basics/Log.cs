using System;
using System.Collections.Generic;
using log4net;
using log4net.Core;
using log4net.Appender;
using log4net.Layout;
using log4net.Repository.Hierarchy;
using log4net.Repository;
using System.Diagnostics;
using System.Windows.Forms;

namespace TORBENIX.Basics
{
  public class LogMessageEventArgs : EventArgs
  {
    public LogMessageEventArgs(string message) { _message = message; }
    /// <summary>
    /// Id lets a receiver match progress messages that belong together.
    /// </summary>
    public LogMessageEventArgs(int id, Log.Level level, string message)
    {
      _id = id;
      _level = level;
      _message = message;
    }

    public LogMessageEventArgs(int id, Log.Level level, string message, params object[] values)
    {
      _id = id;
      _level = level;
      _message = message;
      _values = values;
    }


    private Log.Level _level;
    private string _message;
    private object[] _values;
    private int _id;

    /// <summary>
    /// Returns message and the values in one string
    /// </summary>
    public string FullMessage
    {
      get
      {
        // Values are joined with no separator. For example {"a", 1} gives "a1", placed on a new
        // line after the message.
        string value = _values is null ? "" : string.Concat(_values);
        return _message + (value.Length > 0 ? (Environment.NewLine + value) : "");
      }
    }
    public Log.Level Level { get { return _level; } set { _level = value; } }
    public string Message { get { return _message; } set { _message = value; } }
    public object[] Values { get { return _values; } set { _values = value; } }
    public int Id { get { return _id; } set { _id = value; } }
  }

  public static class Log
  {

    private static ILoggerRepository _domain;
    private static FileAppender _appender;
    private static string _appenderFile;
    private static ILogger _logger;
    private static Type _currentType;
    /// <summary>
    /// The number of spaces put before each logged line. Indenters change it by 2 per nesting
    /// level.
    /// </summary>
    private static int _indentLevel = 0;

    /// <summary>
    /// The order runs from least to most severe. Message and Segment are local levels mapped onto
    /// log4net Debug and Info.
    /// </summary>
    public enum Level
    {
      Trace,    // The most fine-grained information only used for tracing code execution. The trace message will provide the user with an entry point and an exit point of the method call.
      Debug,    // Fine-grained statement concerning program state, typically used for debugging. These messages will help a software maintenance engineer understand the flow through the application.
      Message,
      Info,     // Generally useful information to log. These messages will be used by software support to track the flow of production applications.
      Segment,
      Warning,  // Information describing things that are out of the ordinary. These message will highlight potentially harmful situations.
      Error,    // Information describing a significant problem. These message will highlight problems with the application that will require attention.
      Fatal     // Information describing the application terminating events.
    }

    /// <summary>Use this method only when all logger instances have been shut down list appenders using
    /// List(Log.Logger.Logger.Repository.GetAppenders) and remove file appender if no longer needed</summary>
    public static void Setup()
    {
      // Creating a repository with an existing name throws, so call this only once per process.
      _domain = LoggerManager.CreateRepository("TORBENIX");
      _logger = LoggerManager.GetLogger(_domain.Name, CurrentType);

      // Assign Appender before Setup. An appender set later is not attached.
      if (Appender != null)
      {
        _appenderFile = Appender.File;
        log4net.Config.BasicConfigurator.Configure(_domain, Appender);
      }
      // Every level down to Trace reaches the appender; the root's own default stops at Debug.
      ((Hierarchy)_domain).Root.Level = log4net.Core.Level.All;

      Write("TORBENIX log");   // This mainly to make sure the location of the log is in the top level log4net static properties
    }

    public static void Write(Exception ex)
    {
      // The inner exception is written through its ToString, so it includes that exception's stack
      // trace.
      Write(string.Format("Exception: {0}\n\t Source: {1}\n\t Stack Trace: {2}\n\t{3}", ex.Message, ex.Source, ex.StackTrace, ex.InnerException));
    }

    public static void Write(string message)
    {
      Write(Log.Level.Message, message);
    }

    /// <summary>
    /// Messages written before Setup are dropped without notice.
    /// </summary>
    public static void Write(Log.Level level, string message)
    {
      if (_logger != null)
      {
        _logger.Log(typeof(Log), ConvertLevel(level), GetIndentString() + message, null);
      }
    }

    public static void Write(Log.Level level, string message, params object[] values)
    {
      if (_logger != null)
      {
        // The message is a composite format string. Literal braces must be doubled, or
        // string.Format throws.
        _logger.Log(typeof(Log), ConvertLevel(level), GetIndentString() + string.Format(message, values), null);
      }
    }
    /// <summary>
    /// Progress goes only to ShowMessage subscribers, never to the log file.
    /// </summary>
    public static void Progress(string message)
    {
      // We won't need the id
      Progress(level: Level.Info, id: 0, message: message);
    }

    public static void Progress(int id, Log.Level level, string message)
    {
      RaiseShowMessage(new LogMessageEventArgs(id, level, message));
    }

    public static void Progress(int id, Log.Level level, string message, params object[] values)
    {
      RaiseShowMessage(new LogMessageEventArgs(id, level, message, values));
    }

    internal static string GetIndentString() { return new string(' ', IndentLevel); }

    public static FileAppender Appender
    {
      get { return _appender; }
      set { _appender = value; }
    }

    internal static ILogger Logger
    {
      get
      {
        return _logger;
      }
    }

    internal static Type CurrentType
    {
      get
      {
        return _currentType;
      }
      set
      {
        _currentType = value;
      }
    }

    internal static int IndentLevel
    {
      get
      {
        return _indentLevel;
      }
      set
      {
        _indentLevel = value;
      }
    }

    #region level to filter specific levels that we appended in log4net
    internal static log4net.Core.Level ConvertLevel(Log.Level level)
    {
      switch (level)
      {
        case Log.Level.Message:
          return log4net.Core.Level.Debug;
        case Log.Level.Info:
          return log4net.Core.Level.Info;
        case Log.Level.Segment:
          return log4net.Core.Level.Info;
        case Log.Level.Error:
          return log4net.Core.Level.Error;
        case Log.Level.Fatal:
          return log4net.Core.Level.Fatal;
        case Log.Level.Warning:
          return log4net.Core.Level.Warn;
        case Log.Level.Debug:
          return log4net.Core.Level.Debug;
        case Log.Level.Trace:
          return log4net.Core.Level.Trace;
      }
      Debug.Assert(false, "No such level");
      return log4net.Core.Level.Info;   // make sure we compile without warnings
    }

    #endregion

    /// <summary>
    /// Use in a using block. Every line logged inside it is shifted by 2 more spaces, until the
    /// closing "}}" line.
    /// </summary>
    public static IDisposable Indenter()
    {
      return new IndenterImpl(" ");
    }

    /// <summary>
    /// Stop logging
    /// </summary>
    public static void Detach()
    {
      if (Logger is null)
        return;
      // Shuts down the repository's appenders. Writes after this do not reach the file until
      // Attach.
      _domain.Shutdown();
    }

    /// <summary>
    /// Start logging (again), write message
    /// </summary>
    public static void Attach()
    {
      if (Logger == null)
        return;
      // Resetting the configuration clears the repository's appenders. Appender, closed by Detach
      // or the reset, cannot open again: a new one on its file appends in its place.
      LoggerManager.ResetConfiguration(_domain.Name);
      if (Appender != null)
      {
        Appender = new FileAppender { File = _appenderFile, Layout = Appender.Layout };
        Appender.ActivateOptions();
        log4net.Config.BasicConfigurator.Configure(_domain, Appender);
      }
      ((Hierarchy)_domain).Root.Level = log4net.Core.Level.All;

      Write("Starting logging");
    }

    public static IDisposable Indenter(string name)
    {
      return new IndenterImpl(name);
    }

    public static event EventHandler<LogMessageEventArgs> ShowMessage;
    /// <summary>
    /// The sender is null because the event is static. Handlers run on the calling thread, so
    /// interface code must marshal to its own thread.
    /// </summary>
    public static void RaiseShowMessage(LogMessageEventArgs e)
    {
      if (ShowMessage != null)
        ShowMessage(null, e);
    }

  }

  #region indenter for logging
  class IndenterImpl : IDisposable
  {
    public IndenterImpl(string name)
    {
      // "{{" gives a literal "{" after string.Format. The opening line is written before the
      // indent grows, so it aligns with the enclosing level.
      Log.Write(Log.Level.Message, "{{       " + name);
      Log.IndentLevel += 2;
    }


    public void Dispose()
    {
      // IndentLevel is a shared static and is not thread-safe, so nested indenters must be
      // disposed in reverse order on one thread.
      Log.IndentLevel -= 2;
      if (Log.IndentLevel < 0)
        Log.Write("Too many Dispose calls on indenter, min should be 0 and it is " + Log.IndentLevel);
      // The closing line is written after the indent shrinks, so it lines up with its opening
      // line.
      Log.Write(Log.Level.Message, "       }}");
    }
  }
  #endregion
}
