/*
 * Opens the main window without starting a device. It checks the German captions of the tree roots
 * and the menus, then checks that Help shows a message and that About opens DlgAbout.
 */
using System.Linq;
using System.Windows.Forms;
using NorroRo.GUI;
using Xunit;

namespace NorroRo.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void MainWindowOpensWithTreeAndMenus()
        {
            using (Gui gui = new Gui())
            {
                Assert.Equal(new[] { "Lesen", "Schreiben", "Ausführen" },
                    Gui.OnUi(() => gui.Field<TreeView>("treeViewConfiguration").Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray()));
                Assert.Equal(new[] { "Datei", "Kommunikation", "Modbus", "Extras" },
                    Gui.OnUi(() => gui.Field<MenuStrip>("menuStripMain").Items.Cast<ToolStripItem>().Select(i => i.Text).ToArray()));
                Assert.Equal("NorroRo", Gui.OnUi(() => gui.Main.Text));
            }
        }

        [Fact]
        public void HelpAndAboutOpen()
        {
            using (Gui gui = new Gui())
            {
                Gui.AnswerMessage();
                gui.Click("menuItemTools_Help");
                Assert.Contains("Extras > Optionen", Gui.Messages.Single());

                string about = null;
                // The handler closes any dialog it sees, but it returns true, and so leaves the
                // queue, only for a DlgAbout; any other dialog in between is closed and the
                // handler waits for the next one.
                Gui.Answer(f => { about = f.Text; f.DialogResult = DialogResult.OK; return f is DlgAbout; });
                gui.Click("menuItemTools_About");
                Assert.Equal("About NorroRo", about);
            }
        }
    }
}
