/*
 * Unpacks an import package into the temp folder, reads its key file and up to three serialized
 * data files (dictionary, sbor and planning) into a DeserializedData result, and decides whether
 * this installation may import it. ExtractDataFromFile runs the steps in order: it stores the
 * package key as the local user key when none is stored yet, may rewrite the stored key's MOYO
 * data for a school, adjusts WizardSettings.Sender, then calls KeyIsValid to compare the package
 * key and sender with the current Key. Failures inside the method mark the source broken, add an
 * error and return the partial result instead of throwing. The temp folder is shared state,
 * cleared at the start of each call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RBD.Client.Services.Import.Extractors.Base;
using RBD.Client.Services.Import.DataSource;
using RBD.Common.Enums;
using System.IO;
using Castle.ActiveRecord;
using RBD.Client.BL;
using RBD.Client.Common.Entity;
using RBD.Client.Components;
using RBD.Client.Domain;
using RBD.Client.Extensions;
using RBD.Client.Services.Import.Common.Entities.ImportEntities;
using RBD.Client.Services.Import.DataSource.Helpers;

namespace RBD.Client.Services.Import.Extractors
{
    public class XmlDataExtractor : DataExtractorBase
    {
        public override DeserializedData ExtractDataFromFile(FileInfo file)
        {
            // Each call gives the imported source a fresh Guid.
            var importedData = new ImportSourceFile(Guid.NewGuid(), file, SourceType.File);
            var deserialized = new DeserializedData(importedData, null);

            // Any exception in the steps below reaches the catch, which marks the source broken
            // and records the message, so the caller gets a DeserializedData back in every case.
            try
            {
                //1. Clear temp folder:
                FolderService.ClearTempFolder();

                //2. Распаковываем полученный пакет данных:
                if (!Compressor.UnZipFiles(file.FullName, FolderService.TempFolderPath))
                {
                    // Each early return below leaves the source broken with one error, and no
                    // later step runs.
                    deserialized.Source.IsBroken = true;
                    deserialized.AddError(string.Format(DECOMPRESS_ERROR_MSG, file), null);
                    return deserialized;
                }

                // The path is built by plain concatenation, so TempFolderPath must already end
                // with a directory separator.
                var keyCodeFilePath = FolderService.TempFolderPath + FolderService.KeyFileName;

                //3. Key pre-validation (fast):
                if (!File.Exists(keyCodeFilePath))
                {
                    deserialized.Source.IsBroken = true;
                    deserialized.AddError(string.Format(KEY_NOT_FOUND_ERROR_MSG, file), null);
                    return deserialized;
                }

                //4. Read from key file in temp folder:
                deserialized.Key = Serializer.Deserialize<KeyCode>(keyCodeFilePath);
                // A key file that exists but deserializes to null gets the same not-found message
                // as a missing file.
                if (deserialized.Key == null)
                {
                    deserialized.Source.IsBroken = true;
                    deserialized.AddError(string.Format(KEY_NOT_FOUND_ERROR_MSG, file), null);
                    return deserialized;
                }

                //5. Try fill Key from repository:
                var isKeyExists = UserKeyService.TryFillKey();

                //6. If key doesn't exists:
                if (!isKeyExists)
                {
                    // Reached only when no user key is stored, so the package key becomes this
                    // installation's key. The raw bytes are wrapped in Base64, parsed into a
                    // KeyCode, then serialized and Base64-encoded again, so UserKey.KeyCode holds
                    // the Base64 text form that DeserializeFromText reads back further down.
                    var keyBytes = File.ReadAllBytes(keyCodeFilePath);
                    var keyString = Convert.ToBase64String(keyBytes);

                    var key = Serializer.DeserializeFromText<KeyCode>(keyString);
                    var bytes = Serializer.Serialize(key);
                    keyString = Convert.ToBase64String(bytes);

                    var userkey = new UserKey { KeyCode = keyString };
                    userkey.Save();
                    // From here the active Key is the package key, so the role checks below and in
                    // KeyIsValid compare it with itself on a first import.
                    Key.Load(key);
                    Messages.KeyLoaded();
                }

                // data is reused for all three files and ends up holding the last one that exists;
                // Sender is taken from it, so if the last present file fails to deserialize,
                // Sender is null even when an earlier file had one.
                ExportDataEntity data = null;
                var dictionaryDataEntityFileName = FolderService.TempFolderPath + FolderService.DictionaryFileName;
                if (File.Exists(dictionaryDataEntityFileName))
                {
                    data = Serializer.Deserialize<ExportDataEntity>(dictionaryDataEntityFileName);
                    if (data != null)
                    {
                        deserialized.FillDictionaryData(data.Dictionary);
                        // Only a readable dictionary file sets AllowImportDictionaries, which
                        // KeyIsValid requires when importing into an empty database.
                        deserialized.AllowImportDictionaries = true;
                    }
                }

                var sborDataEntityFileName = FolderService.TempFolderPath + FolderService.SborDataFileName;
                if (File.Exists(sborDataEntityFileName))
                {
                    data = Serializer.Deserialize<ExportDataEntity>(sborDataEntityFileName);
                    if (data != null) deserialized.FillSborData(data.Sbor);
                }

                // When planning import is off, a planning file in the package is ignored and does
                // not replace data.
                if (WizardSettings.AllowImportPlanning)
                {
                    var planningFileName = FolderService.TempFolderPath + FolderService.PlanningDataEntityFileName;
                    if (File.Exists(planningFileName))
                    {
                        data = Serializer.Deserialize<ExportDataEntity>(planningFileName);
                        if (data != null) deserialized.FillPlanningData(data.Planning);
                    }
                }

                // For a school installation, if the package lists this school under a government
                // other than the key's MOYOId and that government is in the package, the stored
                // key's MOYO id, code and name are rewritten and saved, then TryFillKey reloads
                // Key. Example: key MOYOId 5, school's Government 7 found in the package, so the
                // key now names government 7.
                if (Key.IsSchool && WizardSettings.Sender != ImportSenderType.None)
                {
                    var school = deserialized.Data.Schools.FirstOrDefault(x => x.DtoId == Key.OYId);
                    if (school != null && school.Item.Government != Key.MOYOId)
                    {
                        var gov = deserialized.Data.Governments.FirstOrDefault(c => c.DtoId == school.Item.Government);
                        if (gov != null)
                        {
                            var keyDto = UserKey.GetKey();
                            var key = Serializer.DeserializeFromText<KeyCode>(keyDto.KeyCode);
                            key.MOYO.DtoID = gov.DtoId;
                            key.MOYO.GovernmentCode = gov.Item.GovernmentCode;
                            key.MOYO.GovernmentName = gov.Item.GovernmentName;
                            var bytes = Serializer.Serialize(key);
                            keyDto.KeyCode = Convert.ToBase64String(bytes);
                            keyDto.SaveAndFlush();
                            UserKeyService.TryFillKey();
                        }
                    }
                }


                deserialized.Sender = data == null ? null : data.Sender;

                // On a first import the wizard sender type follows the package: an RCOI key
                // (IsValnoren) resets it to None, otherwise it takes the package sender's type.
                // With a stored key the wizard's choice stays.
                if (WizardSettings.Sender != ImportSenderType.None)
                {
                    if (!isKeyExists && Key.IsValnoren) WizardSettings.Sender = ImportSenderType.None;
                    else if (!isKeyExists && deserialized.Sender != null) WizardSettings.Sender = deserialized.Sender.SenderType;
                }

                // KeyIsValid adds its own error text; here every rejection also marks the source
                // broken.
                if (!KeyIsValid(ref deserialized, isKeyExists))
                {
                    deserialized.Source.IsBroken = true;
                    return deserialized;
                }

                if (isKeyExists)
                {
                    // The journal lookup runs only for an existing database; "---" is shown when
                    // no earlier import from this sender is recorded.
                    var lastImport = ImportJournal.GetLastImport(deserialized.Sender);
                    deserialized.Sender.SenderLastImportDate = lastImport != null ? lastImport.ImportDate.ToString() : "---";
                }

                MessageManager.SendInfoMessage(string.Format(EXECUTED_DATA_MSG, file.Name));
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Error("Ошибка распаковки файла импорта", ex);
                deserialized.Source.IsBroken = true;
                deserialized.AddError(string.Format(DESERIALIZE_ERROR_MSG, ex.Message), null);
            }

            return deserialized;
        }


        /// <summary>
        /// Returns true when the package may be imported and false after adding an error explaining
        /// why. Checks run in a fixed order and the first failure wins; the early true in the
        /// school-to-MOYO branch skips every later check, including the empty-database dictionary
        /// check.
        /// </summary>
        private bool KeyIsValid(ref DeserializedData deserialized, bool isKeyExists)
        {
            // The package license must map to this installation's distribution type before any
            // role check is made.
            var distribTypeFilter = GiaService.GetDistribTypeByLicense(deserialized.Key);

            if (distribTypeFilter != ConfigService.DistribType)
            {
                deserialized.Source.IsBroken = true;
                deserialized.AddError("Импортируемый файл не совместим с этой версией дистрибутива", null);
                return false;
            }

            // A school sender without MOYO data gets it from the local school record's government,
            // when that school is found, so later MOYO comparisons can use it.
            if (deserialized.Sender.SenderOY != null && deserialized.Sender.SenderMOYO == null && deserialized.Sender.SenderType == ImportSenderType.School)
            {
                var rbdSchool = RbdSchools.TryFind(deserialized.Sender.SenderOY.DtoID);
                if (rbdSchool != null) deserialized.Sender.SenderMOYO = rbdSchool.Government.ToKeyDto();
            }

            //  1.   Проверка файла для РЦОИ
            if (Key.IsValnoren && Key.Region != deserialized.Key.Region ||
                Key.IsValnoren && Key.IsValnoren != deserialized.Key.IsValnoren ||
                Key.IsValnoren && Key.Region == deserialized.Key.Region && deserialized.Sender.SenderType == ImportSenderType.Valnoren)
            {
                // Because && binds tighter than ||, each line of the condition rejects on its own
                // for an RCOI installation: another region, a package key that is not RCOI, or a
                // same-region package sent by an RCOI.
                deserialized.AddError("Импортируемый файл не предназначен для РЦОИ этого региона", null);
                return false;
            }

            //  2.   Импорт данных ОО для МСУ
            if (Key.IsMoyo && Key.Region == deserialized.Key.Region && deserialized.Sender.SenderType == ImportSenderType.School)
            {
                // A MOYO installation in its own region accepts school data only when the sender's
                // MOYOId equals its own, and then returns true at once.
                if (Key.IsMoyo && Key.MOYOId != deserialized.Sender.MOYOId)
                {
                    deserialized.AddError("Импортируемый файл не предназначен для текущего МСУ", null);
                    return false;
                }
                return true;
            }

            //  3.   Проверка файла для МСУ
            if (Key.IsMoyo && Key.MOYOId != deserialized.Key.MOYOId ||
                Key.IsMoyo && Key.IsMoyo != deserialized.Key.IsMoyo ||
                Key.IsMoyo && Key.Region == deserialized.Key.Region && deserialized.Sender.SenderType == ImportSenderType.Moyo)
            {
                // Reached when a MOYO installation gets a package keyed for another MOYO, not
                // keyed as a MOYO, or sent by a MOYO of the same region.
                deserialized.AddError("Импортируемый файл не предназначен для текущего МСУ", null);
                return false;
            }

            //  4.   Проверка файла для ОО
            if ((Key.IsSchool && Key.OYId != deserialized.Key.OYId) || (Key.IsSchool && Key.IsSchool != deserialized.Key.IsSchool))
            {
                // Reached when a school installation gets a package keyed for another OY or not
                // keyed as a school; the message names the package key's role and shows "?" when
                // the key has no OY to give a school code.
                if (deserialized.Key.IsValnoren) deserialized.AddError("Импортируемый файл предназначен для РЦОИ", null);
                else if (deserialized.Key.IsMoyo) deserialized.AddError("Импортируемый файл предназначен для МСУ", null);
                else deserialized.AddError(string.Format("Импортируемый файл предназначен ОО с кодом - {0}", deserialized.Key.OY.Return(x => x.SchoolCode.ToString(), "?")), null);
                return false;
            }


            //Импорт в существующую базу:
            if (isKeyExists && deserialized.Sender != null)
            {
                // With a stored key and a known sender, a school never accepts data sent by a
                // school.
                if (Key.IsSchool && deserialized.Sender.SenderType == ImportSenderType.School)
                {
                    deserialized.AddError("Импортируемый файл не предназначен для школы", new Exception("Импортируемый файл не предназначен для школы"));
                    return false;
                }

                // Other roles need the package sender type to equal the type chosen in the wizard.
                if (!Key.IsSchool && deserialized.Sender.SenderType != WizardSettings.Sender)
                {
                    deserialized.AddError("Тип отправителя не совпадает с типом импорта. Отправитель файла - " + deserialized.Sender.SenderType.GetDescription(), null);
                    return false;
                }

                // A MOYO rejects data whose sender MOYO is not its own; a missing sender MOYO
                // passes this check.
                if (Key.IsMoyo && deserialized.Sender.SenderMOYO != null && deserialized.Sender.SenderMOYO.DtoID != Key.MOYOId)
                {
                    deserialized.AddError("Импортируемый файл не предназначен для текущего МСУ", null);
                    return false;
                }
            }

            // A database with no stored key before this import can only be filled from a package
            // whose dictionary file was read.
            if (!isKeyExists && !deserialized.AllowImportDictionaries)
            {
                deserialized.AddError("Файл не содержит справочников и не может быть импортирован на пустую БД", null);
                return false;
            }

            return true;
        }
    }
}
