// Stand-in for the EAP SDK's WCF client base and the server agent's extension contract (the real SDK
// ships with the EAP server and can't be had here). Mono has no named-pipe transport, so an address
// net.pipe://HOST/PATH is reached as net.tcp://HOST:PORT/PATH (security None), PORT from the
// environment variable EAP_NETTCP_PORT, default 8808.
using System;
using System.ServiceModel;
using System.Windows.Forms;
using Aladdin.EAP.Interfaces;

namespace ITA.Common.Host
{
    /// <summary>
    /// Клиент сервиса WCF с контрактом T
    /// </summary>
    public abstract class RemoteClientBase<T> where T : class
    {
        private ChannelFactory<T> m_Factory;
        private T m_Proxy;

        /// <summary>
        /// Адрес net.tcp, по которому достижим адрес net.pipe на этой машине
        /// </summary>
        public static Uri TcpAddress(string url)
        {
            var pipe = new Uri(url);
            string port = Environment.GetEnvironmentVariable("EAP_NETTCP_PORT");
            return new UriBuilder("net.tcp", pipe.Host, string.IsNullOrEmpty(port) ? 8808 : int.Parse(port), pipe.AbsolutePath).Uri;
        }

        /// <summary>
        /// Привязывает клиента к адресу сервиса
        /// </summary>
        /// <param name="url">Адрес сервиса</param>
        /// <param name="local">Сервис работает на этой машине (здесь всегда так)</param>
        protected void InitByUrl(string url, bool local)
        {
            m_Factory = new ChannelFactory<T>(new NetTcpBinding(SecurityMode.None), new EndpointAddress(TcpAddress(url)));
        }

        /// <summary>
        /// Вызывает сервис; канал в состоянии Faulted заменяется новым
        /// </summary>
        protected TResult DoWithValidation<TResult>(Func<T, TResult> call)
        {
            var channel = m_Proxy as ICommunicationObject;
            if (channel == null || channel.State == CommunicationState.Faulted)
            {
                if (channel != null)
                    channel.Abort();
                m_Proxy = m_Factory.CreateChannel();
            }
            return call(m_Proxy);
        }

        /// <summary>
        /// Вызывает сервис без результата
        /// </summary>
        protected void DoWithValidation(Action<T> call)
        {
            DoWithValidation(proxy => { call(proxy); return true; });
        }
    }
}

namespace Aladdin.EAP.Common.UI.Extensions
{
    /// <summary>
    /// Контекст расширения агента сервера
    /// </summary>
    public interface IServerAgentExtensionSite
    {
        /// <summary>
        /// Главный набор вкладок окна агента
        /// </summary>
        TabControl MainTab { get; }

        /// <summary>
        /// Сервис управления EAP
        /// </summary>
        IControlManager ControlManager { get; }
    }

    /// <summary>
    /// Расширение агента сервера
    /// </summary>
    public interface IServerAgentExtension
    {
        /// <summary>
        /// Инициализирует расширение
        /// </summary>
        void Initialize(IServerAgentExtensionSite Site);
    }
}
