using System.Windows.Forms;
using Aladdin.EAP.Common.UI.Extensions;

namespace Aladdin.EMS.SnsConnector.ServerAgent
{
    /// <summary>
    /// Реализует возможность изменения метаданных профиля SNS по средствам загрузки
    /// из Secret Net Studio
    /// </summary>
    public class SnsServerAgentExtension : IServerAgentExtension
    {
        #region IServerAgentExtension Members

        /// <summary>
        /// Инциализирует расширение агента
        /// </summary>
        public void Initialize(IServerAgentExtensionSite Site)
        {
            // ExtensionSite is set before the tab is shown, because the button handler uses it to
            // import the profile.
            var control = new SnsServerAgentExtensionControl { ExtensionSite = Site };
            // One new tab is added each time Initialize runs.
            var tab = new TabPage("Интеграция с SNS");
            tab.Controls.Add(control);
            Site.MainTab.TabPages.Add(tab);
        }
        #endregion
    }
}
