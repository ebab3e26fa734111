// Stand-in for the EAP SDK's control service contract (the real SDK ships with the EAP server and
// can't be had here): IControlManager with every member that ControlClient calls, the entity types
// of its signatures, the WCF client base RemoteClientBase and the profile helpers.
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Linq;
using System.Xml.Serialization;
using Aladdin.EAP.Admin.Interfaces.Accounts;
using Aladdin.EAP.Admin.Interfaces.Crypto;
using Aladdin.EAP.Admin.Interfaces.Entities;
using Aladdin.EAP.Admin.Interfaces.Entities.Journaling.Notifications;
using Aladdin.EAP.Admin.Interfaces.Licensing;
using Aladdin.EAP.Admin.Interfaces.Maintenance;
using Aladdin.EAP.Admin.Interfaces.DataObject;
using Aladdin.EAP.Common;
using Aladdin.EAP.Common.AccountSystem;
using Aladdin.EAP.Common.Entity;

namespace Aladdin.EAP.Interfaces
{
    public enum EComponentStatus { None }

    /// <summary>
    /// Контракт сервиса управления EAP
    /// </summary>
    [ServiceContract]
    public interface IControlManager
    {
        EOnPowerEventBehaviour OnBatteryAction { [OperationContract] get; [OperationContract] set; }
        EOnPowerEventBehaviour OnLowBatteryAction { [OperationContract] get; [OperationContract] set; }
        EOnPowerEventBehaviour OnSuspendAction { [OperationContract] get; [OperationContract] set; }
        bool EnableSuspend { [OperationContract] get; [OperationContract] set; }
        bool AutoStart { [OperationContract] get; [OperationContract] set; }
        [OperationContract] void InstallDatabaseObject(string sql);
        [OperationContract] string GetDBConnString();
        [OperationContract] void SetDBConnString(string ConnString);
        [OperationContract] string GetInstanceID();
        [OperationContract] string GetInstanceName();
        [OperationContract] string GetServiceName();
        [OperationContract] string GetServiceDisplayName();
        [OperationContract] EComponentStatus GetStatus();
        [OperationContract] void Start();
        [OperationContract] void Stop();
        [OperationContract] void Pause();
        [OperationContract] void Continue();
        [OperationContract] int Invoke(int MethodId, byte[] DataIn, out byte[] DataOut);
        [OperationContract] void PreMountCryptoStorage(string UserExternalId, MasterKeyRequest RequestType, out byte[] KeyBlob, out string Thumbprint, out Guid CertProviderId);
        [OperationContract] void CompleteMasterKeyBackup(int MasterKeyId);
        [OperationContract] void SendMasterKeyHandle(ulong Handle);
        [OperationContract] void MountChangeCryptoStorage(ulong Handle);
        [OperationContract] CryptoStorageStatusType GetCryptoStorageStatus();
        [OperationContract] void SetGlobalCryptoStorageStatus(GlobalCryptoStorageStatusType status);
        [OperationContract] void UnmountCryptoStorage();
        [OperationContract] void ChangeMasterKey(byte[] newCertificate, Guid newCertProviderId, MasterKeyRevokeParameter revokeParams);
        [OperationContract] void CancelMasterKeyChange();
        [OperationContract] MasterKeyChangeInfo GetMasterKeyChangeInfo();
        [OperationContract] void RevokeMasterKey(MasterKeyRevokeParameter revokeParams);
        [OperationContract] void GetExportMasterKey(string UserExternalId, out int MasterKeyId, out byte[] MKeyBlob, out string Thumbprint, out Guid certProviderId);
        [OperationContract] void ImportMasterKey(string UserExternalId, byte[] KeyBlob, string Password);
        [OperationContract(Name = "ImportMasterKeyWithCertificate")] void ImportMasterKey(string UserExternalId, byte[] KeyBlob, string Password, byte[] NewCertificateBlob, Guid certProviderId);
        [OperationContract] void CheckOpearationPermission(string UserExternalId, string MethodName, string OperationName);
        [OperationContract] CryptoPluginInfo[] GetCryptoPluginInfo();
        [OperationContract] MasterKey[] GetMasterKeys();
        [OperationContract] void AddCryptoProvider(Guid providerId, CryptoSetting[] cryptoSettings);
        [OperationContract] void RemoveCryptoProvider(Guid providerId);
        [OperationContract] CryptoSetting[] GetCryptoSettings(CryptoOperationType typeId);
        [OperationContract] void SetCryptoSettingDefault(int cryptoSettingId);
        [OperationContract] License[] GetLicenses();
        [OperationContract] int RegisterLicense(License license);
        [OperationContract] void DeleteLicense(int licenseId);
        [OperationContract] long GetGlobalStatus(GlobalStatus status);
        [OperationContract] Application[] GetApplications();
        [OperationContract] void AddApplication(Application app);
        [OperationContract] EventCategory[] GetEventCategories();
        [OperationContract] void AddEventCategory(EventCategory category);
        [OperationContract] AccountSystemTypeInfo[] GetAccountSystemTypes();
        [OperationContract] void RegisterAccountSystemInstance(AccountSystemInfo accountSystem, string connectionString);
        [OperationContract] string GetConnectionString(int accountSystemId);
        [OperationContract] void ReInitializeAccountSystem(AccountSystemInfo accountSystem, string connectionString);
        [OperationContract] bool IsAccountSystemExists(AccountSystemInfo accountSystem, string connectionString);
        [OperationContract] AccountSystemInfo[] GetAccountSystems();
        [OperationContract] Certificate[] GetServerMachineCertificates();
        [OperationContract] List<AccountSystemBinding> GetAccountSystemBindings();
        [OperationContract] void CreateAccountSystemBinding(AccountSystemBinding binding);
        [OperationContract] void UpdateAccountSystemBinding(int baseAccountSystemId, List<AccountSystemReference> addedChildAccountSystems);
        [OperationContract] void ImportProfileMetadata(string text);
        [OperationContract] ProfileMetadata GetProfileMetadataByCode(string code);
        [OperationContract] void UpdateProfileMetadata(int profileId, string name, string desc, ProfileValueMetadata[] parameters, string verion = null);
        [OperationContract] void ImportProfile(string text);
        [OperationContract] Profile[] GetProfiles();
        [OperationContract] Profile UpdateProfile(int profileId, string name, string desc, ProfileValue[] values);
        [OperationContract] void SetAppletTypeInitializationProfileMetadata(string appletTypeGlobalId, string profileMetadataCode);
        [OperationContract] TokenModel[] GetTokenModels();
        [OperationContract] void RegisterTokenModel(TokenModel tokenModel, string[] appletTypesGlobalIds);
        [OperationContract] void UnRegisterTokenModel(int tokenModelId);
        [OperationContract] void EnableTokenModel(string tokenModelGlobalId, bool isEnabled);
        [OperationContract] void CreateBuiltInOperation(Operation operation);
        [OperationContract] void CreateBuiltInRole(string code, string name, string description, string[] operationCodes);
        [OperationContract] EmailNotificationTransportConfig GetEmailNotificationTransportConfig();
        [OperationContract] void UpdateEmailNotificationTransportConfig(EmailNotificationTransportConfig config);
        [OperationContract] StsConfig GetStsConfig();
        [OperationContract] void UpdateStsConfig(StsConfig stsConfig);
        [OperationContract] void CreateMaintenancePlan(MaintenancePlan plan, MaintenanceOperation[] operations, MaintenancePlanItem[] items);
    }
}

