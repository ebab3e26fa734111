using System;
using System.Collections.Generic;
using Aladdin.EAP.Admin.Interfaces.Accounts;
using Aladdin.EAP.Admin.Interfaces.Commands;
using Aladdin.EAP.Admin.Interfaces.DataObject;
using Aladdin.EAP.Admin.Interfaces.Entities;
using Aladdin.EAP.Admin.Interfaces.Entities.Journaling.Notifications;
using Aladdin.EAP.Admin.Interfaces.Licensing;
using Aladdin.EAP.Admin.Interfaces.Maintenance;
using Aladdin.EAP.Admin.Interfaces.Crypto;
using Aladdin.EAP.Common;
using Aladdin.EAP.Common.AccountSystem;
using Aladdin.EAP.Common.WCF;
using Aladdin.EAP.Interfaces;
using Aladdin.EAP.Common.Interfaces;

using ITA.Common.Host;

namespace Aladdin.EMS.SnsConnector.CustomAction
{
	/// <summary>
	/// Класс-обертка для работы с контроллером сервиса
	/// </summary>
	public class ControlClient : RemoteClientBase<IControlManager>,IControlManager, ICryptoTransport
	{
		/// <summary>
		/// Определяет URL по умолчанию для подключения,
		/// когда UI работает вместе с сервисом
		/// </summary>
		private const string cz_DefaultServiceUrl = "net.pipe://localhost/EAPEngine/Default";

		/// <summary>
		/// Конструктор
		/// </summary>
		public ControlClient()
		{
			// Every instance is bound to the local named-pipe endpoint at construction. A net.pipe
			// address only reaches processes on the same machine, so this client cannot manage a
			// remote server.
			InitByUrl(cz_DefaultServiceUrl, true);
		}


		#region Реализация IControlManager

		/// <summary>
		/// Действие сервиса при переключении с питания от сети на питания с батареи
		/// </summary>
		public EOnPowerEventBehaviour OnBatteryAction
		{
			// Each get or set of these properties is a separate round trip through the proxy.
			// Nothing is cached on the client, so reading the same property twice may return
			// different values if the service changed in between.
			get { return DoWithValidation(proxy => proxy.OnBatteryAction); }
			// The setter has no local validation. The value is sent as is, and any rejection
			// arrives as an exception from DoWithValidation.
			set { DoWithValidation(proxy => proxy.OnBatteryAction = value); }
		}

		/// <summary>
		/// Действие сервиса при получении сигнала о низком заряде батареи
		/// </summary>
		public EOnPowerEventBehaviour OnLowBatteryAction
		{
			get { return DoWithValidation(proxy => proxy.OnLowBatteryAction); }
			set { DoWithValidation(proxy => proxy.OnLowBatteryAction = value); }
		}

		/// <summary>
		/// Действие сервиса при получении сигнала о возможности перехода системы в режим сна
		/// </summary>
		public EOnPowerEventBehaviour OnSuspendAction
		{
			get { return DoWithValidation(proxy => proxy.OnSuspendAction); }
			set { DoWithValidation(proxy => proxy.OnSuspendAction = value); }
		}

		/// <summary>
		/// Признак того, что линии с батареи и дополнительные модули коммуникации могут быть переведены в спящий режим (ON - Спящий режим разрешен, OFF - Спящий режим запрещен)
		/// </summary>
		public Boolean EnableSuspend
		{
			get { return DoWithValidation(proxy => proxy.EnableSuspend); }
			set { DoWithValidation(proxy => proxy.EnableSuspend = value); }
		}

		///<summary>
		///Выполняет скрипты для SQL сервера.
		///</summary>
		///<param name="sql"> SQL-код для выполнения </param>
		public void InstallDatabaseObject(string sql)
		{
			// The SQL text is passed to the service unchanged. Splitting scripts into batches, and
			// any failure while running them, is handled by the service, and errors surface here
			// as exceptions.
			DoWithValidation(proxy => proxy.InstallDatabaseObject(sql));
		}

		public ServerActionResultBase ExecuteServerAction(string actionName, ServerActionArgsBase actionArgs)
		{
			throw new NotImplementedException();
		}
		/// <summary>
		/// Признак запуска сервиса при старте операционной системы, контролируемый EAP сервером
		/// </summary>
		public Boolean AutoStart
		{
			// The autostart flag is read and written on the service side, so it reflects the
			// service's own configuration rather than any state held by this client.
			get { return DoWithValidation(proxy => proxy.AutoStart); }
			set { DoWithValidation(proxy => proxy.AutoStart = value); }
		}

