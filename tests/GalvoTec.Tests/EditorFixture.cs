using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using GalvoTec.GALDEVEL;
using NUnit.Framework;

namespace GalvoTec.Tests
{
    /// <summary>
    /// Starts the program's main window on a fresh copy of the shipped data, the way a user
    /// starts it, and reaches into the editor by the names its own code gives.
    /// </summary>
    public abstract class EditorFixture
    {
        protected Form1 form1;
        protected FormGALDEVEL editor;
        protected string lcdDir;

        protected static string Root { get { return Application.StartupPath; } }

        [SetUp]
        public void ResetData()
        {
            string data = Path.Combine(Root, "Data");
            if (Directory.Exists(data)) Directory.Delete(data, true);
            CopyDir(Path.Combine(Root, "DataDefault"), data);
            lcdDir = Path.Combine(Root, "LCD");
            if (Directory.Exists(lcdDir)) Directory.Delete(lcdDir, true);
        }

        [TearDown]
        public void CloseForm()
        {
            if (form1 != null) form1.Dispose();
            form1 = null;
            editor = null;
        }

        protected void Start(params string[] args)
        {
            string[] all = new string[args.Length + 1];
            args.CopyTo(all, 0);
            all[args.Length] = "out=" + lcdDir;
            form1 = new Form1(all);
            editor = form1.formGALDEVEL;
        }

        protected static void CopyDir(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
            foreach (string dir in Directory.GetDirectories(from)) CopyDir(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        protected T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        protected void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(owner, value);
        }

        protected object Call(object owner, string name, params object[] args)
        {
            return owner.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
        }
    }
}