namespace Aladdin.EAP.Common
{
    public enum EOnPowerEventBehaviour { None }
}

namespace Aladdin.EAP.Common.AccountSystem
{
    [DataContract] public class AccountSystemTypeInfo { }
    [DataContract] public class AccountSystemInfo { }
    [DataContract] public class AccountSystemBinding { }
    [DataContract] public class AccountSystemReference { }
}

namespace Aladdin.EAP.Admin.Interfaces.Accounts
{
    [DataContract] public class Operation { }
}

namespace Aladdin.EAP.Admin.Interfaces.Licensing
{
    [DataContract] public class License { }
}

namespace Aladdin.EAP.Admin.Interfaces.Maintenance
{
    public enum GlobalStatus { None }
    [DataContract] public class MaintenancePlan { }
    [DataContract] public class MaintenanceOperation { }
    [DataContract] public class MaintenancePlanItem { }
}

namespace Aladdin.EAP.Admin.Interfaces.Entities.Journaling.Notifications
{
    [DataContract] public class EmailNotificationTransportConfig { }
}

namespace Aladdin.EAP.Admin.Interfaces.DataObject
{
    [DataContract] public class StsConfig { }
    [DataContract] public class ConnectorInfo { }
}

namespace Aladdin.EAP.Admin.Interfaces.Crypto
{
    /// <summary>
    /// Транспорт криптопровайдера
    /// </summary>
    public interface ICryptoTransport
    {
    }

