using System;
using System.Reflection;
using System.Windows.Forms;

namespace EVRALIX.EE
{
    /// <summary>
    /// What the water-quality dialogs' missing designer pieces share: every control field of a form
    /// gets its instance, and a page's controls are laid out in a plain flow.
    /// </summary>
    internal static class FormLayout
    {
        /// <summary>Creates each control, grid column and tool strip item field still null, named as its field.</summary>
        public static void CreateControls(Form form)
        {
            for (Type type = form.GetType(); type != typeof(Form); type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                {
                    Type t = field.FieldType;
                    if ((typeof(Control).IsAssignableFrom(t) || typeof(DataGridViewColumn).IsAssignableFrom(t) || typeof(ToolStripItem).IsAssignableFrom(t))
                        && !t.IsAbstract && !typeof(Form).IsAssignableFrom(t) && field.GetValue(form) == null && t.GetConstructor(Type.EmptyTypes) != null)
                    {
                        object item = Activator.CreateInstance(t);
                        if (item is Control control) control.Name = field.Name;
                        field.SetValue(form, item);
                    }
                }
            }
        }

        /// <summary>Adds the controls to the parent in a scrolling flow that fills it.</summary>
        public static FlowLayoutPanel Flow(Control parent, params Control[] controls)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true };
            foreach (Control control in controls)
            {
                if (control is Label || control is CheckBox || control is RadioButton) control.AutoSize = true;
                panel.Controls.Add(control);
            }
            parent.Controls.Add(panel);
            return panel;
        }
    }
}
