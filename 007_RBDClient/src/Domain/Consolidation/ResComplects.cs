using System;
using Castle.ActiveRecord;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Consolidation
{
    /// <summary>
    /// Результат комплектации
    /// </summary>
    [ActiveRecord("res_Complects")]
    public class ResComplects : BaseGuidKey<ResComplects>
    {
        /// <summary>
        /// Чтение/запись ID
        /// </summary>
        [PrimaryKey(PrimaryKeyType.GuidComb, Column = "ComplectID",
            UnsavedValue = "00000000-0000-0000-0000-000000000000", Generator = PrimaryKeyType.Assigned)]
        public override Guid Id { get; set; }

        /// <summary>
        /// Чтение/запись серии штрихкодов для АВ-бланка
        /// </summary>
        [Property]
        public string Barcode_AB { get; set; }

        /// <summary>
        /// Чтение/запись серии штрихкодов для C-бланков
        /// </summary>
        [Property]
        public string Barcode_C { get; set; }

        /// <summary>
        /// Чтение/запись серии штрихкодов для Г-бланков
        /// </summary>
        [Property]
        public string Barcode_R { get; set; }

        /// <summary>
        /// Чтение/запись ID АВ-бланка с min кодом
        /// </summary>
        [Property]
        public Guid? SheetFK_AB { get; set; }

        /// <summary>
        /// Чтение/запись ID C-бланка с min кодом
        /// </summary>
        [Property]
        public Guid? SheetFK_C { get; set; }

        /// <summary>
        /// Чтение/запись ID Г-бланка с min кодом
        /// </summary>
        [Property]
        public Guid? SheetFK_R { get; set; }

        /// <summary>
        /// Чтение/запись кода РЦОИ
        /// </summary>
        [Property]
        public int RegionCode { get; set; }

        /// <summary>
        /// Чтение/запись кода ППЭ
        /// </summary>
        [Property]
        public string DepartmentCode { get; set; }

        /// <summary>
        /// Чтение/запись кода формы
        /// </summary>
        [Property]
        public int TestTypeCode { get; set; }

        /// <summary>
        /// Чтение/запись кода предмета
        /// </summary>
        [Property]
        public int SubjectCode { get; set; }

        /// <summary>
        ///  Чтение/запись даты экзамена
        /// </summary>
        [Property]
        public string ExamDate { get; set; }

        /// <summary>
        /// Чтение/запись кода аудитории
        /// </summary>
        [Property]
        public int ZoneCode { get; set; }

        /// <summary>
        /// Чтение/запись идентификатора сессии
        /// </summary>
        [Property]
        public string StuffCode { get; set; }

        /// <summary>
        /// Чтение/запись кода варианта
        /// </summary>
        [Property]
        public int VariantCode { get; set; }

        /// <summary>
        /// Чтение/запись: Комплект распознан тиражным методом или тиражно-эталонным или эталонным (IsTom==false; IstTom==true)
        /// </summary>
        [Property]
        public bool IsTom { get; set; }
    }
}
