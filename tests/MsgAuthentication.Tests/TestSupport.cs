using Entity;
using MsgAuthentication;
using Repository;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MsgAuthentication.Tests
{
    /// <summary>
    /// The local store as the program prepares it: the template copied by Fm_Login and port 035 stored
    /// as sign-in stores it. Every test uses passengers and voyages of its own.
    /// </summary>
    static class Store
    {
        public const string Port = "035";
        public const string Root = "/tmp/MsgAuthTest";
        public static readonly string DbFile = Root + "/data/db/local_db.db";
        static bool prepared;

        public static void Prepare()
        {
            if (prepared) return;
            if (Directory.Exists(Root)) Directory.Delete(Root, true);
            Assert.True((bool)Priv.Call(new Fm_Login(), "CopyDbFile"));
            new CommonBll().InsertPort(new Port { id = Port, name = "吴淞口码头" });
            prepared = true;
        }

        /// <summary>
        /// A voyage of today (departed yesterday, arriving in three days) at port 035.
        /// </summary>
        public static CruisePlan Voyage(string id, string name = "海洋号")
        {
            return new CruisePlan
            {
                Id = id, DeptId = "035", ArriveId = "036", CruiseId = "C1", RouteId = "R1", RouteName = "日韩线", CruiseName = name,
                ActiveStatus = "underway", DepartureDate = DateTime.Today.AddDays(-1), ArriveDate = DateTime.Today.AddDays(3), TravelDay = 4
            };
        }

        public static Passenger Passenger(string id, string name, string certNumber, CruisePlan voyage, int certType = 111, string status = "noboarding")
        {
            return new Passenger
            {
                id = id, name = name, sex = 1, certType = certType, certNumber = certNumber, status = status, passengerType = "1", team = "T1",
                country = new Country { Id = "CN", Name = "中国" }, cruisePlan = voyage, throughPortId = Port
            };
        }

        /// <summary>
        /// Creates the passengers as a received create message does.
        /// </summary>
        public static void Create(params Passenger[] passengers)
        {
            Prepare();
            new CommonBll().OptReceivedData(new BaseMessage { type = "passenger", eventType = "create", body = passengers.ToList() });
        }

        /// <summary>
        /// Whether a voyage list holds the voyage; an empty list is the no-data table.
        /// </summary>
        public static bool Lists(System.Data.DataTable voyages, string voyageId)
        {
            return voyages.Columns.Contains("CruiseId") && voyages.Select("CruiseId='" + voyageId + "'").Length == 1;
        }

        public static Passenger Read(string id)
        {
            return new CommonBll().GetPassenger(new PassengerArgs { psId = id });
        }
    }

    static class Priv
    {
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static object Call(object target, string name, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            var method = type.GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length);
            try
            {
                return method.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        public static T Get<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, All).GetValue(target);
        }

        public static void Set(object target, string name, object value)
        {
            target.GetType().GetField(name, All).SetValue(target, value);
        }
    }

    /// <summary>
    /// Runs UI code on this thread and answers the message boxes and dialogs it opens.
    /// </summary>
    static class Ui
    {
        /// <summary>
        /// Runs the action; each message box it opens is recorded and closed with the answer, each
        /// other dialog is handed to onDialog. Returns the texts of the message boxes.
        /// </summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK, Action<Form> onDialog = null)
        {
            var texts = new List<string>();
            var known = Application.OpenForms.Cast<Form>().ToList();
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal && !known.Contains(f)).ToList())
                {
                    known.Add(form);
                    // a dialog left to the finalizer would lay out its owner, by then disposed
                    GC.SuppressFinalize(form);
                    if (form.GetType().Name == "MessageBoxForm")
                    {
                        texts.Add(Priv.Get<string>(form, "msgbox_text"));
                        form.DialogResult = answer;
                    }
                    else if (onDialog != null)
                        onDialog(form);
                }
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
            }
            return texts;
        }

        /// <summary>
        /// Pumps messages until the condition holds; false after the time-out.
        /// </summary>
        public static bool Until(Func<bool> condition, int milliseconds = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!condition())
            {
                if (DateTime.Now > end) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }
}
