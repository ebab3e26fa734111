/*
 * Checks, through the TestHost fixture, two server-side hooks: the SNS server action answers its
 * fixed result whatever text it gets, and the agent window built by the host shows exactly one SNS
 * tab with the extension control inside. Each test disposes its host and window, so the tests
 * share no state.
 */
using System.Linq;
using System.Windows.Forms;
using Aladdin.EMS.SnsConnector.ServerAgent;
using Xunit;

namespace Security.Tests
{
    /// <summary>
    /// The server action and the server agent's tab.
    /// </summary>
    public class ActionAndAgentTests
    {
        [Fact]
        public void SnsServerActionAnswersItsResult()
        {
            using (var t = new TestHost())
            {
                // The input text is arbitrary, so any argument must give the same answer.
                Assert.Equal("TestResult", t.Host.Action("any text"));
            }
        }

        [Fact]
        public void ServerAgentGetsOneSnsTabHoldingTheControl()
        {
            using (var t = new TestHost())
            using (Form window = t.Host.CreateAgentWindow())
            {
                TabControl tabs = window.Controls.OfType<TabControl>().Single();

                TabPage tab = Assert.Single(tabs.TabPages.Cast<TabPage>());
                Assert.Equal("Интеграция с SNS", tab.Text);
                var control = Assert.IsType<SnsServerAgentExtensionControl>(tab.Controls.Cast<Control>().Single());
                // A non-null ControlManager shows the control was given a working extension site,
                // not just added to the tab.
                Assert.NotNull(control.ExtensionSite.ControlManager);
            }
        }
    }
}
