/*
 * Writes Modbus settings through the menu jobs and reads them back. Each write is first tried with
 * a value that is refused, and the edit dialog that opens again is answered with valid values. The
 * field device mapping is written from CSV files under the test's data folder, with bad files, a
 * delete, and a device whose data lacks the activation node.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NorroRo.Properties;
using Xunit;

namespace NorroRo.Tests
{
    public class ModbusTests
    {
        [Fact]
        public void ModbusParametersAreSetAndChecked()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // Both bad values, 248 and the three-part address 10.0.7, are reported in one
                // message. The asserts check that the same single text holds both the range
                // template (248 against 247 and 1) and the invalid IP text.
                Gui.Edit(table => { table.Controls[0].Controls[0].Controls[2].Text = "248"; table.Controls[0].Controls[1].Controls[3].Text = "10.0.7"; });
                Gui.AnswerMessage();
                // This answers the edit dialog that opens again after the refusal message. It
                // selects the second radio button and enters 5 and 10.0.0.7.
                Gui.Edit(table =>
                {
                    ((RadioButton)table.Controls[1].Controls[1]).Checked = true;
                    table.Controls[0].Controls[0].Controls[2].Text = "5";
                    table.Controls[0].Controls[1].Controls[3].Text = "10.0.0.7";
                });
                gui.Click("menuItemModbusParameters_Write");
                Assert.Contains(string.Format(Resources.msg_Boundaries_Values_Template, "248", 247, 1), Gui.Messages.Single());
                Assert.Contains(string.Format(Resources.msg_Boundaries_InvalidIP, "10.0.7"), Gui.Messages.Single());

                gui.Click("menuItemModbusParameters_Read");
                Control shown = gui.Shown;
                Assert.Equal("5", shown.Controls[0].Controls[2].Text);
                Assert.Equal("10.0.0.7", shown.Controls[1].Controls[3].Text);
                // The radio button sits in a sibling of the shown group, so it is reached through
                // Parent.
                Assert.True(((RadioButton)shown.Parent.Controls[1].Controls[1]).Checked);
            }
        }

        [Fact]
        public void RtuSettingsAreSetAndChecked()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // 256 is refused with the range formatted as 255 and 0. The next Edit then enters
                // 100 and picks indexes 2 and 1 in two combo boxes, which the read job must show
                // again.
                Gui.Edit(group => group.Controls[0].Controls[7].Text = "256");
                Gui.AnswerMessage();
                Gui.Edit(group => { group.Controls[0].Controls[7].Text = "100"; ((ComboBox)group.Controls[0].Controls[0]).SelectedIndex = 2; ((ComboBox)group.Controls[0].Controls[3]).SelectedIndex = 1; });
                gui.Click("menuItemModbus_RTU_SerialCommunication_Write");
                Assert.Contains(string.Format(Resources.msg_Boundaries_SingleValue, 255, 0), Gui.Messages.Single());

                gui.Click("menuItemModbus_RTU_SerialCommunication_Read");
                Control shown = gui.Shown;
                Assert.Equal("100", shown.Controls[7].Text);
                Assert.Equal(2, ((ComboBox)shown.Controls[0]).SelectedIndex);
                Assert.Equal(1, ((ComboBox)shown.Controls[3]).SelectedIndex);
            }
        }

        [Fact]
        public void FieldDeviceMappingIsWrittenFromCsvReadAndDeleted()
        {
            Device.Start();
            using (Gui gui = new Gui())
            {
                // The file dialog opens before the success message, so ChooseFile is queued ahead
                // of AnswerMessage.
                Gui.ChooseFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "mapping.csv"));
                Gui.AnswerMessage();
                gui.Click("menuItemModbusFieldDeviceMapping_Write");
                Assert.Equal(Resources.msg_WriteSuccess_FieldDeviceMapping, Gui.Messages.Single());
                // The mapping read back has 44 rows. Row 0 and row 22 come from the file's values,
                // and row 1 holds at least one "-" cell.
                string[] rows = gui.Rows;
                Assert.Equal(44, rows.Length);
                Assert.StartsWith("0|200|300|16|", rows[0]);
                Assert.EndsWith("|5", rows[0]);
                Assert.StartsWith("1|210|310|1|", rows[22]);
                Assert.EndsWith("|-2", rows[22]);
                Assert.Contains("-", rows[1].Split('|'));

                // a factor of 0, and a value out of range in line 2
                Gui.Messages.Clear();
                // Each file gets its own ChooseFile and message answer. Messages[0] therefore
                // comes from factor0.csv and Messages[1] from range.csv.
                foreach (string file in new[] { "factor0.csv", "range.csv" })
                {
                    Gui.ChooseFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", file));
                    Gui.AnswerMessage();
                    gui.Click("menuItemModbusFieldDeviceMapping_Write");
                }
                Assert.Contains(Resources.msg_Error_ModbusFactorZero, Gui.Messages[0]);
                Assert.StartsWith(string.Format(Resources.msg_Boundaries_ValuesFile, 2), Gui.Messages[1]);
                Assert.Contains(string.Format(Resources.msg_Boundaries_Values_Template, Resources.modbus_Datatype, 2, 0), Gui.Messages[1]);

                Gui.Messages.Clear();
                Gui.AnswerMessage();
                gui.Click("menuItemModbusFieldDeviceMapping_Delete");
                Assert.Equal(Resources.msg_DeleteFieldDeviceMapping_Success, Gui.Messages.Single());
                // After the delete, every row holds a "-" cell.
                Assert.All(gui.Rows, r => Assert.Contains("-", r.Split('|')));

                // a device that refuses the activation
                Device.Start(data => data.Elements("node").Single(n => (string)n.Attribute("name") == Resources.node_x_modbus_DeviceMapping_Activate).Remove());
                Gui.Messages.Clear();
                Gui.ChooseFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "mapping.csv"));
                Gui.AnswerMessage();
                gui.Click("menuItemModbusFieldDeviceMapping_Write");
                Assert.Equal("0x8181C7C7FE0A", Gui.Messages.Single());
            }
        }
    }
}
