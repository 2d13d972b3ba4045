/*
 * Lists the systems stored in ValueDict.ChildSets by their script-file key, and lets the user add,
 * delete or export them. New opens Form2 modally. When it returns OK, the list is rebuilt from
 * ValueDict and the new entry is selected. Delete and Save act on the selected key, and each
 * change is written to Program.Log. FillList must run after every change to ValueDict, because the
 * list box is filled once from the keys and does not follow the dictionary.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace SystemPluginCreator
{
    /// <summary>
    /// The main window: the script files of the systems in ValueDict.ChildSets.
    /// </summary>
    public class Form1 : Form
    {
        public ListBox SystemList;
        public Button NewButton;
        public Button DeleteButton;
        public Button SaveButton;

        public Form1()
        {
            Text = "System Plugin Creator";
            ClientSize = new Size(400, 300);

            SystemList = new ListBox();
            SystemList.SetBounds(10, 10, 250, 280);
            Controls.Add(SystemList);

            NewButton = AddButton("New system...", 10, new EventHandler(NewButton_Click));
            DeleteButton = AddButton("Delete", 48, new EventHandler(DeleteButton_Click));
            SaveButton = AddButton("Save plugin...", 86, new EventHandler(SaveButton_Click));
        }

        /// <summary>
        /// Stacks the buttons in one column to the right of the list. Only top differs between
        /// them, so the callers step it by 38 pixels.
        /// </summary>
        private Button AddButton(string text, int top, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.SetBounds(270, top, 120, 28);
            button.Click += click;
            Controls.Add(button);
            return button;
        }

        public void FillList()
        {
            // Clearing first keeps a deleted or replaced key from staying listed; an empty
            // ValueDict leaves the list empty.
            SystemList.Items.Clear();
            foreach (string systemFile in ValueDict.ChildSets.Keys)
            {
                SystemList.Items.Add(systemFile);
            }
        }

        private void NewButton_Click(object sender, EventArgs e)
        {
            Form2 dialog = new Form2();
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                FillList();
                // Form2 uses its ScriptFile text both as the key and as the SetInfo argument that
                // SystemScript reflects, so this selects the new row.
                SystemList.SelectedItem = ValueDict.lastCreatedSet.SystemScript;
                Program.Log.LogString("Created system " + ValueDict.lastCreatedSet.Name + " (" + ValueDict.lastCreatedSet.SystemScript + ")");
            }
            // The dialog is disposed on either result, because ShowDialog does not dispose a modal
            // form when it closes.
            dialog.Dispose();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            if (SystemList.SelectedItem == null)
            {
                return;
            }
            string systemFile = (string)SystemList.SelectedItem;
            // The set is read before deleting, so its Name is still at hand for the log line.
            SetInfo set = ValueDict.ChildSets[systemFile];
            ValueDict.DeleteChildSet(systemFile);
            FillList();
            Program.Log.LogString("Deleted system " + set.Name + " (" + systemFile + ")");
        }

        private void SaveButton_Click(object sender, EventArgs e)
        {
            if (SystemList.SelectedItem == null)
            {
                return;
            }
            SetInfo set = ValueDict.ChildSets[(string)SystemList.SelectedItem];
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Filter = "Python plugin (*.py)|*.py";
            // The suggested file name comes from the system's Name, not from its script-file key.
            dialog.FileName = set.Name + ".py";
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                SavePlugin(set, dialog.FileName);
            }
            dialog.Dispose();
        }

        /// <summary>
        /// Writes the set's Lines to the file at path. A failure is logged and shown, not thrown.
        /// </summary>
        public void SavePlugin(SetInfo set, string path)
        {
            try
            {
                // WriteAllLines creates or overwrites the file, writing one entry of Lines per
                // line.
                File.WriteAllLines(path, set.Lines);
                Program.Log.LogString("Saved system " + set.Name + " (" + set.SystemScript + ") to " + path);
            }
            catch (Exception exception)
            {
                // The path goes in as extra text so the log shows which file failed. The message
                // box then tells the user, and the app keeps running.
                Program.Log.LogException(exception, path);
                MessageBox.Show(this, exception.Message, "Save plugin");
            }
        }
    }
}
