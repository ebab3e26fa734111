// Stand-in for the EAP SDK's extensibility types (the real SDK ships with the EAP server and can't
// be had here): extension points, registrars, the extension manager over a Unity container, known
// type resolvers, server actions and the small helpers that the connector calls.
using System;
using System.Collections.Generic;
using Aladdin.EAP.Admin.Interfaces.Commands;
using ITA.Common.Host.Interfaces;
using Unity;
using Unity.Lifetime;

namespace Aladdin.EAP.Common.Extensibility
{
    /// <summary>
    /// Точка расширения, в которой регистратор регистрирует свои расширения
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class ExtensionPointAttribute : Attribute
    {
        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="name">Имя точки расширения (ServerHost, ClientUI, AdminUI, ServerAgent)</param>
        public ExtensionPointAttribute(string name)
        {
            Name = name;
        }

        /// <summary>
        /// Имя точки расширения
        /// </summary>
        public string Name { get; private set; }
    }

    /// <summary>
    /// Регистратор расширений
    /// </summary>
    public interface IExtensionRegistrar
    {
        /// <summary>
        /// Регистрирует расширения
        /// </summary>
        void RegisterExtensions(Aladdin.EAP.Common.Interfaces.IExtensionManager extensionManager);
    }
}

namespace Aladdin.EAP.Common.Interfaces
{
    /// <summary>
    /// Менеджер расширений точки расширения
    /// </summary>
    public interface IExtensionManager
    {
        /// <summary>
        /// Регистрирует экземпляр под именем
        /// </summary>
        void RegisterInstance<T>(string name, T instance, IInstanceLifetimeManager lifetimeManager);

        /// <summary>
        /// Регистрирует тип под именем
        /// </summary>
        void RegisterType<TFrom, TTo>(string name, ITypeLifetimeManager lifetimeManager) where TTo : TFrom;
    }

    /// <summary>
    /// Менеджер расширений над контейнером Unity
    /// </summary>
    public class UnityExtensionManager : IExtensionManager
    {
        /// <summary>
        /// Контейнер с зарегистрированными расширениями
        /// </summary>
        public IUnityContainer Container { get; } = new UnityContainer();

        /// <summary>
        /// Регистрирует экземпляр под именем
        /// </summary>
        public void RegisterInstance<T>(string name, T instance, IInstanceLifetimeManager lifetimeManager)
        {
            Container.RegisterInstance<T>(name, instance, lifetimeManager);
        }

        /// <summary>
        /// Регистрирует тип под именем
        /// </summary>
        public void RegisterType<TFrom, TTo>(string name, ITypeLifetimeManager lifetimeManager) where TTo : TFrom
        {
            Container.RegisterType<TFrom, TTo>(name, lifetimeManager);
        }
    }
}

namespace Aladdin.EAP.Common.WCF
{
    /// <summary>
    /// Поставляет типы, известные сериализатору канала
    /// </summary>
    public interface IKnownTypeResolver
    {
        /// <summary>
        /// Известные типы
        /// </summary>
        IEnumerable<Type> GetTypes();
    }
}

namespace Aladdin.EAP.Interfaces.Extensions
{
    /// <summary>
    /// Обработчик серверного действия
    /// </summary>
    public interface IServerActionHandler
    {
        /// <summary>
        /// Выполняет действие
        /// </summary>
        ServerActionResultBase Execute(ICommandContext context, ServerActionArgsBase commandArgs);

        /// <summary>
        /// Наименование действия
        /// </summary>
        string CommandName { get; }
    }
}

namespace ITA.Common.Host.Interfaces
{
    /// <summary>
    /// Контекст выполнения серверного действия
    /// </summary>
    public interface ICommandContext
    {
    }
}

namespace ITA.Common
{
    /// <summary>
    /// Вспомогательные проверки
    /// </summary>
    public static class Helpers
    {
        /// <summary>
        /// Бросает ArgumentNullException, если значение null
        /// </summary>
        public static void CheckNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}
