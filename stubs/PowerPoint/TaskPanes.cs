// Stands in for the add-in runtime's task panes: each pane is shown as an ordinary top-level Form
// holding the pane's control.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Microsoft.Office.Tools
{
    public class CustomTaskPaneCollection : IEnumerable<CustomTaskPane>
    {
        private readonly List<CustomTaskPane> items = new List<CustomTaskPane>();

        public CustomTaskPaneCollection()
        {
        }

        public int Count
        {
            get { return items.Count; }
        }

        public CustomTaskPane Add(UserControl control, string title)
        {
            if (control == null)
            {
                throw new ArgumentNullException("control");
            }
            CustomTaskPane pane = new CustomTaskPane(control, title);
            items.Add(pane);
            return pane;
        }

        // Closes and disposes the pane's window; the control itself is left undisposed.
        public bool Remove(CustomTaskPane taskPane)
        {
            if (taskPane == null || !items.Remove(taskPane))
            {
                return false;
            }
            taskPane.CloseWindow();
            return true;
        }

        public IEnumerator<CustomTaskPane> GetEnumerator()
        {
            return new List<CustomTaskPane>(items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class CustomTaskPane
    {
        private Form form;

        internal CustomTaskPane(UserControl control, string title)
        {
            Control = control;
            Title = title;
        }

        public UserControl Control { get; private set; }

        public string Title { get; private set; }

        // The Form showing the pane, or null before it is first shown.
        public object Window
        {
            get { return form; }
        }

        public bool Visible
        {
            get { return form != null && !form.IsDisposed && form.Visible; }
            set
            {
                if (value)
                {
                    if (form == null || form.IsDisposed)
                    {
                        CreateForm();
                    }
                    form.Show();
                }
                else if (form != null && !form.IsDisposed)
                {
                    form.Hide();
                }
            }
        }

        internal void CloseWindow()
        {
            if (form == null || form.IsDisposed)
            {
                return;
            }
            // Take the control out first so disposing the form does not dispose it too.
            form.Controls.Remove(Control);
            form.Close();
            form.Dispose();
        }

        private void CreateForm()
        {
            form = new Form();
            form.Text = Title;
            form.ClientSize = Control.Size;
            Control.Dock = DockStyle.Fill;
            form.Controls.Add(Control);
        }
    }
}
