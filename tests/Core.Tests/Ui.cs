using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

// Mono's Windows Forms keeps one UI at a time: the test classes run one after another.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Runs the program's forms on an STA thread (under Xvfb) and reaches their designer fields.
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

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
    }

    // A click on the button, as Windows raises it (whatever has the focus).
    public static void Click(object owner, string button)
    {
        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Field<Button>(owner, button), new object[] { EventArgs.Empty });
    }

    public static void Select(ComboBox box, string text)
    {
        for (int i = 0; i < box.Items.Count; i++)
            if (box.GetItemText(box.Items[i]) == text) { box.SelectedIndex = i; return; }
        throw new ArgumentException(text + " is not offered");
    }
}

// Closes the modal message boxes a job shows (on the same STA thread), keeping their texts.
sealed class DialogCloser : IDisposable
{
    readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
    public readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();

    public DialogCloser(Action<Form> answer = null)
    {
        timer.Tick += (s, e) =>
        {
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
            {
                if (!f.Modal) continue;
                Texts.Add(f.Text);
                if (answer != null) answer(f); else f.Close();
            }
        };
        timer.Start();
    }

    public void Dispose() { timer.Dispose(); }
}
