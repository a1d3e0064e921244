using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

        /// <summary>The cloud server the program's config names for the tests: none answers here.</summary>
        protected virtual string Server { get { return "ftp://127.0.0.1:1/"; } }

        [SetUp]
        public void ResetData()
        {
            string config = Path.Combine(Root, "GalvoTec.exe.config");
            File.WriteAllText(config, System.Text.RegularExpressions.Regex.Replace(File.ReadAllText(config), "key=\"FtpServer\" value=\"[^\"]*\"", "key=\"FtpServer\" value=\"" + Server + "\""));
            string data = Path.Combine(Root, "Data");
            if (Directory.Exists(data)) Directory.Delete(data, true);
            CopyDir(Path.Combine(Root, "DataDefault"), data);
            messages.Clear();
            answers.Clear();
            lcdDir = Path.Combine(Root, "LCD");
            if (Directory.Exists(lcdDir)) Directory.Delete(lcdDir, true);
        }

        [TearDown]
        public void CloseForm()
        {
            if (dialogTimer != null) dialogTimer.Dispose();
            dialogTimer = null;
            if (form1 != null) form1.Dispose();
            form1 = null;
            Application.DoEvents();
            // libgdiplus frees fonts through fontconfig, which is not safe against the GDI+ work
            // of this thread: the dropped editors' fonts are finalized here, while it waits.
            GC.Collect();
            GC.WaitForPendingFinalizers();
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

        private Timer dialogTimer;
        private Queue<string> answers = new Queue<string>();
        protected List<string> messages = new List<string>();

        /// <summary>
        /// Answers the modal dialogs the next actions open, in order: a file dialog gets the path
        /// typed and accepted, a message box the button named (its text is kept in messages),
        /// a font or colour dialog "OK".
        /// </summary>
        protected void Answer(params string[] replies)
        {
            foreach (string reply in replies) answers.Enqueue(reply);
            if (dialogTimer != null) return;
            dialogTimer = new Timer();
            dialogTimer.Interval = 50;
            dialogTimer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal && f.Visible);
                if (dialog == null || answers.Count == 0) return;
                List<Control> all = new List<Control>();
                Collect(dialog, all);
                Button accept = all.OfType<Button>().FirstOrDefault(b => b.Text == "Open" || b.Text == "Save" || b.Text == "_Open" || b.Text == "_Save");
                ComboBox name = all.OfType<ComboBox>().FirstOrDefault(c => c.DropDownStyle == ComboBoxStyle.DropDown);
                string reply = answers.Dequeue();
                if (accept != null && name != null)
                {
                    name.Text = reply;
                    accept.PerformClick();
                    return;
                }
                FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                messages.Add(text != null ? (string)text.GetValue(dialog) : dialog.Text);
                Button button = all.OfType<Button>().FirstOrDefault(b => b.Text.Replace("&", "") == reply);
                if (button != null) button.PerformClick();
                else dialog.DialogResult = DialogResult.OK;
            };
            dialogTimer.Start();
        }

        private static void Collect(Control control, List<Control> all)
        {
            foreach (Control child in control.Controls)
            {
                all.Add(child);
                Collect(child, all);
            }
        }

        /// <summary>Clicks the owner's button whose text starts with text, as a user would.</summary>
        protected void Click(Control owner, string text)
        {
            Call(owner.Controls.OfType<Button>().First(b => b.Text.StartsWith(text, StringComparison.Ordinal)), "OnClick", EventArgs.Empty);
        }

        /// <summary>Types text into a box and leaves it.</summary>
        protected void Type(TextBox box, string text)
        {
            box.Text = text;
            Call(box, "OnLeave", EventArgs.Empty);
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
