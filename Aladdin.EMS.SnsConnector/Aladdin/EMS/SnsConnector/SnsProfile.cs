using Aladdin.EAP.Common.Entity;
using Aladdin.EMS.Common.Profiles;

namespace Aladdin.EMS.SnsConnector
{
    /// <summary>
    /// Представляет профиль работы коннектора SNS
    /// </summary>
    public class SnsProfile : Profile
    {
        #region Конструктор

        /// <summary>
        /// Конструктор на основе профиля EAP
        /// </summary>
        public SnsProfile(IProfileEntity profileEntity)
        {
            // Id and Name come from the entity itself. The other values are read by key, and the
            // keys must match the profile metadata.
            this.Id = profileEntity.Id;
            this.Name = profileEntity.Name;
            this.ConnectorId = profileEntity.GetProfileValue<string>("ConnectorId");
            this.Username = profileEntity.GetProfileValue<string>("Username");
            this.Domain = profileEntity.GetProfileValue<string>("Domain");
            this.Password = profileEntity.GetProfileValue<string>("Password");
            // Read as bool, unlike the other values, which are read as strings.
            this.PasswordInside = profileEntity.GetProfileValue<bool>("PasswordInside");
        }
        #endregion

        #region Свойства
        /// <summary>
        /// Имя пользователя для подключения
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Домен
        /// </summary>
        public string Domain { get; set; }

        /// <summary>
        /// Пароль для подключения
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// Нужно ли записывать пароль в токен
        /// </summary>
        public bool PasswordInside { get; set; }

        public override string DisplayTypeName
        {
            get
            {
                // A fixed type name, not taken from the profile entity.
                return "SnsProfile";
            }
        }
        #endregion
    }
}
