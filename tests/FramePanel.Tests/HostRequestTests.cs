/*
 * Checks that help and key requests reach the host: both help buttons and F1 over the static grid
 * log the same help topic, and F5 over a tab header arrives as key down and key up.
 */
using System.Drawing;
using System.Windows.Forms;
using Xunit;

namespace FramePanel.Tests
{
    public class HostRequestTests
    {
        [Fact]
        public void HelpButtonsAndF1AskForTheHelpTopicAndTabKeysReachTheHost()
        {
            using (PanelDriver driver = new PanelDriver())
            {
                driver.Click("btnHelpStatic");
                driver.Click("btnHelpDynamic");
                Assert.Equal(2, driver.Log.FindAll(line => line == "Help topic 13746").Count);

                driver.PressKey(driver.StaticGrid, new Point(20, 100), "F1");
                Assert.Equal(3, driver.Log.FindAll(line => line == "Help topic 13746").Count);

                TabControl tabs = driver.Find<TabControl>("tabMain");
                driver.PressKey(tabs, tabs.GetTabRect(0).Location + new Size(10, 5), "F5");
                Assert.Contains("Key down: F5", driver.Log);
                Assert.Contains("Key up: F5", driver.Log);
            }
        }
    }
}
