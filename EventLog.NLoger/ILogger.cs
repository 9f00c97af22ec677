/*
 * Declares the two logging calls the program uses, debug and error, each taking a single message
 * string.
 */
using System.ComponentModel;

namespace EventLog.NLoger {
    /// <summary>
    /// 日志接口：程序所用的记录方法
    /// </summary>
    public interface ILogger {
        void Debug([Localizable(false)] string message);

        void Error([Localizable(false)] string message);
    }
}