		#region MSSQL Access
		/// <summary>
		/// Возвращает ConnectionString базы данных сервера
		/// </summary>
		/// <returns>Строкасоединения к базе даных</returns>
		public String GetDBConnString()
		{
			return DoWithValidation(proxy => proxy.GetDBConnString());
		}

		/// <summary>
		/// Устанавливает ConnectionString для базы данных
		/// </summary>
		/// <param name="ConnString">Строкасоединения к базе даных</param>
		public void SetDBConnString(String ConnString)
		{
			// The new connection string is passed straight through. Whether it takes effect
			// immediately or only after a restart is decided by the service.
			DoWithValidation(proxy => proxy.SetDBConnString(ConnString));
		}

		#endregion


		/// <summary>
		/// Возвращает идентификатор объекта доменной модели
		/// </summary>
		/// <returns>Идентификатор объекта доменной модели</returns>
		public string GetInstanceID()
		{
			return DoWithValidation(proxy => proxy.GetInstanceID());
		}

		/// <summary>
		/// Метод возвращает имя доменной модели
		/// </summary>
		/// <returns>Имя доменной модели</returns>
		public string GetInstanceName()
		{
			return DoWithValidation(proxy => proxy.GetInstanceName());
		}


		/// <summary>
		/// Метод возвращает имя службы за которую отвечает экземпляр доменной модели в ОС
		/// </summary>
		/// <returns>Имя службы ОС</returns>
		public String GetServiceName()
		{
			return DoWithValidation(proxy => proxy.GetServiceName());
		}
		/// <summary>
		/// Метод возвращает отображаемое имя службы за которую отвечает экземпляр доменной модели в ОС
		/// </summary>
		/// <returns>Отображаемое имя службы ОС</returns>
		public String GetServiceDisplayName()
		{
			return DoWithValidation(proxy => proxy.GetServiceDisplayName());
		}

		#region Управлeние

		/// <summary>
		/// Метод возвращает текущее состояние службы ОС в которой размещена доменная модель
		/// </summary>
		/// <returns>Состояние ос службы</returns>
		public EComponentStatus GetStatus()
		{
			return DoWithValidation(proxy => proxy.GetStatus());
		}

		/// <summary>
		/// Метод перезапускает службу ОС
		/// </summary>
		public void Restart()
		{
			// Restart is composed on the client as two separate remote calls rather than one
			// service operation. If Stop throws, Start is never attempted and the service is left
			// as Stop left it. Reordering these calls would try to start a service that is still
			// running.
			Stop();
			// This runs immediately after Stop returns. There is no waiting here, so any delay the
			// service needs between stop and start has to happen inside the Stop call itself.
			Start();
		}
		/// <summary>
		/// Метод запускает службу ОС
		/// </summary>
		public void Start()
		{
			DoWithValidation(proxy => proxy.Start());
		}
		/// <summary>
		/// Метод останавливает службу ОС
		/// </summary>
		public void Stop()
		{
			DoWithValidation(proxy => proxy.Stop());
		}
		/// <summary>
		/// Метод переводит службу ОС в режим паузы
		/// </summary>
		public void Pause()
		{
			DoWithValidation(proxy => proxy.Pause());
		}
		/// <summary>
		/// Метод выводит службу ОС из режима паузы
		/// </summary>
		public void Continue()
		{
			DoWithValidation(proxy => proxy.Continue());
		}

		public int Invoke(int MethodId, byte[] DataIn, out byte[] DataOut)
		{
			// This must be initialised even though the proxy overwrites it. The compiler cannot
			// prove that the lambda ran, so reading retData afterwards needs a definite assignment
			// first.
			byte[] retData = null;
			// An out parameter cannot be captured inside a lambda, so the proxy writes into the
			// local retData. That value is copied to DataOut only after DoWithValidation returns.
			// If the remote call throws, DataOut is never assigned and the exception propagates to
			// the caller.
			int res = DoWithValidation(proxy => proxy.Invoke(MethodId, DataIn, out retData));
			DataOut = retData;

			return res;
		}


		#endregion

		#region Управление криптопровайдером


		#region Инициализация Криптопровайдера

