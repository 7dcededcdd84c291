/*
 * Drives DlgOptions through queued handlers. Each handler edits fields it reaches by reflection,
 * then posts a button click. Settings is reloaded by clearing its static instance, so the asserts
 * see what Save stored. A second test starts the program's own entry point on a separate thread,
 * closes it through the exit menu item, and checks that the window size is saved.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using NorroRo.GUI;
using NorroRo.Properties;
using NorroRo.Utilities;
using Xunit;

namespace NorroRo.Tests
{
    public class OptionsTests
    {
        /// <summary>
        /// Reads a private field of the form by name; a wrong name fails on the null FieldInfo.
        /// </summary>
        private static T Get<T>(Form f, string name)
        {
            return (T)f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        /// <summary>answers the next options dialog: edit it, then press the button later, as a user does</summary>
        private static void Options(Func<Form, bool> edit, string button)
        {
            // Returning false leaves the handler queued, so the timer offers it the next dialog
            // again. The same happens while edit declines, for example while the device list is
            // still filling.
            Gui.Answer(f =>
            {
                if (!(f is DlgOptions) || !edit(f))
                    return false;
                // The click is posted rather than done here, so the handler returns and leaves the
                // queue first. The next handler then answers any dialog the click opens.
                f.BeginInvoke((Action)(() => Get<Button>(f, button).PerformClick()));
                return true;
            });
        }

        /// <summary>
        /// Clears the static instance, so the next Settings.Instance is built anew and does not
        /// return the values held in memory.
        /// </summary>
        private static void ReloadSettings()
        {
            typeof(Settings).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        [Fact]
        public void OptionsCheckListDevicesAndSaveThePickedTarget()
        {
            Device.Start("0x0A0102030411", "0x0A0102030412");
            string[] listed = null;
            using (Gui gui = new Gui())
            {
                // Save with "abc" and "-5" is refused with one message, and the options dialog
                // stays open. The next handler then enters valid values and starts the device
                // listing.
                Options(f => { Get<TextBox>(f, "textBoxTimeout").Text = "abc"; Get<TextBox>(f, "textBoxCommunicationDelay").Text = "-5"; return true; }, "buttonSave");
                Gui.AnswerMessage();
                Options(f => { Get<TextBox>(f, "textBoxTimeout").Text = "4000"; Get<TextBox>(f, "textBoxCommunicationDelay").Text = "10"; Get<ComboBox>(f, "comboBoxDeviceSearchTimeout").Text = "1000"; return true; }, "buttonListDevices");
                // Waits until both devices are listed, records each item without its first column,
                // selects the device at Device.Addresses[0], then saves.
                Options(f =>
                {
                    ListView devices = Get<ListView>(f, "listViewDevices");
                    if (devices.Items.Count < 2)
                        return false;
                    listed = devices.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Skip(1).Select(x => x.Text))).ToArray();
                    devices.Items.Cast<ListViewItem>().Single(i => i.SubItems[3].Text == Device.Addresses[0]).Selected = true;
                    return true;
                }, "buttonSave");
                // The click blocks until the options dialog closes, so every queued handler has
                // run by the time the asserts start.
                gui.Click("menuItemTools_Options");
                Assert.Equal(new[] { "0x0A0102030411|" + Resources.ModuleType_GridModule + "|" + Device.Addresses[0], "0x0A0102030412|" + Resources.ModuleType_GridModule + "|" + Device.Addresses[1] },
                    listed.OrderBy(l => l));
                Assert.Equal(Resources.settings_Invalid + Environment.NewLine + Resources.settings_Invalid_ConnectionTimeout + Environment.NewLine + Resources.settings_Invalid_CommunicationDelay, Gui.Messages.Single());

                ReloadSettings();
                Assert.Equal(4000u, Settings.Instance.ConnectionTimeout);
                Assert.Equal(Device.Addresses[0], Settings.Instance.IP_Destination);
                Assert.Equal("0x0A0102030411", Settings.Instance.ServerID_Access);

                // after Speichern the main window is enabled again and a job reads the picked device
                Assert.True(Gui.OnUi(() => gui.Main.Enabled));
                gui.DoubleClickNode("node_r_DeviceId");
                Assert.Contains(gui.Rows, r => r.Contains("0x0A0102030411"));

                // Abbrechen stores nothing
                Options(f => { Get<TextBox>(f, "textBoxTimeout").Text = "5000"; return true; }, "buttonCancel");
                gui.Click("menuItemTools_Options");
                ReloadSettings();
                Assert.Equal(4000u, Settings.Instance.ConnectionTimeout);
                Assert.Single(Gui.Messages);
            }
        }

        [Fact]
        public void ExitSavesTheLayoutAndTheNextStartRestoresIt()
        {
            // These sizes are set before the program starts, so that its main window is expected
            // to open with them.
            Settings.Instance.WindowWidth = 1000;
            Settings.Instance.WindowHeight = 700;
            Settings.Instance.TreeViewWidth = 250;
            // The entry point runs its own message loop, so it gets a separate STA thread instead
            // of the shared UI thread in Gui.
            Thread program = new Thread(() => typeof(DlgMain).Assembly.EntryPoint.Invoke(null, null));
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            DlgMain main = null;
            // Polls for up to about ten seconds (100 tries, 100 ms apart) until a visible DlgMain
            // appears.
            for (int i = 0; i < 100 && main == null; i++)
            {
                Thread.Sleep(100);
                main = Application.OpenForms.OfType<DlgMain>().FirstOrDefault(f => f.Visible);
            }
            Assert.NotNull(main);
            // Checks and changes the window on its own thread, then clicks the exit menu item so
            // the program saves its layout and ends.
            main.Invoke((Action)(() =>
            {
                Assert.Equal(new Size(1000, 700), main.Size);
                Assert.Equal(250, ((SplitContainer)typeof(DlgMain).GetField("splitContainerConfiguration", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).SplitterDistance);
                main.Size = new Size(1100, 750);
                ((ToolStripMenuItem)typeof(DlgMain).GetField("beendenToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main)).PerformClick();
            }));
            // The thread must end within ten seconds before the saved settings are reloaded and
            // checked.
            Assert.True(program.Join(10000));
            ReloadSettings();
            Assert.Equal(1100, Settings.Instance.WindowWidth);
            Assert.Equal(750, Settings.Instance.WindowHeight);
        }
    }
}
