using System;
using System.Windows.Forms;
using Aladdin.EAP.Common.UI.Extensions;
using Aladdin.EMS.SDK.Common;

namespace Aladdin.EMS.SnsConnector.ServerAgent
{
    /// <summary>
    /// Представляет элемент управления для расширения агента регистрации SNS профиля
    /// </summary>
    public partial class SnsServerAgentExtensionControl : UserControl
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        public SnsServerAgentExtensionControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Интерфейс контекста расширения агента сервера
        /// </summary>
        public IServerAgentExtensionSite ExtensionSite { get; set; }

        /// <summary>
        /// Обработчик события нажатия на кнопку регистрации SNS профиля
        /// </summary>
        private void btnRegProfile_Click(object sender, EventArgs e)
        {
            // This loads the manifest resource
            // "Aladdin.EMS.SnsConnector.Metadata.SNS_CONNECTOR.xml" from this assembly. A missing
            // resource throws before any import.
            string data = Helper.GetResource(this.GetType().Assembly,
                                             "SNS_CONNECTOR.xml",
                                             "Aladdin.EMS.SnsConnector.Metadata");

            ExtensionSite.ControlManager.ImportProfileMetadata(data);
            // The message appears only if the import returned without throwing.
            MessageBox.Show("Профиль SNS успешно зарегистрирован", 
                            "Интеграция с SNS", 
                            MessageBoxButtons.OK, 
                            MessageBoxIcon.Information);
        }
    }
}