		/// <summary>
		/// Запрос работы криптопровайдера, создания ключа для подготовки МонтированияКриптоХранилища
		/// </summary>
		/// <param name="UserExternalId">Идентификатор пользователя</param>
		/// <param name="RequestType">Тип необходимой мастер-клчю операции</param>
		/// <param name="KeyBlob">Очищенный сертификат(ключевой контейнер) владельца мастер-ключ</param>
		/// <param name="Thumbprint">Идентификатор мастер-ключа</param>
		/// <param name="CertProviderId">Идентификатор провайдера работающего с сертификатом</param>
		public void PreMountCryptoStorage(string UserExternalId, MasterKeyRequest RequestType, out byte[] KeyBlob, out string Thumbprint, out Guid CertProviderId)
		{
			byte[] l_TempKeyBlob = null;
			string l_TempThumbprint = "";
			Guid l_CertProviderId = Guid.Empty;
			// The out parameters are routed through captured locals for the same reason as in
			// Invoke. The initial values null, "" and Guid.Empty only satisfy definite assignment;
			// after a successful call they are replaced by whatever the service returned.
			DoWithValidation(proxy => proxy.PreMountCryptoStorage(UserExternalId, RequestType, out l_TempKeyBlob, out l_TempThumbprint, out l_CertProviderId));
			// Copying happens only after the remote call has completed. The caller therefore never
			// sees a partly filled set of outputs: either all three are assigned or the method
			// throws.
			KeyBlob = l_TempKeyBlob;
			Thumbprint = l_TempThumbprint;
			CertProviderId = l_CertProviderId;
		}

		/// <summary>
		/// Помечает процесс резервирования мастер-ключа как окончательно завершенный
		/// </summary>
		/// <param name="MasterKeyId">Идентификатор мастер-ключа</param>
		public void CompleteMasterKeyBackup(int MasterKeyId)
		{
			DoWithValidation(proxy => proxy.CompleteMasterKeyBackup(MasterKeyId));
		}

		/// <summary>
		/// Открытие файла ключевого контейнера мастер-ключа
		/// Отправка присоединения хендлера к службе 
		/// </summary>
		/// <param name="Handle"> Хендлер файла ключевого контейнера мастер-ключа</param>
		public void SendMasterKeyHandle(UInt64 Handle)
		{
			// The handle is an unsigned 64-bit number passed by value across the pipe. It is
			// meaningful only if the receiving service can resolve it, which the local-only
			// endpoint makes possible.
			DoWithValidation(proxy => proxy.SendMasterKeyHandle(Handle));
		}

		/// <summary>
		/// Подготавливает готовому криптографическому хранилищу мастер-ключа к монтированию
		/// </summary>
		/// <param name="Handle">Хендлер файла, содержащего мастер-ключ</param>
		public void MountChangeCryptoStorage(UInt64 Handle)
		{
			// This takes the same kind of handle as SendMasterKeyHandle, and the service decides
			// how it is interpreted.
			DoWithValidation(proxy => proxy.MountChangeCryptoStorage(Handle));
		}

		/// <summary>
		/// Вытаскивает текущий статус запуска криптопровайдера
		/// </summary>
		/// <returns>Текущее состояние криптопровайдера</returns>
		public CryptoStorageStatusType GetCryptoStorageStatus()
		{
			return DoWithValidation(proxy => proxy.GetCryptoStorageStatus());
		}
		/// <summary>
		/// Задает статус запуска криптоядра, по которому изменится его поведенеия, в зависимости от значения
		/// </summary>
		/// <param name="status">Глобальный статуст запуска криптопровайдера</param>
		public void SetGlobalCryptoStorageStatus(GlobalCryptoStorageStatusType status)
		{
			DoWithValidation(proxy => proxy.SetGlobalCryptoStorageStatus(status));
		}
		#endregion

		/// <summary>
		/// Закрытие и выгрузка из памяти мастер-ключа и всех ключей шифрования
		/// </summary>
		public void UnmountCryptoStorage()
		{
			DoWithValidation(proxy => proxy.UnmountCryptoStorage());
		}

