using System;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

namespace Tool.Tests
{
    /// <summary>
    /// Runs a test's windows on a thread of their own, and reaches the controls and handlers that
    /// the program keeps private.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public static void Run(Action body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    body();
                }
                catch (Exception e)
                {
                    error = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, Private).GetValue(owner);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            return owner.GetType().GetMethod(method, Private).Invoke(owner, args);
        }

        /// <summary>
        /// Handles the window's events until done says so, or fails after the time given.
        /// </summary>
        public static void WaitFor(Func<bool> done, int seconds = 30)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!done())
            {
                if (DateTime.Now > end)
                {
                    throw new TimeoutException("gave up waiting");
                }
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }
    }
}
