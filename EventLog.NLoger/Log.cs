/*
 * Adapts an NLog logger to the program's own ILogger interface, so callers log through that
 * interface instead of NLog directly. Each instance holds one NLog logger, either handed in or
 * looked up by the full name of the type that created the wrapper. Every level check and every log
 * call is forwarded to that logger unchanged, with the same arguments in the same order. The
 * members come in six level groups (Debug, Error, Fatal, Info, Trace, Warn), and within a group
 * the overloads differ only in the argument shapes they accept, so C# overload resolution decides
 * which one a call binds to. The wrapped logger is the only state, and no buffering, filtering or
 * formatting happens here.
 */
using NLog;
using System;
using System.ComponentModel;

namespace EventLog.NLoger {
    /// <summary>
    /// Implements ILogger purely by delegation: every member reaches NLog through the single ilog
    /// field and computes nothing locally. Which levels are enabled and where messages end up is
    /// therefore decided by the NLog configuration that applies to the wrapped logger.
    /// </summary>
    public class Log : ILogger {
        /// <summary>
        /// The wrapped NLog logger, set by one of the constructors and not reassigned anywhere else
        /// in this class. If null is passed to the first constructor it stays null, and every
        /// property and log method then throws NullReferenceException on first use.
        /// </summary>
        private NLog.ILogger ilog = null;

        /// <summary>
        /// Wraps a caller-supplied NLog logger as given. This lets a caller pick the logger name or
        /// share one NLog logger between several wrappers; the argument is not checked.
        /// </summary>
        public Log(NLog.ILogger ilog) {
            this.ilog = ilog;
        }

        /// <summary>
        /// NoInlining keeps this constructor in its own stack frame, so StackFrame(1) below refers
        /// to the method that executed new Log(). If the constructor were inlined into its caller,
        /// frame 1 would be one level further up and the logger would be named after the wrong
        /// type.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Log() {
            // Frame 0 is this constructor, so frame 1 is its caller, and the logger is named after
            // the type that declares that method. For example, a field initializer new Log() in
            // class App.Services.Worker runs inside Worker's constructor, so the name becomes
            // "App.Services.Worker". Passing false skips file and line lookup. GetMethod() or
            // DeclaringType can be null for some dynamic or module-level methods; in that case a
            // NullReferenceException is thrown here or on the next line.
            Type type = new System.Diagnostics.StackFrame(1, false).GetMethod().DeclaringType;
            // The full type name becomes the NLog logger name, and NLog's logging rules match on
            // that name. Every Log created from the same class therefore gets a logger with the
            // same name and the same rule outcome.
            this.ilog = NLog.LogManager.GetLogger(type.FullName);
        }

        /// <summary>
        /// Reads NLog's Debug check on each call without caching, so the result is whatever the
        /// wrapped logger reports at that moment. Callers can test it before building a costly
        /// message that would otherwise be discarded.
        /// </summary>
        public bool IsDebugEnabled {
            get {
                return ilog.IsDebugEnabled;
            }
        }

        /// <summary>
        /// Same pass-through pattern for the Error level; a false result means the Error methods
        /// below produce no output for this logger.
        /// </summary>
        public bool IsErrorEnabled {
            get {
                return ilog.IsErrorEnabled;
            }
        }

        /// <summary>
        /// Pass-through check for Fatal, the most severe level among the six groups in this class.
        /// </summary>
        public bool IsFatalEnabled {
            get {
                return ilog.IsFatalEnabled;
            }
        }

        /// <summary>
        /// Pass-through check for Info; like the other flags it is read fresh from NLog on every
        /// access.
        /// </summary>
        public bool IsInfoEnabled {
            get {
                return ilog.IsInfoEnabled;
            }
        }

        /// <summary>
        /// Pass-through check for Trace, the most detailed level. Guarding with it matters most,
        /// because Trace calls are usually the ones a configuration turns off.
        /// </summary>
        public bool IsTraceEnabled {
            get {
                return ilog.IsTraceEnabled;
            }
        }

        /// <summary>
        /// Pass-through check for Warn; nothing here makes it depend on the other level flags.
        /// </summary>
        public bool IsWarnEnabled {
            get {
                return ilog.IsWarnEnabled;
            }
        }

        /// <summary>
        /// Binds only when the argument's static type is object. A call such as Debug(5) goes
        /// instead to Debug&lt;T&gt;(T), because T = int is an identity match and int to object
        /// needs a boxing conversion.
        /// </summary>
        public void Debug(object value) {
            ilog.Debug(value);
        }

        /// <summary>
        /// A single string argument binds here rather than to Debug(object) or Debug&lt;T&gt;. It
        /// is an exact match, and when parameter types are identical the non-generic method wins
        /// over the generic one.
        /// </summary>
        public void Debug([Localizable(false)] string message) {
            ilog.Debug(message);
        }

        /// <summary>
        /// The fixed-type single-argument overloads in this group cover float, sbyte, object,
        /// decimal, double, int, ulong, long, uint, string, byte, char and bool. A type without its
        /// own overload falls to Debug&lt;TArgument&gt;: for Debug("n={0}", (short)3), short to
        /// short is an identity match, which beats short to int.
        /// </summary>
        public void Debug(string message, float argument) {
            ilog.Debug(message, argument);
        }

