using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Sunisoft.IrisSkin;
using Tool.Form;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tool.Tests
{
    /// <summary>
    /// Runs a test's windows on a thread of their own, and reaches the controls and handlers that
    /// the program keeps private.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();

        /// <summary>
        /// One thread holds every window of the run, as one program would.
        /// </summary>
        static Ui()
        {
            var thread = new Thread(() =>
            {
                foreach (var action in Work.GetConsumingEnumerable())
                {
                    action();
                }
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Work.Add(() =>
                {
                    try
                    {
                        body();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        /// <summary>
        /// Opens the main window as Program.Main does, short of Application.Run.
        /// </summary>
        public static MainForm OpenMain()
        {
            var main = new MainForm();
            new SkinEngine(main) { SkinAllForm = true, SkinFile = "MSN.ssk" };
            main.Show();
            Application.DoEvents();
            return main;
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
        /// Opens a dialog (open does not return while it shows), runs check on it, then closes it.
        /// </summary>
        public static void Dialog<T>(Action open, Action<T> check) where T : System.Windows.Forms.Form
        {
            Exception error = null;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog == null)
                    {
                        return;
                    }
                    timer.Stop();
                    try
                    {
                        check(dialog);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    dialog.Close();
                };
                timer.Start();
                open();
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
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
