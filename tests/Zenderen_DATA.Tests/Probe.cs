using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// The forms share Settings.Default and one UI thread model: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Zenderen.Tests
{
    /// <summary>
    /// Reads and calls private members of the program's forms, as a user's clicks reach them.
    /// </summary>
    static class Probe
    {
        const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, All).GetValue(target);
        }

        /// <summary>
        /// Mono's file dialogs start in the desktop folder; where a fresh machine lacks it, they
        /// first show a message box that no test answers.
        /// </summary>
        public static void DesktopFolder()
        {
            Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, All).Invoke(target, args);
        }

        // ShowDialog blocks the test: a timer answers the next modal dialog once the loop shows it.
        public static void OnModal(Action<Form> act)
        {
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
                if (f == null)
                    return;
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }
    }
}
