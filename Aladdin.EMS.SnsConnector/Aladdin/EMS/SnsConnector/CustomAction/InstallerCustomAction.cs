/*
 * Installer steps that keep the SNS_CONNECTOR_PROFILE profile definition held by the control
 * service in step with the definition embedded in this assembly. Registration imports the embedded
 * XML as it is. The metadata update parses the same XML and replaces the stored value definitions
 * only when the embedded version is newer. The profile update appends a Boolean setting, false by
 * default, to each stored profile of that definition that lacks it. Each step opens its own
 * ControlClient. Both update steps do nothing when no definition with the code is stored, so they
 * depend on registration having succeeded.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Aladdin.EMS.SDK.Common;
using System.Xml.Linq;
using Aladdin.EAP.Admin.Interfaces.Entities;
using Aladdin.EMS.SnsConnector;

namespace Aladdin.EMS.SnsConnector.CustomAction
{
    public class InstallerCustomAction
    {


        #region RegisterProfileMetadata
        public static void RegisterProfileMetadata()
        {
            // A failure is passed on to the installer, so a failed registration is not reported
            // as success; an import refused because the definition is stored already is not one.
            try
            {
                // The resource is found by file name and namespace, and
                // GetProfileMetadataFromResource reads the same one.
                string pmdXml = Helper.GetResource(typeof(InstallerCustomAction).Assembly, "SNS_CONNECTOR.xml", "Aladdin.EMS.SnsConnector.Metadata");

                ControlClient controlClient = new ControlClient();
                controlClient.ImportProfileMetadata(pmdXml);
            }
            catch (Exception)
            {
                // A new client is created here because the one in the try block may never have
                // been made. If this lookup throws, its exception replaces the original.
                if (new ControlClient().GetProfileMetadataByCode("SNS_CONNECTOR_PROFILE") == null)
                {
                    throw;
                }
            }
        }
        #endregion

        #region UpdateProfileMetadata
        public static void UpdateProfileMetadata()
        {
            try
            {
                ProfileMetadata pmdResource = GetProfileMetadataFromResource();
                ControlClient controlClient = new ControlClient();
                ProfileMetadata pmdInDb = controlClient.GetProfileMetadataByCode(pmdResource.Code);


                // If no definition is stored, or the stored version is equal or newer, the
                // database is left untouched.
                if (pmdInDb != null && pmdInDb.VersionClr < pmdResource.VersionClr)
                {

                    // The stored Id, name and description are kept; only the value definitions and
                    // the version text come from the resource.
                    controlClient.UpdateProfileMetadata(pmdInDb.Id, pmdInDb.Name, pmdInDb.Description, pmdResource.ValuesMetadataObj, pmdResource.Version);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region UpdateProfiles
        public static void UpdateProfiles()
        {
            try
            {
                string profileMetadataCode = "SNS_CONNECTOR_PROFILE";

                // Code of the setting added to profiles. Profiles that already hold a value with
                // this code are skipped, so a second run changes nothing.
                var AddingPropertyName = "NewProperty";

                ControlClient controlClient = new ControlClient();
                var dbProfileMetadata = controlClient.GetProfileMetadataByCode(profileMetadataCode);

                // If no definition with this code is stored, there is no profile of it to change.
                if (dbProfileMetadata == null)
                {
                    return;
                }
                // All profiles are read, and only those whose ProfileMetadataId matches the stored
                // definition are kept.
                var profiles = controlClient.GetProfiles().Where(p => p.ProfileMetadataId == dbProfileMetadata.Id);
                foreach (var profile in profiles)
                {
                    // The stored values are copied into a new list so one can be appended without
                    // touching the profile's own collection.
                    var properties = new List<ProfileValue>(profile.ValuesObj);
                    if (!properties.Any(v => v.Code == AddingPropertyName))
                    {
                        //new properties
                        properties.Add(new ProfileValue {
                            Code = AddingPropertyName,
                            Value = false,
                            ValueType = EProfileValueMetadataType.Boolean
                        });
                        // The profile is written back with its existing name and description. Only
                        // profiles that lacked the setting cause a call.
                        controlClient.UpdateProfile(profile.Id, profile.Name, profile.Description, properties.ToArray());
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Builds a ProfileMetadata from the child elements Code, Name, Description, Version and
        /// IsBuiltin of the embedded XML. If any of these is missing, a NullReferenceException is
        /// thrown. IsBuiltin must be text that bool.Parse accepts, such as "true" or "False".
        /// </summary>
        private static ProfileMetadata GetProfileMetadataFromResource()
        {
            string profileMetadataString = Helper.GetResource(typeof(InstallerCustomAction).Assembly, "SNS_CONNECTOR.xml", "Aladdin.EMS.SnsConnector.Metadata");
            ProfileMetadata profileMetadata = new ProfileMetadata();
            XElement profileMetadataXml = XElement.Parse(profileMetadataString);
            profileMetadata.Code = profileMetadataXml.Element("Code").Value;
            profileMetadata.Name = profileMetadataXml.Element("Name").Value;
            profileMetadata.Description = profileMetadataXml.Element("Description").Value;
            profileMetadata.Version = profileMetadataXml.Element("Version").Value;
            profileMetadata.IsBuiltin = bool.Parse(profileMetadataXml.Element("IsBuiltin").Value);
            XElement valuesMetadataXml = null;
            // The value definitions are optional. Without this element, null is passed to the
            // deserializer.
            if (profileMetadataXml.Elements().Any(e => e.Name == "ArrayOfProfileValueMetadata"))
            {
                valuesMetadataXml = profileMetadataXml.Element("ArrayOfProfileValueMetadata");
            }
            profileMetadata.ValuesMetadataObj = ProfileHelper.DesrializeFromXelement<ProfileValueMetadata[]>(valuesMetadataXml);
            return profileMetadata;
        }
        #endregion
    }
}
