/*
 * Calls MainFrm's private per-number daily SMS quota check by reflection, on a form whose
 * constructor never runs. A 100 ms timer closes each message box the check shows. Both tests first
 * write the quota record under the SQLite key "SmS", because that stored record carries over from
 * one test to the next.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using EvmeTor.ClientBoss;
using EvmeTor.ClientBoss.Common;
using SCM.ClientService;
using SCM.Core.Utility;
using Xunit;

namespace BossAssistant.Tests
{
    /// <summary>
    /// The window's own quota check (MainFrm.SendSmSCheck); it shows the remaining count in a
    /// message box, so it needs a display (xvfb) and a timer closes each box.
    /// </summary>
    public class SmsQuotaTests
    {
        static bool Check(string mobile)
        {
            // No constructor runs, so the form has no controls and no handle; the check runs on
            // bare fields only.
            var frm = FormatterServices.GetUninitializedObject(typeof(MainFrm));
            var check = typeof(MainFrm).GetMethod("SendSmSCheck", BindingFlags.NonPublic | BindingFlags.Instance);
            var timer = new Timer { Interval = 100 };
            // A WinForms timer ticks inside the message box's modal loop, so the box closes and
            // Invoke returns. Without the timer, the call would block on the open box.
            timer.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
            timer.Start();
            try
            {
                return (bool)check.Invoke(frm, new object[] { mobile });
            }
            finally
            {
                timer.Dispose();
            }
        }

        [Fact]
        public void SendSmSCheck_AllowsFiveSendsADayPerNumber()
        {
            // An empty record starts every number's count for the day at zero.
            SqliteContext.Current.SetKeyValue("SmS", "");
            var results = Enumerable.Range(0, 6).Select(i => Check("13800000001")).ToArray();
            Assert.Equal(new[] { true, true, true, true, true, false }, results);
            // A second number still passes after the first is refused, so the count of five is
            // kept per number.
            Assert.True(Check("13800000002"));
        }

        [Fact]
        public void SendSmSCheck_StartsANewQuotaOnANewDay()
        {
            // The record is dated yesterday and already shows five sends for this number. The
            // check still passes, so a new day starts the count again.
            SqliteContext.Current.SetKeyValue("SmS", new CurrentDaySmSDataModel
            {
                CurrentDay = DateTime.Now.Date.AddDays(-1),
                MobileList = new List<ExcuteMobileInfo> { new ExcuteMobileInfo { Mobile = "13800000003", ExecCount = 5 } }
            }.SerializeJson());
            Assert.True(Check("13800000003"));
        }
    }
}
