/*
 * Starts the program against a test device of a chosen kind, then checks what connecting leaves
 * behind and that device settings survive a write and a second read. Each test builds a UI, which
 * connects on a new port, and disposes it at the end of the using block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using FPUser;
using Tremol;
using Xunit;

namespace FPUser.Tests
{
    public class MainTests
    {
        [Fact]
        public void Connect_shows_the_device_status_and_sets_the_program_fields()
        {
            using (UI ui = new UI("ecr"))
            {
                // The status grid holds the fp_status object filled in on connect, so its serial,
                // fiscal, EIK and version fields show what the "ecr" device reported.
                fp_status s = (fp_status)ui.main.propertyGridStatus.SelectedObject;
                Assert.Equal("ZK100001", s.serial);
                Assert.Equal("50100001", s.fiscal);
                Assert.Equal("201234567", s.eik);
                Assert.Equal("1.00-ecr", s.version);
                Assert.True(Program.bus_ecr);
                Assert.False(Program.old_KL);
                Assert.Equal("ZK100001", Program.device_serial);
            }
        }

        [Fact]
        public void Settings_page_reads_writes_and_reads_back()
        {
            using (UI ui = new UI())
            {
                ui.Page<pg_param>("Настройки на ФУ", (p, f) =>
                {
                    Assert.Equal(1, p.pos_num);
                    Assert.Equal(_bool_bg.ДА, p.logo);
                    Assert.Equal(_bool_bg.не, p.auto_z);
                    p.pos_num = 7;
                    p.logo = _bool_bg.не;
                    p.auto_z = _bool_bg.ДА;
                    f.buttonSet.PerformClick();
                });
                // Opening the page again reads the settings afresh, so these values show that the
                // write reached the device.
                ui.Page<pg_param>("Настройки на ФУ", (p, f) =>
                {
                    Assert.Equal(7, p.pos_num);
                    Assert.Equal(_bool_bg.не, p.logo);
                    Assert.Equal(_bool_bg.ДА, p.auto_z);
                });
            }
        }
    }
}
