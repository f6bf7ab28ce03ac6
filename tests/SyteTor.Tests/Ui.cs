using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SyteTor.Tests
{
    /// <summary>
    /// Drives a Setup Properties dialog the way a user does: selects tree nodes, types into the
    /// pages' controls and presses the dialog's buttons. Works on both dialogs, whose pages share
    /// control names.
    /// </summary>
    static class Ui
    {
        public static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Shows the dialog and opens every page once, keyed by its node's text.
        /// </summary>
        public static Dictionary<string, Control> OpenAllPages(Form dialog)
        {
            dialog.Show();
            Application.DoEvents();
            Panel rhs = dialog.Controls.OfType<Panel>().Single();
            Dictionary<string, Control> pages = new Dictionary<string, Control>();
            foreach (TreeNode node in Nodes(dialog))
            {
                Select(dialog, node.Text);
                pages[node.Text] = rhs.Controls.Cast<Control>().Single(c => c.Visible);
            }
            Assert.Equal(12, rhs.Controls.Count);
            return pages;
        }

        /// <summary>
        /// Selects a tree node, which shows its page.
        /// </summary>
        public static void Select(Form dialog, string node)
        {
            dialog.Controls.OfType<TreeView>().Single().SelectedNode = Nodes(dialog).Single(n => n.Text == node);
            Application.DoEvents();
        }

        static IEnumerable<TreeNode> Nodes(Form dialog)
        {
            return dialog.Controls.OfType<TreeView>().Single().Nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(n.Nodes.Cast<TreeNode>()));
        }

        public static void Press(Control root, string button)
        {
            Find<Button>(root, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Runs open, which shows a modal dialog, and lets act answer that dialog.
        /// </summary>
        public static void Answer<TDialog>(Action open, Action<TDialog> act) where TDialog : Form
        {
            Exception failure = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                TDialog dialog = Application.OpenForms.OfType<TDialog>().FirstOrDefault();
                if (dialog != null && dialog.Visible)
                {
                    timer.Stop();
                    try
                    {
                        act(dialog);
                    }
                    catch (Exception e)
                    {
                        failure = e;
                        dialog.Close();
                    }
                }
            };
            timer.Start();
            open();
            timer.Dispose();
            if (failure != null)
            {
                throw new Exception("Answering " + typeof(TDialog).Name + " failed", failure);
            }
        }

        public static string TempFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "SyteTorTests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
