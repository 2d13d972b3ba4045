using System;
using System.Drawing;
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

        public Form1()
        {
            Text = "System Plugin Creator";
            ClientSize = new Size(400, 300);

            SystemList = new ListBox();
            SystemList.SetBounds(10, 10, 250, 280);
            Controls.Add(SystemList);

            NewButton = new Button();
            NewButton.Text = "New system...";
            NewButton.SetBounds(270, 10, 120, 28);
            NewButton.Click += new EventHandler(NewButton_Click);
            Controls.Add(NewButton);
        }

        public void FillList()
        {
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
                SystemList.SelectedItem = ValueDict.lastCreatedSet.SystemScript;
            }
            dialog.Dispose();
        }
    }
}