		/// <summary>
		/// Замена существующего мастер-ключа
		/// </summary>
		/// <param name="newCertificate">Новое (замещающий) мастер-ключ</param>
		/// <param name="revokeParams">Параметры инициализации процесса Компрометации существующего мастер-ключа</param>
		public void ChangeMasterKey(Byte[] newCertificate, Guid newCertProviderId, MasterKeyRevokeParameter revokeParams)
		{
			// The new certificate bytes, the provider id and the revoke parameters are forwarded
			// unchanged. Pairing the certificate with the matching provider id is the caller's
			// responsibility.
			DoWithValidation(proxy => proxy.ChangeMasterKey(newCertificate, newCertProviderId, revokeParams));
		}

		/// <summary>
		/// Отменяет подготовку смены мастер-ключа
		/// </summary>
		public void CancelMasterKeyChange()
		{
			// This is a separate call from ChangeMasterKey, so a change that has already been
			// prepared stays pending on the service until this is invoked.
			DoWithValidation(proxy => proxy.CancelMasterKeyChange());
		}

		/// <summary>
		/// Функция возвращающая данные с длительной миграции
		/// Проверяет статус долгосрочной операции 
		/// Считывает данные криптопровайдера статус ~рассылки мастер-ключа, 
		/// общее количество элементов, размер всех элементов, детали статуса миграции
		/// </summary>
		public MasterKeyChangeInfo GetMasterKeyChangeInfo()
		{
			return DoWithValidation(proxy => proxy.GetMasterKeyChangeInfo());
		}

		/// <summary>
		/// Компрометация существующего мастер-ключа и замена новым
		/// </summary>
		/// <param name="revokeParams">Параметры инициализации процесса Компрометации существующего мастер-ключа</param>
		public void RevokeMasterKey(MasterKeyRevokeParameter revokeParams)
		{
			DoWithValidation(proxy => proxy.RevokeMasterKey(revokeParams));
		}

		/// <summary>
		/// Возвращает ключевой контейнер связанный текущим мастер ключом
		/// </summary>
		/// <param name="UserExternalId">id пользователя</param>
		/// <param name="MasterKeyId">id мастер-ключа</param>
		/// <param name="MKeyBlob">ключевой контейнер мастер-ключа</param>
		/// <param name="Thumbprint">Тумбпринтер мастер-ключа</param>
		/// <param name="certProviderId">Идентификатор провайдера</param>
		public void GetExportMasterKey(string UserExternalId, out int MasterKeyId, out byte[] MKeyBlob, out string Thumbprint, out Guid certProviderId)
		{
			byte[] l_TempMKeyBlob = null;
			string l_TempThumbprint = "";
			int l_MasterKeyId = 0;
			Guid l_CertProviderId = Guid.Empty;
			// The four outputs go through captured locals because a lambda cannot write to out
			// parameters. The zero and empty initial values are never meaningful results, since an
			// exception from the proxy skips the copy below entirely.
			DoWithValidation(proxy => proxy.GetExportMasterKey(UserExternalId, out l_MasterKeyId, out l_TempMKeyBlob, out l_TempThumbprint, out l_CertProviderId));
			// All outputs are assigned together after the call. They keep whatever the service
			// sent back, including null for the blob if the service returns none.
			MKeyBlob = l_TempMKeyBlob;
			Thumbprint = l_TempThumbprint;
			MasterKeyId = l_MasterKeyId;
			certProviderId = l_CertProviderId;
		}

		/// <summary>
		/// Передает в криптоядро новый ключевой блок мастер-ключа, 
		/// пост EAP сервером-уведомление об получение нового мастер-ключа
		/// криптопровайдер пытается расшифровать его прежним пин-кодом
		/// если пин-код соответствует - мастер-ключ незначительно меняет свои
		/// параметры и вносит информацию о новом мастер-ключе в свою базу
		/// данных, после чего узел перестает быть инициализированным
		/// </summary>
		/// <param name="UserExternalId">Внешний идентификатор администратора</param>
		/// <param name="KeyBlob">Ключевой блок мастер-ключа</param>
		/// <param name="Password">Пароль-пинкод для доступа к мастер-ключу</param>
		public void ImportMasterKey(string UserExternalId, byte[] KeyBlob, string Password)
		{
			// This overload sends only the key blob and the password. The overload below also
			// carries a new certificate and its provider id, and the two are separate operations
			// on the service.
			DoWithValidation(proxy => proxy.ImportMasterKey(UserExternalId, KeyBlob, Password));
		}