    public enum MasterKeyRequest { None }
    public enum CryptoStorageStatusType { None }
    public enum GlobalCryptoStorageStatusType { None }
    public enum CryptoOperationType { None }
    [DataContract] public class MasterKeyRevokeParameter { }
    [DataContract] public class MasterKeyChangeInfo { }
    [DataContract] public class CryptoPluginInfo { }
    [DataContract] public class MasterKey { }
    [DataContract] public class CryptoSetting { }
    [DataContract] public class Certificate { }
}

namespace Aladdin.EAP.Admin.Interfaces.Entities
{
    [DataContract] public class Application { }
    [DataContract] public class EventCategory { }
    [DataContract] public class TokenModel { }

    /// <summary>
    /// Тип значения профиля
    /// </summary>
    public enum EProfileValueMetadataType
    {
        String,
        Boolean
    }

    /// <summary>
    /// Описание значения профиля в метаданных
    /// </summary>
    [DataContract]
    public class ProfileValueMetadata
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public EProfileValueMetadataType ValueType { get; set; }
        [DataMember] public string DefaultValue { get; set; }
    }

    /// <summary>
    /// Метаданные (шаблон) профиля
    /// </summary>
    [DataContract]
    public class ProfileMetadata
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Code { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public string Version { get; set; }
        [DataMember] public bool IsBuiltin { get; set; }
        [DataMember] public ProfileValueMetadata[] ValuesMetadataObj { get; set; }

        /// <summary>
        /// Версия метаданных
        /// </summary>
        public Version VersionClr
        {
            get { return System.Version.Parse(Version); }
        }
    }

    /// <summary>
    /// Значение профиля
    /// </summary>
    [DataContract]
    public class ProfileValue
    {
        [DataMember] public string Code { get; set; }
        [DataMember] public object Value { get; set; }
        [DataMember] public EProfileValueMetadataType ValueType { get; set; }
    }

    /// <summary>
    /// Профиль EAP
    /// </summary>
    [DataContract]
    public class Profile : IProfileEntity
    {
        [DataMember] public int Id { get; set; }
        [DataMember] public string Name { get; set; }
        [DataMember] public string Description { get; set; }
        [DataMember] public int ProfileMetadataId { get; set; }
        [DataMember] public ProfileValue[] ValuesObj { get; set; }

        /// <summary>
        /// Значение профиля по коду, приведенное к типу T; отсутствующее значение дает default(T)
        /// </summary>
        public T GetProfileValue<T>(string code)
        {
            foreach (ProfileValue value in ValuesObj ?? new ProfileValue[0])
            {
                if (value.Code == code && value.Value != null)
                    return (T)Convert.ChangeType(value.Value, typeof(T));
            }
            return default(T);
        }
    }

    /// <summary>
    /// Вспомогательные методы профилей
    /// </summary>
    public static class ProfileHelper
    {
        /// <summary>
        /// Десериализует элемент XmlSerializer'ом; null дает default(T)
        /// </summary>
        public static T DesrializeFromXelement<T>(XElement element)
        {
            if (element == null)
                return default(T);
            using (var reader = element.CreateReader())
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
            }
        }
    }
}
