// Stand-in for the EAP SDK's WCF client base and the server agent's extension contract (the real SDK
// ships with the EAP server and can't be had here). Mono has no named-pipe transport, so an address
// net.pipe://HOST/PATH is reached as net.tcp://HOST:PORT/PATH (security None), PORT from the
// environment variable EAP_NETTCP_PORT, default 8808. The clients of one address share one channel:
// Mono's net.tcp listener now and then leaves a further session to the same service unanswered.
using System;
using System.Collections.Generic;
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
        private static readonly Dictionary<Uri, T> s_Proxies = new Dictionary<Uri, T>();
        private ChannelFactory<T> m_Factory;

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
        /// Вызывает сервис через общий для адреса канал; канал в состоянии Faulted или Closed заменяется новым
        /// </summary>
        protected TResult DoWithValidation<TResult>(Func<T, TResult> call)
        {
            T proxy;
            lock (s_Proxies)
            {
                Uri address = m_Factory.Endpoint.Address.Uri;
                s_Proxies.TryGetValue(address, out proxy);
                var channel = proxy as ICommunicationObject;
                if (channel == null || channel.State == CommunicationState.Faulted || channel.State == CommunicationState.Closed)
                {
                    if (channel != null)
                        channel.Abort();
                    s_Proxies[address] = proxy = m_Factory.CreateChannel();
                }
            }
            return call(proxy);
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