		/// <summary>
		/// Передает в криптоядро новый ключевой блок мастер-ключа,
		/// Пост EAP сервером - уведомление об получение нового мастер-ключа
		/// Криптопровайдер пытается расшифровать его прежним пин-кодом
		/// если пин-код соответствует, он перестает использовать старый мастер-ключ
		/// и вносит информацию о новом мастер-ключе в свою базу
		/// данных, после чего узел становится инициализированным
		/// </summary>
		/// <param name="UserExternalId">Внешний идентификатор администратора</param>
		/// <param name="KeyBlob">Зарезервированный компонент , связанный с мастер-ключом</param>
		/// <param name="Password">Пин-код от зарезервированного мастер-ключа</param>
		/// <param name="NewCertificateBlob">Ключевой блок мастер-ключа,импортированного из внешне файла</param>
		public void ImportMasterKey(string UserExternalId, byte[] KeyBlob, string Password, byte[] NewCertificateBlob, Guid certProviderId)
		{
			// This is the longer overload. Passing the wrong provider id for NewCertificateBlob is
			// not detected here; the check happens on the service, if it happens at all.
			DoWithValidation(proxy => proxy.ImportMasterKey(UserExternalId, KeyBlob, Password, NewCertificateBlob, certProviderId));

		}

		/// <summary>
		/// Проверяет, есть ли у данного пользователя разрешение на выполнение 
		/// определенной операции с определенным названием метода
		/// </summary>
		/// <param name="UserExternalId">ид пользователя</param>
		/// <param name="MethodName">Название метода инициализации модуля</param>
		/// <param name="OperationName">Название операции с модулем</param>
		public void CheckOpearationPermission(string UserExternalId, string MethodName, string OperationName)
		{
			// The method returns nothing. Its only way to signal a refused operation is an
			// exception raised by the service and passed through DoWithValidation.
			DoWithValidation(proxy => proxy.CheckOpearationPermission(UserExternalId, MethodName, OperationName));
		}

		#endregion


		/// <summary>
		/// Извлекает свойства для криптопровайдеров
		/// </summary>
		public CryptoPluginInfo[] GetCryptoPluginInfo()
		{
			return DoWithValidation(proxy => proxy.GetCryptoPluginInfo());
		}
		/// <summary>
		/// Получает ключи мастер-ключа из ядра криптопровайдера
		/// </summary>
		public MasterKey[] GetMasterKeys()
		{
			return DoWithValidation(proxy => proxy.GetMasterKeys());
		}
		/// <summary>
		/// Добавляет настройки криптопровайдера в ядро
		/// </summary>
		/// <param name="providerId">Идентификатор криптопровайдера</param>
		/// <param name="cryptoSettings">Настройки криптопровайдера</param>
		public void AddCryptoProvider(Guid providerId, CryptoSetting[] cryptoSettings)
		{
			// The settings array is forwarded as given. An empty or null array reaches the service
			// unchanged.
			DoWithValidation(proxy => proxy.AddCryptoProvider(providerId, cryptoSettings));

		}
		/// <summary>
		/// Удаляет настройки криптопровайдера из ядра
		/// </summary>
		/// <param name="providerId">Идентификатор криптопровайдера</param>
		public void RemoveCryptoProvider(Guid providerId)
		{
			DoWithValidation(proxy => proxy.RemoveCryptoProvider(providerId));
		}
		/// <summary>
		/// Передающет криптонастройки
		/// </summary>
		/// <param name="typeId">Идентификатор типа криптонастроек</param>
		/// <returns>Массив криптонастроек</returns>
		public CryptoSetting[] GetCryptoSettings(CryptoOperationType typeId)
		{
			return DoWithValidation(proxy => proxy.GetCryptoSettings(typeId));
		}
		/// <summary>
		/// Задает какие криптонастроект следует принять за настройки по умолчанию
		/// </summary>
		/// <param name="cryptoSettingId">Идентификатор криптонастроек</param>
		public void SetCryptoSettingDefault(int cryptoSettingId)
		{
			// The id is not checked on the client, so an unknown id fails only on the service
			// side.
			DoWithValidation(proxy => proxy.SetCryptoSettingDefault(cryptoSettingId));
		}
		#region License

		/// <summary>
		/// Вытаскивает зарегестрированные лицензии 
		/// </summary>
		/// <returns>Массив зарегестрированные лицензии</returns>
		public License[] GetLicenses()
		{
			return DoWithValidation(proxy => proxy.GetLicenses());
		}

