// Stand-in for the EAP server's control service (the real EAP server can't be had here): serves the
// profile metadata and profile operations of IControlManager from a store in memory and prints a line
// on each change. The rest of IControlManager is not served.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;
using Aladdin.EAP.Admin.Interfaces.Entities;

namespace EapHost
{
    /// <summary>
    /// Часть контракта IControlManager, которую обслуживает EapHost (те же имена операций)
    /// </summary>
    [ServiceContract(Name = "IControlManager")]
    public interface IProfileService
    {
        [OperationContract] void ImportProfileMetadata(string text);
        [OperationContract] ProfileMetadata GetProfileMetadataByCode(string code);
        [OperationContract] void UpdateProfileMetadata(int profileId, string name, string desc, ProfileValueMetadata[] parameters, string verion);
        [OperationContract] Profile[] GetProfiles();
        [OperationContract] Profile UpdateProfile(int profileId, string name, string desc, ProfileValue[] values);
    }

    /// <summary>
    /// Хранилище метаданных профилей и профилей в памяти
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, IncludeExceptionDetailInFaults = true)]
    public class ProfileStore : IProfileService
    {
        private readonly object m_Lock = new object();
        private readonly TextWriter m_Out;
        private readonly List<ProfileMetadata> m_Metadata = new List<ProfileMetadata>();
        private readonly List<Profile> m_Profiles = new List<Profile>();

        public ProfileStore(TextWriter output)
        {
            m_Out = output;
        }

        /// <summary>
        /// Загружает метаданные профиля из XML; код должен быть новым
        /// </summary>
        public void ImportProfileMetadata(string text)
        {
            XElement xml = XElement.Parse(text);
            var metadata = new ProfileMetadata
            {
                Code = (string)xml.Element("Code"),
                Name = (string)xml.Element("Name"),
                Description = (string)xml.Element("Description"),
                Version = (string)xml.Element("Version"),
                IsBuiltin = (bool)xml.Element("IsBuiltin"),
                ValuesMetadataObj = ProfileHelper.DesrializeFromXelement<ProfileValueMetadata[]>(xml.Element("ArrayOfProfileValueMetadata"))
            };
            lock (m_Lock)
            {
                if (m_Metadata.Any(m => m.Code == metadata.Code))
                    throw new FaultException(string.Format("Метаданные профиля '{0}' уже зарегистрированы", metadata.Code));
                metadata.Id = m_Metadata.Count + 1;
                m_Metadata.Add(metadata);
                Print("metadata imported", metadata);
            }
        }

        /// <summary>
        /// Метаданные профиля по коду или null
        /// </summary>
        public ProfileMetadata GetProfileMetadataByCode(string code)
        {
            lock (m_Lock)
                return m_Metadata.FirstOrDefault(m => m.Code == code);
        }

        /// <summary>
        /// Обновляет метаданные профиля
        /// </summary>
        public void UpdateProfileMetadata(int profileId, string name, string desc, ProfileValueMetadata[] parameters, string verion)
        {
            lock (m_Lock)
            {
                ProfileMetadata metadata = m_Metadata.Single(m => m.Id == profileId);
                metadata.Name = name;
                metadata.Description = desc;
                metadata.ValuesMetadataObj = parameters;
                metadata.Version = verion;
                Print("metadata updated", metadata);
            }
        }

        /// <summary>
        /// Все профили
        /// </summary>
        public Profile[] GetProfiles()
        {
            lock (m_Lock)
                return m_Profiles.ToArray();
        }

        /// <summary>
        /// Обновляет профиль
        /// </summary>
        public Profile UpdateProfile(int profileId, string name, string desc, ProfileValue[] values)
        {
            lock (m_Lock)
            {
                Profile profile = m_Profiles.Single(p => p.Id == profileId);
                profile.Name = name;
                profile.Description = desc;
                profile.ValuesObj = values;
                Print("profile updated", profile);
                return profile;
            }
        }

        /// <summary>
        /// Создает профиль по метаданным с кодом metadataCode, как консоль ("новый профиль"):
        /// незаданные значения берутся по умолчанию из метаданных, все приводятся к их типам
        /// </summary>
        public Profile AddProfile(string metadataCode, string name, IDictionary<string, string> values)
        {
            lock (m_Lock)
            {
                ProfileMetadata metadata = m_Metadata.FirstOrDefault(m => m.Code == metadataCode);
                if (metadata == null)
                    throw new InvalidOperationException(string.Format("Метаданные профиля '{0}' не зарегистрированы", metadataCode));
                string unknown = values.Keys.FirstOrDefault(code => metadata.ValuesMetadataObj.All(v => v.Code != code));
                if (unknown != null)
                    throw new InvalidOperationException(string.Format("В метаданных нет значения '{0}'", unknown));
                var profile = new Profile
                {
                    Id = m_Profiles.Count + 1,
                    Name = name,
                    ProfileMetadataId = metadata.Id,
                    ValuesObj = metadata.ValuesMetadataObj.Select(v => new ProfileValue
                    {
                        Code = v.Code,
                        ValueType = v.ValueType,
                        Value = Typed(v.ValueType, values.ContainsKey(v.Code) ? values[v.Code] : v.DefaultValue)
                    }).ToArray()
                };
                m_Profiles.Add(profile);
                Print("profile created", profile);
                return profile;
            }
        }

        private static object Typed(EProfileValueMetadataType type, string text)
        {
            return type == EProfileValueMetadataType.Boolean ? (object)bool.Parse(text) : text ?? string.Empty;
        }

        private void Print(string change, ProfileMetadata m)
        {
            m_Out.WriteLine("{0}: Id={1} Code={2} Name={3} Description={4} Version={5} IsBuiltin={6} Values=[{7}]",
                change, m.Id, m.Code, m.Name, m.Description, m.Version, m.IsBuiltin,
                string.Join(", ", (m.ValuesMetadataObj ?? new ProfileValueMetadata[0]).Select(v => string.Format("{0}:{1}={2}", v.Code, v.ValueType, v.DefaultValue))));
        }

        private void Print(string change, Profile p)
        {
            m_Out.WriteLine("{0}: Id={1} Name={2} ProfileMetadataId={3} Values=[{4}]",
                change, p.Id, p.Name, p.ProfileMetadataId,
                string.Join(", ", (p.ValuesObj ?? new ProfileValue[0]).Select(v => string.Format("{0}:{1}={2}", v.Code, v.ValueType, v.Value))));
        }
    }
}
