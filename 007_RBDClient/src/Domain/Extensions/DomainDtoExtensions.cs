/*
 * Converts stored domain objects and their lists to the exchange DTOs. The generic ToDto<TDomain,
 * TDto> does not know the types in advance, so it finds by reflection a one-argument ToDto method
 * of this assembly that returns TDto, caches it for that pair and invokes it. The typed overloads
 * below are such methods: each copies fields into a new DTO and turns a null entity into null. The
 * list forms map each item through them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using RBD.Client.Domain;
using TORNETOR.Client.Dto;

namespace RBD.Client.Extensions
{
    /// <summary>
    /// Stored dictionaries to exchange DTOs, and the conversion of any stored object through the
    /// ToDto written for its type.
    /// </summary>
    public static class DomainDtoExtensions
    {
        /// <summary>
        /// Cache shared by all threads, keyed by the (domain type, DTO type) pair. A pair with no
        /// conversion is stored as null, so the assembly scan runs once per pair.
        /// </summary>
        private static readonly Dictionary<KeyValuePair<Type, Type>, MethodInfo> Converters = new Dictionary<KeyValuePair<Type, Type>, MethodInfo>();

        /// <summary>
        /// Calls the ToDto extension of this assembly that takes TDomain (or a type it derives from)
        /// and returns TDto; a pair without such a conversion is an error.
        /// </summary>
        public static TDto ToDto<TDomain, TDto>(this TDomain entity)
        {
            // Null is checked before any lookup, so a null entity gives default(TDto) even for a
            // pair with no conversion.
            if (entity == null)
                return default(TDto);
            var method = FindConverter(typeof(TDomain), typeof(TDto));
            // A cached null also ends here, so an unsupported pair throws on every call.
            if (method == null)
                throw new NotSupportedException(string.Format("Нет преобразования {0} в {1}", typeof(TDomain).Name, typeof(TDto).Name));
            return (TDto)method.Invoke(null, new object[] { entity });
        }

        private static MethodInfo FindConverter(Type domainType, Type dtoType)
        {
            var key = new KeyValuePair<Type, Type>(domainType, dtoType);
            // The lock covers both the lookup and the fill, so two threads asking for a new pair
            // cannot scan at the same time.
            lock (Converters)
            {
                MethodInfo method;
                if (Converters.TryGetValue(key, out method))
                    return method;
                Type[] types;
                // If some types fail to load, the scan uses only the types that did load.
                try { types = typeof(DomainDtoExtensions).Assembly.GetTypes(); }
                catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
                // Only static classes holding extension methods qualify. For example, TDomain =
                // RbdcYears and TDto = YearsDto selects ToDto(RbdcYears).
                var candidates = types
                    .Where(t => t.IsAbstract && t.IsSealed && t.IsDefined(typeof(ExtensionAttribute), false))
                    .SelectMany(t => t.GetMethods(BindingFlags.Public | BindingFlags.Static))
                    .Where(m => m.Name == "ToDto" && !m.IsGenericMethodDefinition && m.ReturnType == dtoType)
                    .Where(m => m.GetParameters().Length == 1 && m.GetParameters()[0].ParameterType.IsAssignableFrom(domainType))
                    .ToArray();
                // The conversion written for the type itself wins over one written for a base type.
                method = candidates.FirstOrDefault(m => m.GetParameters()[0].ParameterType == domainType) ?? candidates.FirstOrDefault();
                Converters[key] = method;
                return method;
            }
        }

        /// <summary>
        /// Select throws on a null list; a null item becomes a null element.
        /// </summary>
        public static ClassParallelsDto[] ToDto(this IEnumerable<RbdcClassParallels> entity)
        {
            return entity.Select(p => p.ToDto()).ToArray();
        }

        public static ClassParallelsDto ToDto(this RbdcClassParallels entity)
        {
            return entity == null ? null : new ClassParallelsDto
            {
                ClassParallelID = entity.ClassParallelID,
                ClassParallelCode = entity.ClassParallelCode,
                ClassParallelName = entity.ClassParallelName,
                ClientFormID = entity.ClientFormID,
                SortBy = entity.SortBy
            };
        }

        public static ClassProfilesDto[] ToDto(this IEnumerable<RbdcClassProfiles> entity)
        {
            return entity.Select(p => p.ToDto()).ToArray();
        }

        public static ClassProfilesDto ToDto(this RbdcClassProfiles entity)
        {
            return entity == null ? null : new ClassProfilesDto
            {
                ClassProfileID = entity.ClassProfileID,
                ClassProfileCode = entity.ClassProfileCode,
                ClassProfileName = entity.ClassProfileName,
                SortBy = entity.SortBy
            };
        }

        public static YearsDto[] ToDto(this IEnumerable<RbdcYears> entity)
        {
            return entity.Select(p => p.ToDto()).ToArray();
        }

        public static YearsDto ToDto(this RbdcYears entity)
        {
            return entity == null ? null : new YearsDto
            {
                YearID = entity.YearID,
                YearCode = entity.YearCode,
                YearName = entity.YearName,
                IsActive = entity.IsActive,
                SortBy = entity.SortBy
            };
        }

        public static LockDatesDto[] ToDto(this IEnumerable<DatLockDates> entity)
        {
            return entity.Select(p => p.ToDto()).ToArray();
        }

        public static LockDatesDto ToDto(this DatLockDates entity)
        {
            return entity == null ? null : new LockDatesDto
            {
                LockDateID = entity.LockDateID,
                ObjectTypeCode = entity.ObjectTypeCode,
                LockDate = entity.LockDate,
                IsActive = entity.IsActive
            };
        }
    }
}