        public void Debug(string message, sbyte argument) {
            ilog.Debug(message, argument);
        }

        /// <summary>
        /// The format provider is forwarded for NLog to use when rendering value. A null provider
        /// is passed on as null; this class does not substitute a culture.
        /// </summary>
        public void Debug(IFormatProvider formatProvider, object value) {
            ilog.Debug(formatProvider, value);
        }

        /// <summary>
        /// Chosen only when the argument's static type is exactly object. For a reference type such
        /// as Uri, Debug&lt;TArgument&gt; with TArgument = Uri is an identity match and wins over
        /// the conversion to object.
        /// </summary>
        public void Debug(string message, object argument) {
            ilog.Debug(message, argument);
        }

        public void Debug(string message, decimal argument) {
            ilog.Debug(message, argument);
        }

        public void Debug(string message, double argument) {
            ilog.Debug(message, argument);
        }

        /// <summary>
        /// Debug("{0} items", 42) lands here: int matches exactly, and this non-generic method wins
        /// the tie with Debug&lt;int&gt;.
        /// </summary>
        public void Debug(string message, int argument) {
            ilog.Debug(message, argument);
        }

        /// <summary>
        /// Binds when the second argument's static type is exactly Exception. For a derived type
        /// such as InvalidOperationException, Debug&lt;TArgument&gt; is an identity match and is
        /// chosen instead, so the exception reaches NLog as a format argument rather than through
        /// this overload.
        /// </summary>
        public void Debug([Localizable(false)] string message, Exception exception) {
            ilog.Debug(message, exception);
        }

        /// <summary>
        /// The args array is handed over as the argument array itself, not wrapped in a new one.
        /// One object[] argument binds here in normal form. Typed arguments up to three go to the
        /// generic overloads instead, so only four or more, or already-built arrays, normally take
        /// this path.
        /// </summary>
        public void Debug([Localizable(false)] string message, params object[] args) {
            ilog.Debug(message, args);
        }

        /// <summary>
        /// For ulong, uint, long, byte and the other fixed types, exact static type matters:
        /// Debug("{0}", 7u) picks the uint overload, while an ushort argument falls through to the
        /// generic form.
        /// </summary>
        public void Debug(string message, ulong argument) {
            ilog.Debug(message, argument);
        }

        public void Debug(string message, long argument) {
            ilog.Debug(message, argument);
        }

        public void Debug(string message, uint argument) {
            ilog.Debug(message, argument);
        }

        /// <summary>
        /// Debug("user {0}", name) with a string name binds here. The two-parameter params form
        /// would need string to object in its expanded form, which is a worse match than identity.
        /// </summary>
        public void Debug(string message, string argument) {
            ilog.Debug(message, argument);
        }

        public void Debug(string message, byte argument) {
            ilog.Debug(message, argument);
        }

        public void Debug(string message, char argument) {
            ilog.Debug(message, argument);
        }

        /// <summary>
        /// A bool argument binds here. The value goes to NLog as-is; how true and false render
        /// depends on NLog's formatting, not on this wrapper.
        /// </summary>
        public void Debug(string message, bool argument) {
            ilog.Debug(message, argument);
        }

