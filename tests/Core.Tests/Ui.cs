using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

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

    public static void Select(ComboBox box, string text)
    {
        for (int i = 0; i < box.Items.Count; i++)
            if (box.GetItemText(box.Items[i]) == text) { box.SelectedIndex = i; return; }
        throw new ArgumentException(text + " is not offered");
    }
}
