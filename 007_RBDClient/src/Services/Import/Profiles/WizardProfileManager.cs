/*
 * Keeps one current import profile and moves it to and from an XML file. The constructor starts
 * with a fresh profile marked new, Load replaces it with one read from disk, Save writes it out,
 * and Delete removes a profile file. Load and Save clear the new flag only after the file step
 * succeeds. Every failure is reported through the wizard message manager and then rethrown, so
 * callers still receive the exception.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using RBD.Client.Services.Import.Messaging;
using RBD.Client.Services.Import.ImportWizard.Base;

namespace RBD.Client.Services.Import.Profiles
{
    #region Настройки профиля

    /// <summary>
    /// Настройки профиля
    /// </summary>   
    public class WizardProfileManager
    {
        #region Fields

        /// <summary>
        /// Each message template takes the profile file path as its {0} argument.
        /// </summary>
        private const string NOT_FOUND_EXCEPTION = "Файл профиля {0} не найден.";
        private const string LOAD_EXCEPTION = "Ошибка при открытии профиля {0}.";
        private const string SAVE_EXCEPTION = "Ошибка при сохранении профиля {0}";
        private const string DELETE_EXCEPTION = "Ошибка при удалении профиля {0}";

        private ImportProfile _profile;

        #endregion

        #region Properties

        /// <summary>
        /// Resolved again through WizardManagers.GetManager on every access rather than stored in a
        /// field.
        /// </summary>
        private static WizardMessageManager MessageManager
        {
            get { return WizardManagers.GetManager.Resolve<WizardMessageManager>(); }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Конструктор
        /// </summary>
        public WizardProfileManager()
        {
            // A fresh profile stays marked new until a Load or Save completes.
            Profile = new ImportProfile();
            Profile.IsNew = true;
        }

        #endregion

        #region Public Property

        public ImportProfile Profile
        {
            get
            {
                return _profile;
            }
            set
            {
                _profile = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Загрузить профиль
        /// </summary>
        /// <param name="path"></param>
        public void Load(string path)
        {
            try
            {
                // A missing file only produces a warning: Profile and its new flag stay unchanged
                // and nothing is thrown.
                if (File.Exists(path))
                {
                    // The serializer is built from the runtime type of the current Profile, so the
                    // file's root must match that type.
                    XmlSerializer serializer = new XmlSerializer(Profile.GetType());
                    // DTDs are prohibited and the resolver is null, so a document with a DOCTYPE
                    // fails to load and no external references are fetched.
                    using (FileStream stream = File.OpenRead(path))
                    using (XmlReader reader = XmlReader.Create(stream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                    {
                        Profile = (RBD.Client.Services.Import.Profiles.ImportProfile)serializer.Deserialize(reader);
                        Profile.IsNew = false;
                    }
                }
                else MessageManager.SendWarningMessage(string.Format(NOT_FOUND_EXCEPTION, path));
            }
            catch(Exception ex)
            {
                MessageManager.SendExceptionMessage(string.Format(LOAD_EXCEPTION, path), ex);
                // The bare throw keeps the original stack trace after the failure has been
                // reported.
                throw;
            }
        }

        /// <summary>
        /// Сохранить профиль
        /// </summary>
        /// <param name="path"></param>
        public void Save(string path)
        {
            try
            {
                // FileMode.Create makes a new file or truncates an existing one at the same path
                // before serialization starts.
                using (FileStream stream = new FileStream(path, FileMode.Create))
                {
                    XmlSerializer serializer = new XmlSerializer(Profile.GetType());
                    serializer.Serialize(stream, Profile);
                    Profile.IsNew = false;
                }
            }
            catch (Exception ex)
            {
                MessageManager.SendExceptionMessage(string.Format(SAVE_EXCEPTION, path), ex);
                throw;
            }
        }

        /// <summary>
        /// Удалить профиль
        /// </summary>
        /// <param name="path"></param>
        public void Delete(string path)
        {
            try
            {
                // Deleting a path that does not exist is a silent no-op and sends no message.
                if (File.Exists(path))
                    File.Delete(path);
            }
            catch (Exception ex)
            {
                MessageManager.SendExceptionMessage(string.Format(DELETE_EXCEPTION, path), ex);
                throw;
            }
        }
        #endregion
    }
    #endregion
}
