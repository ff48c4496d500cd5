/*
 * Maps the exam technology lookup table to the shared dictionary base. Besides the Id, Code and
 * Name columns, each row carries an IsSpecial flag, and the class exposes a fixed array of
 * technology values.
 */
using System;
using System.ComponentModel;
using Castle.ActiveRecord;
using NHibernate;
using NHibernate.Criterion;
using NHibernate.SqlCommand;
using RBD.Client.Domain.Base;

namespace RBD.Client.Domain.Dictionaries
{
    [Serializable]
    [ActiveRecord("rbdc_ExamTechnologies", Lazy = true, Cache = CacheEnum.ReadWrite)]
    [Description("Технологии проведения экзамена")]
    public class RbdcExamTechnologies : RbdcBaseDictionary<RbdcExamTechnologies>
    {
        /// <summary>
        /// A static readonly field: the array reference cannot be reassigned, but its elements can
        /// still be changed by any code that holds it.
        /// </summary>
        public static readonly int[] VoiceTechnologies = {4, 6};

        [PrimaryKey(PrimaryKeyType.Assigned, "TechnologyID")]
        public override int Id { get; set; }

        [Property("TechnologyCode", NotNull = true)]
        public override int Code { get; set; }

        [Property("TechnologyName", NotNull = true)]
        public override string Name { get; set; }

        /// <summary>
        /// The column is mapped as non-null, so every saved row must carry an explicit true or
        /// false.
        /// </summary>
        [Property("IsSpecial", NotNull = true)]
        public virtual bool IsSpecial { get; set; }
    }
    
}
