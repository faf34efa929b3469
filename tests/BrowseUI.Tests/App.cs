using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using BrowseUI;
using Vestris.ResourceLib;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BrowseUI.Tests
{
    /// <summary>
    /// The program as Main joins it: the build's file version read from BrowseUI.exe, its language, and one
    /// shown main window (never closed: closing it ends the process).
    /// </summary>
    static class App
    {
        private static IxriTro form;

        public static IxriTro Form
        {
            get
            {
                if (form == null)
                {
                    LoadVersion();
                    form = new IxriTro();
                    Program.form = form;
                    form.Show();
                    Application.DoEvents();
                }
                return form;
            }
        }

        public static void LoadVersion()
        {
            if (Program.versionResource != null)
                return;
            Program.versionResource = new VersionResource();
            Program.versionResource.LoadFrom(typeof(Program).Assembly.Location);
            Program.InitLanguage();
        }

        public static object Call(object target, string method, params object[] args)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (m != null)
                    return m.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, method);
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static MouseEventArgs Left(int x, int y)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        }

        /// <summary>
        /// Runs action; the first message box it shows is closed and its text returned (Mono's MessageBoxForm).
        /// </summary>
        public static string ShownMessage(Action action)
        {
            string text = null;
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                foreach (Form box in Application.OpenForms)
                {
                    if (box.GetType().Name == "MessageBoxForm")
                    {
                        timer.Stop();
                        text = Get<string>(box, "msgbox_text");
                        box.Close();
                        return;
                    }
                }
            };
            timer.Start();
            action();
            timer.Stop();
            return text;
        }

        /// <summary>
        /// The image on the clipboard. Mono's X11 clipboard cannot hand an image back, so under Mono the
        /// image it holds for other programs is read from its driver.
        /// </summary>
        public static Image ClipboardImage()
        {
            Image image = Clipboard.GetImage();
            if (image != null || Type.GetType("Mono.Runtime") == null)
                return image;
            Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            object driver = xplat.GetField("driver", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            return Get<Image>(Get<object>(driver, "Clipboard"), "image_source");
        }
    }
}
