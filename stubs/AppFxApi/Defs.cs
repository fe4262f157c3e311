// Stand-in for the framework's plug-in API: names of settings and actions, the app extender with
// its no-plug-in form, and the exceptions that the program catches.
using System;
using DVDVideoSoft.Utils;

namespace DVDVideoSoft.AppFxApi
{
    public static class Defs
    {
        public enum PN
        {
            LastOutputFolder,
            LastCategoryIndex,
            LastPresetIndex,
            ShutDown,
            Completed
        }

        public enum ACT
        {
            ItemsChanged,
            CheckButtonsState,
            OnAllItemsComplete,
            PostConvert
        }
    }

    public interface IAppExtender
    {
        void DoAction(Defs.ACT action, object sender, object first, object second);
        object Get(Defs.PN name);
    }

    /// <summary>The extender when no plug-in is loaded: it does nothing.</summary>
    public class DummyExtender : IAppExtender
    {
        public void DoAction(Defs.ACT action, object sender, object first, object second)
        {
            if (Log.IsTraceEnabled)
                Log.Trace("DummyExtender: " + action);
        }

        public object Get(Defs.PN name)
        {
            return null;
        }
    }

    public class FileAdditionException : Exception
    {
        public enum ErrorTypeEnum
        {
            AlreadyExist,
            NotMedia
        }

        public FileAdditionException(ErrorTypeEnum errorType, string fileName)
            : base(errorType + ": " + fileName)
        {
            ErrorType = errorType;
        }

        public ErrorTypeEnum ErrorType { get; }
    }

    /// <summary>A failure that was already reported to the user.</summary>
    public class CaughtAndHandledException : Exception
    {
    }

    public class BasicErrorInfo
    {
        public BasicErrorInfo(string message)
        {
            Message = message;
        }

        public string Message { get; }
    }
}