		/// <summary>
		/// Сохраняет информацию о лицензии в БД
		/// </summary>
		/// <param name="license">Информация о лицензии</param>
		/// <returns>Индентификатор лицензии</returns>
		public int RegisterLicense(License license)
		{
			// The returned int is the identifier assigned by the service. DeleteLicense later
			// expects exactly this value.
			return DoWithValidation(proxy => proxy.RegisterLicense(license));
		}
		/// <summary>
		/// Удаляет информацию о лицензии из БД 
		/// </summary>
		/// <param name="licenseId">Индетификатор лицензии, который нужно удалить</param>
		public void DeleteLicense(int licenseId)
		{
			DoWithValidation(proxy => proxy.DeleteLicense(licenseId));
		}

		#endregion
		/// <summary>
		/// Вытаскивает глобальную информацию о системе
		/// </summary>
		/// <param name="status">Конкретная информация о системе</param>
		public long GetGlobalStatus(GlobalStatus status)
		{
			// The meaning of the returned long depends on which GlobalStatus value is requested,
			// so the caller has to interpret it per status.
			return DoWithValidation(proxy => proxy.GetGlobalStatus(status));
		}
		#region Applications

		/// <summary>
		/// Выгружает список полей Application
		/// </summary>
		public EAP.Admin.Interfaces.Entities.Application[] GetApplications()
		{
			return DoWithValidation(proxy => proxy.GetApplications());
		}

		/// <summary>
		/// Загружает информацию об Application (ИД, Уникальный идентификатор, Имя)
		/// </summary>
		/// <param name="app">Загружаемая Application</param>
		public void AddApplication(EAP.Admin.Interfaces.Entities.Application app)
		{
			DoWithValidation(proxy => proxy.AddApplication(app));

		}

		#endregion

		#region EventCategories

		/// <summary>
		/// Метод возвращает список категорий событий
		/// </summary>
		/// <returns>Список категорий событий</returns>
		public EventCategory[] GetEventCategories()
		{
			return DoWithValidation(proxy => proxy.GetEventCategories());
		}

		/// <summary>
		/// Метод позволяет добавить категорию событий
		/// </summary>
		/// <param name="category">Категория</param>
		public void AddEventCategory(EventCategory category)
		{
			DoWithValidation(proxy => proxy.AddEventCategory(category));

		}

		#endregion

		/// <summary>
		/// Метод возвращает информацию о типах внешних систем аутентификации пользователей поддерживаемых сервисом
		/// </summary>
		/// <returns>Список внешних систем аутентификации пользователей</returns>
		public AccountSystemTypeInfo[] GetAccountSystemTypes()
		{
			return DoWithValidation(proxy => proxy.GetAccountSystemTypes());
		}
		/// <summary>
		/// Метод регистрирует информацию о внешней системе аутентификации пользоователей в сервисе
		/// </summary>
		/// <param name="accountSystem">Информация о внешней системе аутентификации пользователей</param>
		/// <param name="connectionString">Строка соединения к внешней системе</param>
		public void RegisterAccountSystemInstance(AccountSystemInfo accountSystem, string connectionString)
		{
			DoWithValidation(proxy => proxy.RegisterAccountSystemInstance(accountSystem, connectionString));
		}
		/// <summary>
		/// Метод возвращает строку соединения к внешней системе аутентификации пользователей
		/// </summary>
		/// <param name="accountSystemId">ид внешней системы</param>
		public string GetConnectionString(int accountSystemId)
		{
			// The connection string for the account system is returned as is. The caller should
			// treat it as configuration data.
			return DoWithValidation(proxy => proxy.GetConnectionString(accountSystemId));

		}

		/// <summary>
		/// Метод переинициализирует внешнюю систему (для обновления строки соединения или повторной загрузки списка пользователей)
		/// </summary>
		/// <param name="accountSystem">Внешняя система для которой необходимо выполнить переинициализацию</param>
		/// <param name="connectionString">Строка соединения к внешней системе</param>
		public void ReInitializeAccountSystem(AccountSystemInfo accountSystem, string connectionString)
		{
			DoWithValidation(proxy => proxy.ReInitializeAccountSystem(accountSystem, connectionString));
		}

