/*
 * Base for bulk-import collectors that hold a target DataTable, assigned through Set, and gather
 * rejected DTOs in BrokenItems together with a reason. ValidateFormat and ValidateDuplicate return
 * false and record the DTO as broken, keyed by its UID; AddToExcluded records it under the
 * Excluded type instead.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using TORNETOR.Client.Dto.Common;
using TORNETOR.Client.Dto.Interfaces;
using RBD.Client.Services.Import.Bulk.Linker;

#endregion

namespace RBD.Client.Services.Import.Bulk.Visitors
{
    public abstract class BulkTableCollectorBase
    {
        /// <summary>
        /// The same validator instance serves every ValidateFormat call on this collector.
        /// </summary>
        private readonly DtoFormatValidator _dtoFormatValidator = new DtoFormatValidator();
        private const string FormatErrorMessage = "Ошибки формата ({0}): {1}";
        private const string DuplicateErrorMessage = "Найден дубликат кода ({0})";

        protected BulkObjectsLinker Linker { get; private set; }

        protected DataTable BulkTable { get; set; }
        public List<BrokenDto> BrokenItems { get; protected set; }

        protected BulkTableCollectorBase(BulkObjectsLinker linker)
        {
            Linker = linker;
            BrokenItems = new List<BrokenDto>();
        }

        public void Set(DataTable table)
        {
            BulkTable = table;
        }

        /// <summary>
        /// The delegate returns true when the code is unique; false records a duplicate entry
        /// carrying dto.UID.
        /// </summary>
        protected bool ValidateDuplicate<T>(T dto, Func<bool> validate) where T : DtoBase, IUidableDto
        {
            if (!validate())
            {
                AddToBroken(dto, DuplicateErrorMessage, dto.UID);
                return false;
            }

            return true;
        }

        protected bool ValidateFormat<T>(T dto) where T : DtoBase, IUidableDto, IDtoProcessorAccepter
        {
            if (! dto.Visit(_dtoFormatValidator))
            {
                // The errors are joined with commas, so two errors "a" and "b" appear as "a, b" in
                // placeholder {1}.
                AddToBroken(dto, FormatErrorMessage, dto.UID, string.Join(", ", dto.Errors.ToArray()));
                return false;
            }

            return true;
        }

        protected void AddToBroken(DtoBase dto, string message, params object[] messageArgs)
        {
            // The list stops growing at 10000 entries; later rejections are still reported through
            // the return value but are not recorded.
            if (BrokenItems.Count < 10000)
                BrokenItems.Add(new BrokenDto(dto, BrokenDto.ExcludeTypeEnum.Broken, message, messageArgs));
        }

        protected void AddToExcluded(DtoBase dto, string message, params object[] messageArgs)
        {
            if (BrokenItems.Count < 10000)
                BrokenItems.Add(new BrokenDto(dto, BrokenDto.ExcludeTypeEnum.Excluded, message, messageArgs));
        }
    }
}
