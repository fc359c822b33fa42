using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>What the user does: waits for a window, sets and reads its controls, clicks its buttons.</summary>
    class User
    {
        /// <summary>Runs the start's command in this process (its windows on their own thread) while `user` works them.</summary>
        public static string Run(Action<User> user, params string[] args)
        {
            string output = null;
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try
                {
                    output = StartRunner.Run(args);
                }
                catch (Exception e)
                {
                    failure = e;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            try
            {
                user(new User());
            }
            finally
            {
                // a step that failed leaves windows open: close them
                for (int i = 0; i < 40 && !thread.Join(i == 0 ? 60000 : 500); i++)
                    foreach (Form form in Forms())
                        form.BeginInvoke(new Action(form.Close));
            }
            if (failure != null)
                throw new Exception("the command failed", failure);
            return output;
        }

        public static Form[] Forms()
        {
            try
            {
                return Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                return new Form[0];
            }
        }

        /// <summary>The visible window of that class (the newest, e.g. a dialog over its opener).</summary>
        public Form WaitFor(string type)
        {
            for (int i = 0; i < 300; i++)
            {
                Form form = Forms().LastOrDefault(f => f.GetType().Name == type && f.Visible && f.IsHandleCreated);
                if (form != null)
                {
                    Thread.Sleep(200);
                    return form;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("no " + type + " window; open: " + string.Join(", ", Forms().Select(f => f.GetType().Name + " " + f.Text)));
        }

        public void WaitGone(Form form)
        {
            for (int i = 0; i < 100 && Forms().Contains(form) && form.Visible; i++)
                Thread.Sleep(100);
            if (Forms().Contains(form) && form.Visible)
                throw new TimeoutException(form.GetType().Name + " is still open");
        }

        /// <summary>Runs `action` on the window's thread and waits for it.</summary>
        public T Do<T>(Form form, Func<T> action)
        {
            return (T)form.Invoke(action);
        }

        /// <summary>The control with that name (or, for a button, that text without its '&amp;').</summary>
        public Control Find(Control parent, string name)
        {
            foreach (Control child in parent.Controls)
            {
                if (child.Name == name || (child is ButtonBase && child.Text.Replace("&", "") == name))
                    return child;
                Control found = Find(child, name);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>The control once the window shows it (a wizard shows its next pane a moment after Next).</summary>
        public Control Wait(Form form, string name)
        {
            for (int i = 0; i < 100; i++)
            {
                Control control = Do(form, () => Find(form, name));
                if (control != null)
                    return control;
                Thread.Sleep(100);
            }
            throw new Exception("no " + name + " on " + form.GetType().Name + ": " + Do(form, () => string.Join(" | ", form.Controls.Cast<Control>().Select(c => c.Text))));
        }

        /// <summary>A message box's text (Mono draws it; it is no control).</summary>
        public string Message(Form box)
        {
            return Do(box, () => (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
        }

        /// <summary>The control's text once it has one (a window fills some a moment after it shows).</summary>
        public string Text(Form form, string name)
        {
            Control control = Wait(form, name);
            string text = Do(form, () => control.Text);
            for (int i = 0; i < 50 && text == ""; i++)
            {
                Thread.Sleep(100);
                text = Do(form, () => control.Text);
            }
            return text;
        }

        public void Close(Form form)
        {
            form.BeginInvoke(new Action(form.Close));
        }

        /// <summary>What the user's browser does with the address the browser window shows: loads the page.</summary>
        public string Visit(string url)
        {
            using (var client = new WebClient())
                return client.DownloadString(url);
        }

        /// <summary>Clicks the button; what it opens runs on after this returns.</summary>
        public void Click(Form form, string button)
        {
            Control control = Wait(form, button);
            Do(form, () =>
            {
                // a button on another tab: the user opens that tab first
                for (Control parent = control; parent != null; parent = parent.Parent)
                    if (parent is TabPage)
                        ((TabControl)parent.Parent).SelectedTab = (TabPage)parent;
                return 0;
            });
            if (control is LinkLabel)
                form.BeginInvoke(new Action(() => typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(control, new object[] { new LinkLabelLinkClickedEventArgs(((LinkLabel)control).Links[0]) })));
            else
                form.BeginInvoke(new Action(() => ((IButtonControl)control).PerformClick()));
            Thread.Sleep(300);
        }

        /// <summary>Types into a text box, picks a list or tree entry by its text, or checks a box or option.</summary>
        public void Set(Form form, string name, string value)
        {
            Control control = Wait(form, name);
            Do(form, () =>
            {
                if (control is ComboBox)
                {
                    var comboBox = (ComboBox)control;
                    // the user opens the list (some lists are filled only then)
                    typeof(ComboBox).GetMethod("OnDropDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(comboBox, new object[] { EventArgs.Empty });
                    int index = comboBox.FindStringExact(value);
                    Assert.True(index >= 0, value + " not in " + name + ": " + string.Join(" | ", comboBox.Items.Cast<object>()));
                    comboBox.SelectedIndex = index;
                }
                else if (control is ListBox)
                    ((ListBox)control).SelectedIndex = ((ListBox)control).FindStringExact(value);
                else if (control is TreeView)
                    ((TreeView)control).SelectedNode = ((TreeView)control).Nodes.Cast<TreeNode>().Single(n => n.Text == value);
                else if (control is CheckBox)
                    ((CheckBox)control).Checked = value == "true";
                else if (control is RadioButton)
                    ((RadioButton)control).Checked = value == "true";
                else
                    control.Text = value;
                return 0;
            });
        }
    }

    /// <summary>The README's example profiles and SQLite orders (tests/data/dbapi), copied for a test, its /tmp/dbapi paths pointed at the copy.</summary>
    static class DbApiExample
    {
        public static void CopyTo(string dir)
        {
            string data = null;
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null && data == null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, "tests", "data", "dbapi")))
                    data = Path.Combine(d.FullName, "tests", "data", "dbapi");
            Assert.NotNull(data);
            foreach (string file in Directory.GetFiles(data, "*", SearchOption.AllDirectories))
            {
                string copy = Path.Combine(dir, file.Substring(data.Length + 1));
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                if (file.EndsWith(".xml"))
                    File.WriteAllText(copy, File.ReadAllText(file).Replace("/tmp/dbapi/", dir + "/"));
                else
                    File.Copy(file, copy);
            }
        }
    }
}
