using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// Mono's Windows Forms keeps one UI at a time: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the program's forms and GL views on an STA thread (under Xvfb).
static class Ui
{
    public static T OnSta<T>(Func<T> f)
    {
        T result = default(T);
        Exception error = null;
        var t = new Thread(() => { try { result = f(); } catch (Exception e) { error = e; } });
        t.SetApartmentState(ApartmentState.STA);
        t.Start();
        t.Join();
        if (error != null) throw new Exception(error.ToString());
        return result;
    }

    public static void Settle(int ms = 300)
    {
        var clock = Stopwatch.StartNew();
        while (clock.ElapsedMilliseconds < ms) Application.DoEvents();
    }

    // A click on the button, as Windows raises it.
    public static void Click(object owner, string button)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Control>(owner, button), new object[] { EventArgs.Empty });
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>The main window with the model opened in it, as File > New leaves it.</summary>
    public static EVRALIX.EE.frmMain MainWindow(EVRALIX.EFDC.Model model)
    {
        var main = new EVRALIX.EE.frmMain();
        main.Manager.Add(model);
        main.ShowActiveModel(true);
        return main;
    }

    /// <summary>
    /// The main window's Model > Model Control, then Enter on the item's node of its tree, as a user
    /// opens its dialog or menu; before is called on Model Control with the node selected.
    /// </summary>
    public static void EnterOn(EVRALIX.EE.frmMain main, EVRALIX.EE.MainMenuItems item, Action<EVRALIX.EE.frmModelControl> before = null)
    {
        Field<ToolStripMenuItem>(main, "btn_Model_Initial").PerformClick();
        var control = main.MdiChildren.OfType<EVRALIX.EE.frmModelControl>().Single();
        TreeView tree = Field<TreeView>(control, "treeMenu");
        Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
        all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
        tree.SelectedNode = all(tree.Nodes).Single(n => Convert.ToInt32(n.Tag) == (int)item);
        if (before != null) before(control);
        typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { new KeyEventArgs(Keys.Return) });
    }
}

// Answers each modal dialog a job opens, once (on the same STA thread; nested dialogs too).
sealed class DialogAnswer : IDisposable
{
    readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
    readonly System.Collections.Generic.HashSet<Form> answered = new System.Collections.Generic.HashSet<Form>();

    public DialogAnswer(Action<Form> answer)
    {
        timer.Tick += (s, e) =>
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                if (f.Modal && f.Visible && answered.Add(f)) f.BeginInvoke((Action)(() => answer(f)));
        };
        timer.Start();
    }

    public void Dispose() { timer.Dispose(); }
}