		/// <summary>
		/// Метод проверяет зарегистрирована ли определенная внешняя система аутентификации пользоватей с заданной строкой подключения
		/// </summary>
		/// <param name="accountSystem">Данные о регистрируемой внешней системе</param>
		/// <param name="connectionString">Строка соединения</param>
		public bool IsAccountSystemExists(AccountSystemInfo accountSystem, string connectionString)
		{
			// Existence is judged by the service from both the account-system data and the
			// connection string, so the same system registered with a different string may be
			// reported as absent.
			return DoWithValidation(proxy => proxy.IsAccountSystemExists(accountSystem, connectionString));
		}
		/// <summary>
		/// Метод возвращает информацию о внешних системах аутентификаии
		/// </summary>
		/// <returns>Информация о внешних системах аутентификации</returns>
		public AccountSystemInfo[] GetAccountSystems()
		{
			return DoWithValidation(proxy => proxy.GetAccountSystems());
		}

		/// <summary>
		/// Метод возвращает информацию о сертификатах с закрытым ключом, доступных на целевой машине
		/// </summary>
		public Certificate[] GetServerMachineCertificates()
		{
			return DoWithValidation(proxy => proxy.GetServerMachineCertificates());
		}

		/// <summary>
		/// Метод возвращает ассоциации (привязки) между базовыми и дочерними внешними системами аутентификации
		/// </summary>
		public List<AccountSystemBinding> GetAccountSystemBindings()
		{
			return DoWithValidation(proxy => proxy.GetAccountSystemBindings());
		}
		/// <summary>
		/// Метод создает ассоциацию (привязку) между базовой и дочерней внешней системами аутентификации (реплику данных)
		/// </summary>
		public void CreateAccountSystemBinding(AccountSystemBinding binding)
		{
			DoWithValidation(proxy => proxy.CreateAccountSystemBinding(binding));

		}

		/// <summary>
		/// Метод обновляет состав дочерних (реплицируемых) внешних систем аутентификации для заданной
		/// базовой внешней системы аутентификации пользователей
		/// </summary>
		/// <param name="baseAccountSystemId">Ид базовой внешней системы аутентификации</param>
		/// <param name="addedChildAccountSystems">Состав дочерних (реплицируемых) внешних систем аутентификации</param>
		public void UpdateAccountSystemBinding(int baseAccountSystemId, List<AccountSystemReference> addedChildAccountSystems)
		{
			// The list holds only the child systems to add for the given base system, as the
			// parameter name states. It is forwarded without filtering for duplicates.
			DoWithValidation(proxy => proxy.UpdateAccountSystemBinding(baseAccountSystemId, addedChildAccountSystems));
		}

		/// <summary>
		/// Метод загружает профиль
		/// </summary>
		/// <param name="text"> Профиль</param>
		public void ImportProfileMetadata(string text)
		{
			DoWithValidation(proxy => proxy.ImportProfileMetadata(text));
		}
		/// <summary>
		/// Метод по коду возвращает профиль (шаблон)
		/// </summary>
		/// <param name="code"> Код профиля</param>
		/// <returns>Профиль</returns>
		public ProfileMetadata GetProfileMetadataByCode(string code)
		{
			return DoWithValidation(proxy => proxy.GetProfileMetadataByCode(code));
		}

		/// <summary>
		/// Метод обновляет профиль
		/// </summary>
		/// <param name="profileId">Идентификатор профиля</param>
		/// <param name="name">Имя профиля</param>
		/// <param name="desc">Описание</param>
		/// <param name="parameters">Параметры профиля</param>
		public void UpdateProfileMetadata(int profileId, string name, string desc, ProfileValueMetadata[] parameters, string version = null)
		{
			// The optional version defaults to null and is always forwarded, so omitting it sends
			// an explicit null rather than skipping the argument.
			DoWithValidation(proxy => proxy.UpdateProfileMetadata(profileId, name, desc, parameters, version));
		}

		/// <summary>
		/// Метод загружает профиль
		/// </summary>
		/// <param name="text"> Профиль</param>
		public void ImportProfile(string text)
		{
			DoWithValidation(proxy => proxy.ImportProfile(text));

		}
		/// <summary>
		/// Метод возвращает список профилей
		/// </summary>
		/// <returns>Список профилей</returns>
		public Profile[] GetProfiles()
		{
			return DoWithValidation(proxy => proxy.GetProfiles());
		}
		/// <summary>
		/// Метод обновляет профиль
		/// </summary>
		/// <param name="profileId">Идентификатор профиля</param>
		/// <param name="name">Имя профиля</param>
		/// <param name="desc">Описание</param>
		/// <param name="values">Параметры профиля</param>
		public Profile UpdateProfile(int profileId, string name, string desc, ProfileValue[] values)
		{
			// Unlike UpdateProfileMetadata, this returns the profile as the service stored it,
			// which may differ from the values sent.
			return DoWithValidation(proxy => proxy.UpdateProfile(profileId, name, desc, values));
		}
		