        /// <summary>
        /// With a CultureInfo such as InvariantCulture and a double, the call binds here: the
        /// CultureInfo to IFormatProvider conversion is the same for this overload and the generic
        /// one, so the non-generic method wins. The provider then travels with 1.5 for NLog to
        /// format with.
        /// </summary>
        public void Debug(IFormatProvider formatProvider, string message, double argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        public void Debug(IFormatProvider formatProvider, string message, ulong argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        public void Debug(IFormatProvider formatProvider, string message, uint argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        public void Debug(IFormatProvider formatProvider, string message, long argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        /// <summary>
        /// The exception is passed separately from the format arguments, so it stays attached to
        /// the event instead of being consumed by a {n} placeholder.
        /// </summary>
        public void Debug(Exception exception, [Localizable(false)] string message, params object[] args) {
            ilog.Debug(exception, message, args);
        }

        /// <summary>
        /// Combines an explicit format provider with an arbitrary argument count; args is forwarded
        /// without copying, as in the params overload without a provider.
        /// </summary>
        public void Debug(IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Debug(formatProvider, message, args);
        }

        public void Debug(IFormatProvider formatProvider, string message, byte argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        public void Debug(IFormatProvider formatProvider, string message, sbyte argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        /// <summary>
        /// A string argument with a provider binds here. For strings the provider usually changes
        /// nothing, because a string is not culture-formatted.
        /// </summary>
        public void Debug(IFormatProvider formatProvider, string message, string argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        public void Debug(IFormatProvider formatProvider, string message, object argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        public void Debug(IFormatProvider formatProvider, string message, decimal argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        public void Debug(IFormatProvider formatProvider, string message, int argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        public void Debug(IFormatProvider formatProvider, string message, bool argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        public void Debug(IFormatProvider formatProvider, string message, char argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        /// <summary>
        /// Two-argument form reached only when at least one argument's static type does not allow
        /// an identity match in Debug&lt;TArgument1, TArgument2&gt;; otherwise the generic overload
        /// wins. For example, passing two variables declared as object lands here.
        /// </summary>
        public void Debug(string message, object arg1, object arg2) {
            ilog.Debug(message, arg1, arg2);
        }

        public void Debug(IFormatProvider formatProvider, string message, float argument) {
            ilog.Debug(formatProvider, message, argument);
        }

        /// <summary>
        /// Three-argument object form; with four or more arguments, resolution moves to the params
        /// overload, which allocates an array.
        /// </summary>
        public void Debug(string message, object arg1, object arg2, object arg3) {
            ilog.Debug(message, arg1, arg2, arg3);
        }

        /// <summary>
        /// The most general Debug form: exception, provider, message and any number of arguments,
        /// all forwarded in the same order NLog's matching overload declares them.
        /// </summary>
        public void Debug(Exception exception, IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Debug(exception, formatProvider, message, args);
        }

        /// <summary>
        /// T is kept generic all the way into NLog, so a value type is not boxed by this wrapper.
        /// Debug(3.5) binds here with T = double.
        /// </summary>
        public void Debug<T>(T value) {
            ilog.Debug<T>(value);
        }

        /// <summary>
        /// Generic value form with a provider; Debug(CultureInfo.InvariantCulture, 3.5) binds here
        /// because no non-generic (IFormatProvider, double) two-argument overload exists.
        /// </summary>
        public void Debug<T>(IFormatProvider formatProvider, T value) {
            ilog.Debug<T>(formatProvider, value);
        }

        /// <summary>
        /// Catch-all for one argument whose static type has no exact non-generic overload,
        /// including Exception subclasses and any struct or class type, forwarding it unboxed.
        /// </summary>
        public void Debug<TArgument>([Localizable(false)] string message, TArgument argument) {
            ilog.Debug<TArgument>(message, argument);
        }

        public void Debug<TArgument>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument argument) {
            ilog.Debug<TArgument>(formatProvider, message, argument);
        }

        /// <summary>
        /// Two typed arguments, e.g. Debug("{0}/{1}", 3, 4) with both inferred as int. Both
        /// identity conversions beat the (string, object, object) overload.
        /// </summary>
        public void Debug<TArgument1, TArgument2>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Debug<TArgument1, TArgument2>(message, argument1, argument2);
        }

        public void Debug<TArgument1, TArgument2>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Debug<TArgument1, TArgument2>(formatProvider, message, argument1, argument2);
        }
        /// <summary>
        /// Three typed arguments is the largest generic form; Debug("{0}{1}{2}{3}", 1, 2, 3, 4) has
        /// no generic match and goes to the params overload.
        /// </summary>
        public void Debug<TArgument1, TArgument2, TArgument3>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Debug<TArgument1, TArgument2, TArgument3>(message, argument1, argument2, argument3);
        }

        /// <summary>
        /// Provider plus three typed arguments, each forwarded with its own type parameter intact.
        /// </summary>
        public void Debug<TArgument1, TArgument2, TArgument3>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Debug<TArgument1, TArgument2, TArgument3>(formatProvider, message, argument1, argument2, argument3);
        }

        /// <summary>
        /// Forwards to ilog.Debug(message, exception), the same call made by Debug(string,
        /// Exception), so both produce identical events. The *Exception methods of the other levels
        /// call NLog's named *Exception methods instead.
        /// </summary>
        public void DebugException([Localizable(false)] string message, Exception exception) {
            ilog.Debug(message, exception);
        }

        /// <summary>
        /// The Error group mirrors the Debug overload set one for one, and the same resolution
        /// rules apply. Error(someObject) binds here only when the static type is object; other
        /// types go to Error&lt;T&gt;.
        /// </summary>
        public void Error(object value) {
            ilog.Error(value);
        }

        /// <summary>
        /// An exact string message binds here; the text is passed unchanged, and any braces in it
        /// are left for NLog to interpret.
        /// </summary>
        public void Error([Localizable(false)] string message) {
            ilog.Error(message);
        }

        /// <summary>
        /// Float-typed argument; Error("{0}", 1.5f) binds here, while Error("{0}", 1.5) goes to the
        /// double overload because the literal is a double.
        /// </summary>
        public void Error(string message, float argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, sbyte argument) {
            ilog.Error(message, argument);
        }

        public void Error(IFormatProvider formatProvider, object value) {
            ilog.Error(formatProvider, value);
        }

        /// <summary>
        /// Object-typed argument; a variable declared as object lands here, whereas the same value
        /// held in a typed variable picks the generic Error&lt;TArgument&gt;.
        /// </summary>
        public void Error(string message, object argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, decimal argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, double argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, int argument) {
            ilog.Error(message, argument);
        }

        /// <summary>
        /// Catching Exception ex and calling Error("failed", ex) binds here. Catching IOException
        /// ex and making the same call binds to Error&lt;TArgument&gt; instead, because that is an
        /// identity match.
        /// </summary>
        public void Error([Localizable(false)] string message, Exception exception) {
            ilog.Error(message, exception);
        }

        /// <summary>
        /// Forwards args as the argument array itself; Error("{0} {1} {2} {3}", a, b, c, d) reaches
        /// this method through a new four-element array.
        /// </summary>
        public void Error([Localizable(false)] string message, params object[] args) {
            ilog.Error(message, args);
        }

        public void Error(string message, ulong argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, long argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, uint argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, string argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, byte argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, char argument) {
            ilog.Error(message, argument);
        }

        public void Error(string message, bool argument) {
            ilog.Error(message, argument);
        }

        /// <summary>
        /// Provider plus double, chosen by exact type as in the Debug group; a float argument
        /// instead selects the float variant of this shape.
        /// </summary>
        public void Error(IFormatProvider formatProvider, string message, double argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(IFormatProvider formatProvider, string message, ulong argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(IFormatProvider formatProvider, string message, uint argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(IFormatProvider formatProvider, string message, long argument) {
            ilog.Error(formatProvider, message, argument);
        }

        /// <summary>
        /// Exception-first form: the exception is kept apart from args, so it is recorded even when
        /// the message has no placeholders.
        /// </summary>
        public void Error(Exception exception, [Localizable(false)] string message, params object[] args) {
            ilog.Error(exception, message, args);
        }

        public void Error(IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Error(formatProvider, message, args);
        }

        public void Error(IFormatProvider formatProvider, string message, byte argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(IFormatProvider formatProvider, string message, sbyte argument) {
            ilog.Error(formatProvider, message, argument);
        }

        /// <summary>
        /// Provider plus string argument; a string variable matches exactly here, beating
        /// Error&lt;string&gt; on the tie rule.
        /// </summary>
        public void Error(IFormatProvider formatProvider, string message, string argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(IFormatProvider formatProvider, string message, object argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(IFormatProvider formatProvider, string message, decimal argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(IFormatProvider formatProvider, string message, int argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(IFormatProvider formatProvider, string message, bool argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(IFormatProvider formatProvider, string message, char argument) {
            ilog.Error(formatProvider, message, argument);
        }

        /// <summary>
        /// Two object-typed arguments; typed variables would bind to Error&lt;TArgument1,
        /// TArgument2&gt;.
        /// </summary>
        public void Error(string message, object arg1, object arg2) {
            ilog.Error(message, arg1, arg2);
        }

        public void Error(IFormatProvider formatProvider, string message, float argument) {
            ilog.Error(formatProvider, message, argument);
        }

        public void Error(string message, object arg1, object arg2, object arg3) {
            ilog.Error(message, arg1, arg2, arg3);
        }

        /// <summary>
        /// The widest Error shape; each parameter goes through in the order NLog's corresponding
        /// overload declares it.
        /// </summary>
        public void Error(Exception exception, IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Error(exception, formatProvider, message, args);
        }

        /// <summary>
        /// Error(someStruct) binds here with T as the struct type, avoiding a box in this wrapper.
        /// </summary>
        public void Error<T>(T value) {
            ilog.Error<T>(value);
        }

        public void Error<T>(IFormatProvider formatProvider, T value) {
            ilog.Error<T>(formatProvider, value);
        }

        /// <summary>
        /// Single typed argument with a message; for an exception subclass passed as the second
        /// argument this overload is chosen, as explained for Error(string, Exception).
        /// </summary>
        public void Error<TArgument>([Localizable(false)] string message, TArgument argument) {
            ilog.Error<TArgument>(message, argument);
        }

        public void Error<TArgument>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument argument) {
            ilog.Error<TArgument>(formatProvider, message, argument);
        }

        /// <summary>
        /// Two typed arguments go through without boxing; each type parameter is inferred
        /// separately, so Error("{0} {1}", 1, "x") uses int and string.
        /// </summary>
        public void Error<TArgument1, TArgument2>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Error<TArgument1, TArgument2>(message, argument1, argument2);
        }

        public void Error<TArgument1, TArgument2>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Error<TArgument1, TArgument2>(formatProvider, message, argument1, argument2);
        }

        /// <summary>
        /// Three typed arguments; a fourth argument moves the call to the params form.
        /// </summary>
        public void Error<TArgument1, TArgument2, TArgument3>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Error<TArgument1, TArgument2, TArgument3>(message, argument1, argument2, argument3);
        }

        public void Error<TArgument1, TArgument2, TArgument3>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Error<TArgument1, TArgument2, TArgument3>(formatProvider, message, argument1, argument2, argument3);
        }

        /// <summary>
        /// Forwards to NLog's own ErrorException method, which takes the message and the exception
        /// in that order.
        /// </summary>
        public void ErrorException([Localizable(false)] string message, Exception exception) {
            ilog.ErrorException(message, exception);
        }

        /// <summary>
        /// The Fatal group repeats the same overload set; Fatal(obj) binds here only for a static
        /// type of object.
        /// </summary>
        public void Fatal(object value) {
            ilog.Fatal(value);
        }

        /// <summary>
        /// Exact string message for the most severe level; nothing here stops or alters the process
        /// after logging.
        /// </summary>
        public void Fatal([Localizable(false)] string message) {
            ilog.Fatal(message);
        }

        public void Fatal(string message, float argument) {
            ilog.Fatal(message, argument);
        }

        /// <summary>
        /// Sbyte argument; a negative value such as (sbyte)-1 goes to NLog with its sign kept,
        /// since no conversion takes place.
        /// </summary>
        public void Fatal(string message, sbyte argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, object value) {
            ilog.Fatal(formatProvider, value);
        }

        /// <summary>
        /// Object-typed argument; as in the other groups, typed values prefer
        /// Fatal&lt;TArgument&gt;.
        /// </summary>
        public void Fatal(string message, object argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(string message, decimal argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(string message, double argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(string message, int argument) {
            ilog.Fatal(message, argument);
        }

        /// <summary>
        /// Binds for a static type of exactly Exception; derived exception types resolve to
        /// Fatal&lt;TArgument&gt;.
        /// </summary>
        public void Fatal([Localizable(false)] string message, Exception exception) {
            ilog.Fatal(message, exception);
        }

        /// <summary>
        /// Params form; with zero extra arguments Fatal("text") still binds to Fatal(string),
        /// because that method needs no expansion.
        /// </summary>
        public void Fatal([Localizable(false)] string message, params object[] args) {
            ilog.Fatal(message, args);
        }

        public void Fatal(string message, ulong argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(string message, long argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(string message, uint argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(string message, string argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(string message, byte argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(string message, char argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(string message, bool argument) {
            ilog.Fatal(message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, double argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, ulong argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, uint argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, long argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        /// <summary>
        /// Exception kept separate from the format arguments; args is forwarded as-is.
        /// </summary>
        public void Fatal(Exception exception, [Localizable(false)] string message, params object[] args) {
            ilog.Fatal(exception, message, args);
        }

        public void Fatal(IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Fatal(formatProvider, message, args);
        }

        public void Fatal(IFormatProvider formatProvider, string message, byte argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, sbyte argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        /// <summary>
        /// Provider plus string argument, chosen over the generic form by the non-generic tie rule.
        /// </summary>
        public void Fatal(IFormatProvider formatProvider, string message, string argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, object argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, decimal argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, int argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, bool argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(IFormatProvider formatProvider, string message, char argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(string message, object arg1, object arg2) {
            ilog.Fatal(message, arg1, arg2);
        }

        public void Fatal(IFormatProvider formatProvider, string message, float argument) {
            ilog.Fatal(formatProvider, message, argument);
        }

        public void Fatal(string message, object arg1, object arg2, object arg3) {
            ilog.Fatal(message, arg1, arg2, arg3);
        }

        /// <summary>
        /// Widest Fatal shape, forwarded in declared order.
        /// </summary>
        public void Fatal(Exception exception, IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Fatal(exception, formatProvider, message, args);
        }

        /// <summary>
        /// Generic value form; reference and value types both pass through without conversion.
        /// </summary>
        public void Fatal<T>(T value) {
            ilog.Fatal<T>(value);
        }

        public void Fatal<T>(IFormatProvider formatProvider, T value) {
            ilog.Fatal<T>(formatProvider, value);
        }

        /// <summary>
        /// One typed argument; the catch-all for types with no fixed-type overload.
        /// </summary>
        public void Fatal<TArgument>([Localizable(false)] string message, TArgument argument) {
            ilog.Fatal<TArgument>(message, argument);
        }

        public void Fatal<TArgument>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument argument) {
            ilog.Fatal<TArgument>(formatProvider, message, argument);
        }

        public void Fatal<TArgument1, TArgument2>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Fatal<TArgument1, TArgument2>(message, argument1, argument2);
        }

        public void Fatal<TArgument1, TArgument2>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Fatal<TArgument1, TArgument2>(formatProvider, message, argument1, argument2);
        }

        /// <summary>
        /// Three typed arguments; more than three moves the call to Fatal(string, params object[]).
        /// </summary>
        public void Fatal<TArgument1, TArgument2, TArgument3>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Fatal<TArgument1, TArgument2, TArgument3>(message, argument1, argument2, argument3);
        }

        public void Fatal<TArgument1, TArgument2, TArgument3>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Fatal<TArgument1, TArgument2, TArgument3>(formatProvider, message, argument1, argument2, argument3);
        }

        /// <summary>
        /// Forwards to NLog's FatalException with message first, then the exception.
        /// </summary>
        public void FatalException([Localizable(false)] string message, Exception exception) {
            ilog.FatalException(message, exception);
        }

        /// <summary>
        /// The Info group mirrors the others; Info(obj) binds here only when obj is statically
        /// object.
        /// </summary>
        public void Info(object value) {
            ilog.Info(value);
        }

        /// <summary>
        /// An exact string message binds here; Info("ready") makes one call to ilog.Info with that
        /// string.
        /// </summary>
        public void Info([Localizable(false)] string message) {
            ilog.Info(message);
        }

        public void Info(string message, float argument) {
            ilog.Info(message, argument);
        }

        public void Info(string message, sbyte argument) {
            ilog.Info(message, argument);
        }

        public void Info(IFormatProvider formatProvider, object value) {
            ilog.Info(formatProvider, value);
        }

        /// <summary>
        /// Object-typed argument; an int variable would instead bind to Info(string, int), and a
        /// DateTime to Info&lt;DateTime&gt;.
        /// </summary>
        public void Info(string message, object argument) {
            ilog.Info(message, argument);
        }

        public void Info(string message, decimal argument) {
            ilog.Info(message, argument);
        }

        public void Info(string message, double argument) {
            ilog.Info(message, argument);
        }

        /// <summary>
        /// Info("{0} rows", count) with an int count binds here through the non-generic tie rule.
        /// </summary>
        public void Info(string message, int argument) {
            ilog.Info(message, argument);
        }

        /// <summary>
        /// Exception-typed second argument; subclasses go to Info&lt;TArgument&gt;.
        /// </summary>
        public void Info([Localizable(false)] string message, Exception exception) {
            ilog.Info(message, exception);
        }

        /// <summary>
        /// Params form; an existing object[] is passed through as the argument list rather than as
        /// one argument.
        /// </summary>
        public void Info([Localizable(false)] string message, params object[] args) {
            ilog.Info(message, args);
        }

        public void Info(string message, ulong argument) {
            ilog.Info(message, argument);
        }

        public void Info(string message, long argument) {
            ilog.Info(message, argument);
        }

        public void Info(string message, uint argument) {
            ilog.Info(message, argument);
        }

        public void Info(string message, string argument) {
            ilog.Info(message, argument);
        }

        public void Info(string message, byte argument) {
            ilog.Info(message, argument);
        }

        public void Info(string message, char argument) {
            ilog.Info(message, argument);
        }

        public void Info(string message, bool argument) {
            ilog.Info(message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, double argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, ulong argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, uint argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, long argument) {
            ilog.Info(formatProvider, message, argument);
        }

        /// <summary>
        /// Exception-first form, keeping the exception out of the placeholders.
        /// </summary>
        public void Info(Exception exception, [Localizable(false)] string message, params object[] args) {
            ilog.Info(exception, message, args);
        }

        public void Info(IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Info(formatProvider, message, args);
        }

        public void Info(IFormatProvider formatProvider, string message, byte argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, sbyte argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, string argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, object argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, decimal argument) {
            ilog.Info(formatProvider, message, argument);
        }

        /// <summary>
        /// Provider plus int: Info(CultureInfo.InvariantCulture, "{0}", 1000) binds here, and the
        /// provider is passed on for NLog's formatting.
        /// </summary>
        public void Info(IFormatProvider formatProvider, string message, int argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, bool argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(IFormatProvider formatProvider, string message, char argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(string message, object arg1, object arg2) {
            ilog.Info(message, arg1, arg2);
        }

        public void Info(IFormatProvider formatProvider, string message, float argument) {
            ilog.Info(formatProvider, message, argument);
        }

        public void Info(string message, object arg1, object arg2, object arg3) {
            ilog.Info(message, arg1, arg2, arg3);
        }

        /// <summary>
        /// Widest Info shape, forwarded unchanged.
        /// </summary>
        public void Info(Exception exception, IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Info(exception, formatProvider, message, args);
        }

        /// <summary>
        /// Generic value form; Info(3.5m) binds here with T = decimal, since no one-argument
        /// decimal overload exists.
        /// </summary>
        public void Info<T>(T value) {
            ilog.Info<T>(value);
        }

        public void Info<T>(IFormatProvider formatProvider, T value) {
            ilog.Info<T>(formatProvider, value);
        }

        /// <summary>
        /// One typed argument, forwarded with its type parameter intact.
        /// </summary>
        public void Info<TArgument>([Localizable(false)] string message, TArgument argument) {
            ilog.Info<TArgument>(message, argument);
        }

        public void Info<TArgument>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument argument) {
            ilog.Info<TArgument>(formatProvider, message, argument);
        }

        public void Info<TArgument1, TArgument2>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Info<TArgument1, TArgument2>(message, argument1, argument2);
        }

        public void Info<TArgument1, TArgument2>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Info<TArgument1, TArgument2>(formatProvider, message, argument1, argument2);
        }

        /// <summary>
        /// Three typed arguments; four or more go to the params overload.
        /// </summary>
        public void Info<TArgument1, TArgument2, TArgument3>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Info<TArgument1, TArgument2, TArgument3>(message, argument1, argument2, argument3);
        }

        public void Info<TArgument1, TArgument2, TArgument3>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Info<TArgument1, TArgument2, TArgument3>(formatProvider, message, argument1, argument2, argument3);
        }

        /// <summary>
        /// Forwards to NLog's InfoException with message first, then the exception.
        /// </summary>
        public void InfoException([Localizable(false)] string message, Exception exception) {
            ilog.InfoException(message, exception);
        }

        /// <summary>
        /// The Trace group mirrors the same overload set; Trace(obj) binds here only for static
        /// type object.
        /// </summary>
        public void Trace(object value) {
            ilog.Trace(value);
        }

        /// <summary>
        /// Exact string message at the most detailed level; callers often guard such calls with
        /// IsTraceEnabled when the string is costly to build.
        /// </summary>
        public void Trace([Localizable(false)] string message) {
            ilog.Trace(message);
        }

        public void Trace(string message, float argument) {
            ilog.Trace(message, argument);
        }

        /// <summary>
        /// Sbyte argument, matched exactly; a short argument would go to Trace&lt;TArgument&gt;
        /// instead.
        /// </summary>
        public void Trace(string message, sbyte argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(IFormatProvider formatProvider, object value) {
            ilog.Trace(formatProvider, value);
        }

        /// <summary>
        /// Object-typed argument; only variables declared as object land here.
        /// </summary>
        public void Trace(string message, object argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(string message, decimal argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(string message, double argument) {
            ilog.Trace(message, argument);
        }

        /// <summary>
        /// Trace("{0}", 1) binds here rather than to Trace&lt;int&gt;, because non-generic wins on
        /// identical parameter types.
        /// </summary>
        public void Trace(string message, int argument) {
            ilog.Trace(message, argument);
        }

        /// <summary>
        /// Exception-typed second argument; derived exceptions resolve to Trace&lt;TArgument&gt;.
        /// </summary>
        public void Trace([Localizable(false)] string message, Exception exception) {
            ilog.Trace(message, exception);
        }

        /// <summary>
        /// Params form, forwarding the array itself; typed calls with up to three arguments pick
        /// the generic forms.
        /// </summary>
        public void Trace([Localizable(false)] string message, params object[] args) {
            ilog.Trace(message, args);
        }

        public void Trace(string message, ulong argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(string message, long argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(string message, uint argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(string message, string argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(string message, byte argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(string message, char argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(string message, bool argument) {
            ilog.Trace(message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, double argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, ulong argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, uint argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, long argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        /// <summary>
        /// Exception-first form; the exception stays separate from args.
        /// </summary>
        public void Trace(Exception exception, [Localizable(false)] string message, params object[] args) {
            ilog.Trace(exception, message, args);
        }

        public void Trace(IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Trace(formatProvider, message, args);
        }

        public void Trace(IFormatProvider formatProvider, string message, byte argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, sbyte argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, string argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, object argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, decimal argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        /// <summary>
        /// Provider plus int, matched exactly; the provider is forwarded without being checked.
        /// </summary>
        public void Trace(IFormatProvider formatProvider, string message, int argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, bool argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(IFormatProvider formatProvider, string message, char argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(string message, object arg1, object arg2) {
            ilog.Trace(message, arg1, arg2);
        }

        public void Trace(IFormatProvider formatProvider, string message, float argument) {
            ilog.Trace(formatProvider, message, argument);
        }

        public void Trace(string message, object arg1, object arg2, object arg3) {
            ilog.Trace(message, arg1, arg2, arg3);
        }

        /// <summary>
        /// Widest Trace shape, with every parameter passed on in the same order.
        /// </summary>
        public void Trace(Exception exception, IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Trace(exception, formatProvider, message, args);
        }

        /// <summary>
        /// Generic value form; value types reach NLog without boxing in this wrapper.
        /// </summary>
        public void Trace<T>(T value) {
            ilog.Trace<T>(value);
        }

        public void Trace<T>(IFormatProvider formatProvider, T value) {
            ilog.Trace<T>(formatProvider, value);
        }

        /// <summary>
        /// One typed argument; the fallback for any type without a fixed-type Trace overload.
        /// </summary>
        public void Trace<TArgument>([Localizable(false)] string message, TArgument argument) {
            ilog.Trace<TArgument>(message, argument);
        }

        public void Trace<TArgument>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument argument) {
            ilog.Trace<TArgument>(formatProvider, message, argument);
        }

        public void Trace<TArgument1, TArgument2>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Trace<TArgument1, TArgument2>(message, argument1, argument2);
        }

        public void Trace<TArgument1, TArgument2>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Trace<TArgument1, TArgument2>(formatProvider, message, argument1, argument2);
        }

        /// <summary>
        /// Three typed arguments; a fourth moves the call to the params form.
        /// </summary>
        public void Trace<TArgument1, TArgument2, TArgument3>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Trace<TArgument1, TArgument2, TArgument3>(message, argument1, argument2, argument3);
        }

        public void Trace<TArgument1, TArgument2, TArgument3>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Trace<TArgument1, TArgument2, TArgument3>(formatProvider, message, argument1, argument2, argument3);
        }

        /// <summary>
        /// Forwards to NLog's TraceException with message first, then the exception.
        /// </summary>
        public void TraceException([Localizable(false)] string message, Exception exception) {
            ilog.TraceException(message, exception);
        }

        /// <summary>
        /// The Warn group mirrors the other five; Warn(obj) binds here only for static type object.
        /// </summary>
        public void Warn(object value) {
            ilog.Warn(value);
        }

        /// <summary>
        /// Exact string message; Warn("low disk") forwards that single string.
        /// </summary>
        public void Warn([Localizable(false)] string message) {
            ilog.Warn(message);
        }

        public void Warn(string message, float argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(string message, sbyte argument) {
            ilog.Warn(message, argument);
        }

        /// <summary>
        /// Provider plus a value with no message; the provider is passed on for NLog to use when
        /// rendering the value.
        /// </summary>
        public void Warn(IFormatProvider formatProvider, object value) {
            ilog.Warn(formatProvider, value);
        }

        public void Warn(string message, object argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(string message, decimal argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(string message, double argument) {
            ilog.Warn(message, argument);
        }

        /// <summary>
        /// Warn("{0} retries", 3) binds here through the non-generic tie rule.
        /// </summary>
        public void Warn(string message, int argument) {
            ilog.Warn(message, argument);
        }

        /// <summary>
        /// Binds when the second argument is statically Exception; for a subclass,
        /// Warn&lt;TArgument&gt; wins.
        /// </summary>
        public void Warn([Localizable(false)] string message, Exception exception) {
            ilog.Warn(message, exception);
        }

        /// <summary>
        /// Params form; four typed arguments arrive here in a new object[4].
        /// </summary>
        public void Warn([Localizable(false)] string message, params object[] args) {
            ilog.Warn(message, args);
        }

        public void Warn(string message, ulong argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(string message, long argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(string message, uint argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(string message, string argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(string message, byte argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(string message, char argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(string message, bool argument) {
            ilog.Warn(message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, double argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, ulong argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, uint argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, long argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        /// <summary>
        /// Exception-first form, keeping the exception apart from the placeholders.
        /// </summary>
        public void Warn(Exception exception, [Localizable(false)] string message, params object[] args) {
            ilog.Warn(exception, message, args);
        }

        public void Warn(IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Warn(formatProvider, message, args);
        }

        public void Warn(IFormatProvider formatProvider, string message, byte argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, sbyte argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        /// <summary>
        /// Provider plus string argument, preferred over Warn&lt;string&gt; on identical parameter
        /// types.
        /// </summary>
        public void Warn(IFormatProvider formatProvider, string message, string argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, object argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, decimal argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, int argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, bool argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(IFormatProvider formatProvider, string message, char argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        /// <summary>
        /// Two object-typed arguments; typed variables bind to the two-argument generic instead.
        /// </summary>
        public void Warn(string message, object arg1, object arg2) {
            ilog.Warn(message, arg1, arg2);
        }

        public void Warn(IFormatProvider formatProvider, string message, float argument) {
            ilog.Warn(formatProvider, message, argument);
        }

        public void Warn(string message, object arg1, object arg2, object arg3) {
            ilog.Warn(message, arg1, arg2, arg3);
        }

        /// <summary>
        /// Widest Warn shape, forwarded in declared order.
        /// </summary>
        public void Warn(Exception exception, IFormatProvider formatProvider, [Localizable(false)] string message, params object[] args) {
            ilog.Warn(exception, formatProvider, message, args);
        }

        /// <summary>
        /// Generic value form; Warn(TimeSpan.Zero) binds here with T = TimeSpan.
        /// </summary>
        public void Warn<T>(T value) {
            ilog.Warn<T>(value);
        }

        public void Warn<T>(IFormatProvider formatProvider, T value) {
            ilog.Warn<T>(formatProvider, value);
        }

        /// <summary>
        /// One typed argument, forwarded unboxed to NLog.
        /// </summary>
        public void Warn<TArgument>([Localizable(false)] string message, TArgument argument) {
            ilog.Warn<TArgument>(message, argument);
        }

        public void Warn<TArgument>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument argument) {
            ilog.Warn<TArgument>(formatProvider, message, argument);
        }

        public void Warn<TArgument1, TArgument2>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Warn<TArgument1, TArgument2>(message, argument1, argument2);
        }

        public void Warn<TArgument1, TArgument2>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2) {
            ilog.Warn<TArgument1, TArgument2>(formatProvider, message, argument1, argument2);
        }

        /// <summary>
        /// Three typed arguments, the largest generic form before the params overload takes over.
        /// </summary>
        public void Warn<TArgument1, TArgument2, TArgument3>([Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Warn<TArgument1, TArgument2, TArgument3>(message, argument1, argument2, argument3);
        }

        public void Warn<TArgument1, TArgument2, TArgument3>(IFormatProvider formatProvider, [Localizable(false)] string message, TArgument1 argument1, TArgument2 argument2, TArgument3 argument3) {
            ilog.Warn<TArgument1, TArgument2, TArgument3>(formatProvider, message, argument1, argument2, argument3);
        }

        /// <summary>
        /// Forwards to NLog's WarnException with message first, then the exception.
        /// </summary>
        public void WarnException([Localizable(false)] string message, Exception exception) {
            ilog.WarnException(message, exception);
        }
    }
}