		/// <summary>
		/// Метод устанавливает профиль инициализации для типа модуля
		/// </summary>
		/// <param name="appletTypeGlobalId">Глобальный идентификатор типа модуля</param>
		/// <param name="profileMetadataCode">Код профиля инициализации</param>
		public void SetAppletTypeInitializationProfileMetadata(string appletTypeGlobalId, string profileMetadataCode)
		{
			DoWithValidation(proxy => proxy.SetAppletTypeInitializationProfileMetadata(appletTypeGlobalId, profileMetadataCode));
		}		
		/// <summary>
		/// Метод возвращает модели токенов в системе
		/// </summary>
		public TokenModel[] GetTokenModels()
		{
			return DoWithValidation(proxy => proxy.GetTokenModels());
		}

		/// <summary>
		/// Метод регистрирует модель токенов в системе
		/// </summary>
		/// <param name="tokenModel">Модель регистрируемых токенов</param>
		/// <param name="appletTypesGlobalIds">Список глобальных идентификаторов типов модулей, которые поддерживают данную модель токенов</param>
		public void RegisterTokenModel(TokenModel tokenModel, string[] appletTypesGlobalIds)
		{
			// The applet type ids are sent together with the model, so the model and its supported
			// types are registered in one call.
			DoWithValidation(proxy => proxy.RegisterTokenModel(tokenModel, appletTypesGlobalIds));
		}
		/// <summary>
		/// Метод выполняет разрегистрацию модели токенов
		/// </summary>
		/// <param name="tokenModelId">Идентификатор модели токенов</param>
		public void UnRegisterTokenModel(int tokenModelId)
		{
			DoWithValidation(proxy => proxy.UnRegisterTokenModel(tokenModelId));
		}
		/// <summary>
		/// Метод позволяет включить или выключить конкретную модель токенов в системе
		/// </summary>
		/// <param name="tokenModelGlobalId">Глобальный индификатор модели токенов</param>
		public void EnableTokenModel(string tokenModelGlobalId, bool isEnabled)
		{
			// One method covers both directions: isEnabled false disables the model identified by
			// its global id.
			DoWithValidation(proxy => proxy.EnableTokenModel(tokenModelGlobalId, isEnabled));
		}
		public void CreateBuiltInOperation(Operation operation)
		{
			DoWithValidation(proxy => proxy.CreateBuiltInOperation(operation));
		}

		public void CreateBuiltInRole(string code, string name, string description, string[] operationCodes)
		{
			// The operation codes are passed as plain strings. Codes that do not match an existing
			// operation are left for the service to reject.
			DoWithValidation(proxy => proxy.CreateBuiltInRole(code, name, description, operationCodes));
		}

		public EmailNotificationTransportConfig GetEmailNotificationTransportConfig()
		{
			return DoWithValidation(proxy => proxy.GetEmailNotificationTransportConfig());
		}
	
		public void UpdateEmailNotificationTransportConfig(EmailNotificationTransportConfig config)
		{
			DoWithValidation(proxy => proxy.UpdateEmailNotificationTransportConfig(config));
		}

		public StsConfig GetStsConfig()
		{
			return DoWithValidation(proxy => proxy.GetStsConfig());
		}

		public void UpdateStsConfig(StsConfig stsConfig)
		{
			DoWithValidation(proxy => proxy.UpdateStsConfig(stsConfig));
		}

		public ConnectorInfo[] GetConnectorsInfo()
		{
			throw new NotImplementedException();
		}

		public void CreateMaintenancePlan(MaintenancePlan plan, MaintenanceOperation[] operations, MaintenancePlanItem[] items)
		{
			// The plan, its operations and its items go in a single call, so the service receives
			// them together rather than in separate requests.
			DoWithValidation(proxy => proxy.CreateMaintenancePlan(plan, operations, items));
		}

		#endregion
	}
}
